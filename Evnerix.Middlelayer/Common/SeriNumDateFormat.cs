namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 日期格式
    /// </summary>
    public class SeriNumDateFormat
    {
        /// <summary>
        /// 年月日
        /// </summary>
        public const string YearDate = "YYDDD";

        /// <summary>
        /// 年月日
        /// </summary>
        public const string YearMonthDate = "YYYYMMDD";
    }
}
