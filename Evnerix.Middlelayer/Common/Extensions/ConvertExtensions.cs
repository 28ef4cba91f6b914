/*
 * Turns loosely typed values into int, string, DateTime or double without throwing, so a zero,
 * empty or minimum result may mean either that value or a failed conversion.
 */
using System;

namespace Evnerix.Middlelayer.Common.Extensions
{
    /// <summary>
    /// 宽松的类型转换：转换失败时返回0、空串或DateTime.MinValue
    /// </summary>
    public static class ConvertExtensions
    {
        public static int ToInt(this object value)
        {
            if (value == null)
            {
                return 0;
            }
            if (int.TryParse(value.ToString(), out var result))
            {
                return result;
            }
            // Reached when text parsing fails: a boxed 12.5 gives "12.5", which int.TryParse
            // rejects, and Convert.ToInt32 rounds it to 12, while the string "12.5" throws and
            // yields 0.
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        public static string ToStr(this object value)
        {
            return value?.ToString() ?? string.Empty;
        }

        public static DateTime ToDateTime(this object value)
        {
            return value != null && DateTime.TryParse(value.ToString(), out var result) ? result : DateTime.MinValue;
        }

        public static double ToDouble(this object value)
        {
            return value != null && double.TryParse(value.ToString(), out var result) ? result : 0;
        }
    }
}
