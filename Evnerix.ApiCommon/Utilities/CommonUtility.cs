/*
 * Maps an AlarmGrade to the hex colour string used to display it.
 */
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.ApiCommon.Utilities
{
    public class CommonUtility
    {

        /// <summary>
        /// 展示颜色
        /// </summary>
        /// <param name="alarmGrade"></param>
        /// <returns></returns>
        public static string GetAlarmColor(AlarmGrade alarmGrade)
        {
            string color = "#00FF00";
            // Warning and Serious share the same orange. Any value not listed, including one
            // outside the enum's named members, falls to the default green.
            switch (alarmGrade)
            {
                case AlarmGrade.Alarm:
                    color = "#FFFF33";
                    break;
                case AlarmGrade.Warning:
                    color = "#FFB90F";
                    break;
                case AlarmGrade.Serious:
                    color = "#FFB90F";
                    break;
                case AlarmGrade.Critical:
                    color = "#FF6700";
                    break;
                case AlarmGrade.Fatal:
                    color = "#FF0000";
                    break;
                default:
                    color = "#00FF00";
                    break;
            }

            return color;
        }
    }
}
