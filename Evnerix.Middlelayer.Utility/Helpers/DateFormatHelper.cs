/*
 * Holds shared date and time format strings as constants. The month pattern writes a literal 01 as
 * the day, so formatting any date with it yields the first of that date's month.
 */
namespace Evnerix.Middlelayer.Utility.Helpers
{
    internal class DateFormatHelper
    {
        /// <summary>
        ///     2017-12-12 12:30:50
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        ///     2017-12-12
        /// </summary>
        public const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        ///     12:30
        /// </summary>
        public const string MinSecondFormat = "HH:mm";

        /// <summary>
        ///     2017-12-01
        /// </summary>
        public const string MouthFirstDayFormat = "yyyy-MM-01";
    }
}
