/*
 * Strips a leading program-type letter from program numbers, with ProgramType holding the two
 * letters.
 */
namespace Evnerix.Middlelayer.Redis.Utility
{
    /// <summary>
    /// 处理程序工具类
    /// </summary>
    public class ProcessProgramHelper
    {
        /// <summary>
        /// 去除程序前面的P或S
        /// </summary>
        /// <param name="soure"></param>
        /// <returns></returns>
        public static string ReplaceProgram(string soure)
        {
            // Example: 'P1234' and 'S12' become '1234' and '12', while 'P' alone, lowercase 'p12',
            // null and empty come back unchanged.
            if (!string.IsNullOrEmpty(soure) && soure.Length > 1)
            {
                if (soure.Substring(0, 1) == ProgramType.mainProgram || soure.Substring(0, 1) == ProgramType.subProgram)
                {
                    soure = soure.Substring(1, soure.Length - 1);
                }
            }
            return soure;
        }
    }
    /// <summary>
    /// 程序类型 mes
    /// </summary>
    public class ProgramType
    {
        public const string mainProgram = "P";       //主程序
        public const string subProgram = "S";        //子程序
    }
}
