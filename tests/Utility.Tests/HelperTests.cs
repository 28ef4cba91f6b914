/*
 * Checks the helpers for date ranges, pinyin conversion and compression against hand-worked
 * values. Date tests pin the start and end of week, month, quarter and year around a fixed
 * Wednesday and the shape of weekly date series. Compressed output is inflated again with the
 * framework's DeflateStream and GZipStream and compared byte for byte with the input.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Evnerix.Middlelayer.Utility.Helpers;
using Xunit;

namespace Utility.Tests
{
    /// <summary>Date ranges, pinyin, compression.</summary>
    public class HelperTests
    {
        [Fact]
        public void DateRangesForWeekMonthQuarterAndYear()
        {
            var day = new DateTime(2024, 8, 14); // a Wednesday
            // Type 1 is the Monday-to-Sunday week, 12 to 18 August; type 2 is the month.
            Assert.Equal(new DateTime(2024, 8, 12), DateTimeHelper.GetTimeStartByType(1, day));
            Assert.Equal(new DateTime(2024, 8, 18), DateTimeHelper.GetTimeEndByType(1, day));
            Assert.Equal(new DateTime(2024, 8, 1), DateTimeHelper.GetTimeStartByType(2, day));
            Assert.Equal(new DateTime(2024, 8, 31), DateTimeHelper.GetTimeEndByType(2, day));
            // Type 5 is the quarter: August falls in July to September, labelled "Q3".
            Assert.Equal(new DateTime(2024, 7, 1), DateTimeHelper.GetTimeStartByType(5, day));
            Assert.Equal(new DateTime(2024, 9, 30), DateTimeHelper.GetTimeEndByType(5, day));
            Assert.Equal(new DateTime(2024, 12, 31), DateTimeHelper.GetTimeEndByType(4, day));
            Assert.Equal("Q3", DateTimeHelper.GetTimeStrByType(5, day));
            // 1 January 2024 is a Monday, so week 1 is 1 to 7 January and week "2024-2" runs 8 to
            // 14 January.
            Assert.Equal(new DateTime(2024, 1, 8), DateTimeHelper.GetWeekRangeStart("2024-2"));
            Assert.Equal(new DateTime(2024, 1, 14), DateTimeHelper.GetWeekRangeEnd("2024-2"));
            // weekly splits across New Year, and from 1 January, step through each week once
            Assert.Equal(new[] { "12-15", "12-22", "12-29", "01-05", "01-12", "01-20" },
                DateTimeHelper.GetDateTimes(new DateTime(2024, 12, 16), new DateTime(2025, 1, 20), 11).Select(d => d.ToString("MM-dd")));
            // The series opens on 31 December, the day before the start, then the Sunday 5
            // January, and ends on the end date.
            Assert.Equal(new[] { "12-31", "01-05", "01-14" },
                DateTimeHelper.GetDateTimesCJ(new DateTime(2025, 1, 1), new DateTime(2025, 1, 14), 1).Select(d => d.ToString("MM-dd")));
        }

        [Theory]
        [InlineData("2024-01-31", "2024-01-31")]
        public void LastDayOfTheMonth(string date, string last)
        {
            Assert.Equal(DateTime.Parse(last), DateTimeHelper.LastDayMonth(DateTime.Parse(date)));
            // Subtracting Day - 1 days gives the first of the month; 31 January minus 30 days is 1
            // January.
            Assert.Equal(DateTime.Parse(date).AddDays(1 - DateTime.Parse(date).Day), DateTimeHelper.FirstDayMoth(DateTime.Parse(date)));
        }

        [Fact]
        public void PastShiftDayRunsFromEightToEight()
        {
            // The day runs from 08:00 to one millisecond before 08:00 the next day.
            var range = DateTimeHelper.GetDateTimeRange("2024-03-05");
            Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), range.StarTime);
            Assert.Equal(new DateTime(2024, 3, 6, 8, 0, 0).AddMilliseconds(-1), range.EndTime);
        }

        /// <summary>
        /// Surrounding spaces are dropped, Latin letters and digits pass through upper-cased, and
        /// an empty name stays empty.
        /// </summary>
        [Theory]
        [InlineData("张三", "ZHANGSAN")]
        [InlineData(" 李四A1 ", "LISIA1")]
        [InlineData("", "")]
        public void NamesBecomeUpperCasePinyin(string name, string pinyin)
        {
            Assert.Equal(pinyin, PinYinHelper.ToPinYin(name));
        }

        [Fact]
        public void CompressedBytesInflateToTheInput()
        {
            // Repeating the text 200 times makes it compressible enough that the deflated output
            // must be shorter.
            var input = Encoding.UTF8.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("设备状态 running;", 200)));
            using (var source = new MemoryStream(input))
            {
                var deflated = CompressionHelper.DeflateByte(source);
                // The same stream is passed again after DeflateByte has read it; the assertion
                // below still expects the gzip result to hold the whole input.
                var gzipped = CompressionHelper.GzipDeflateByte(source);
                Assert.True(deflated.Length < input.Length);
                Assert.Equal(input, Inflate(new DeflateStream(new MemoryStream(deflated), CompressionMode.Decompress)));
                Assert.Equal(input, Inflate(new GZipStream(new MemoryStream(gzipped), CompressionMode.Decompress)));
            }
            using (var written = new MemoryStream())
            {
                // Left positioned at its end by the write.
                written.Write(input, 0, input.Length);
                // Even though the stream starts at its end, the full input comes back, so
                // DeflateByte reads from the beginning.
                Assert.Equal(input, Inflate(new DeflateStream(new MemoryStream(CompressionHelper.DeflateByte(written)), CompressionMode.Decompress)));
            }
            Assert.Null(CompressionHelper.DeflateByte(null));
        }

        /// <summary>
        /// Reads the decompressing stream to its end, disposing it afterwards, and returns the
        /// bytes.
        /// </summary>
        private static byte[] Inflate(Stream stream)
        {
            using (stream)
            using (var output = new MemoryStream())
            {
                stream.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
