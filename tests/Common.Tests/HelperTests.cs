/*
 * Tests the shared helpers with fixed inputs: conversions between DateTime and Unix seconds,
 * rest-period arithmetic for machines, JSON round trips and the parameter that BadRequestException
 * carries, HMAC signing, and identifier generation. Most time expectations are checked against the
 * inverse conversion or worked out as seconds after midnight, not written as fixed Unix numbers.
 * The only shared state is the static rest list, which the RestTimeManager tests read but never
 * change, including from parallel threads.
 */
using System;
using System.Collections.Generic;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Share.Models;
using Evnerix.Middlelayer.Share.Utilities;
using Xunit;

namespace Common.Tests
{
    public class UnixTimeHelperTests
    {
        [Fact]
        public void Converts_between_local_time_and_unix_seconds()
        {
            var time = new DateTime(2024, 1, 2, 3, 4, 5);
            // ConvertDataTimeLong is an extension on DateTime. The other helpers are checked
            // against its result, so the test pins down how they agree with each other rather than
            // any fixed epoch number.
            long unix = time.ConvertDataTimeLong();

            Assert.Equal(time, UnixTimeHelper.ConvertStringDateTime(unix.ToString()));
            Assert.Equal("2024-01-02 03:04:05", UnixTimeHelper.ConvertIntDateTime(unix));
            Assert.Equal("2024-01-02", UnixTimeHelper.ConvertIntDate(unix));
            // short dates and dates count from midnight; times of day count seconds after midnight
            int midnight = UnixTimeHelper.GetUnixByShortDate("2024-01-02 03:04:05");
            // The short-date form drops the time of day. Here 3*3600 + 4*60 + 5 = 11045 seconds
            // are taken off the converted value to reach midnight.
            Assert.Equal(unix - (3 * 3600 + 4 * 60 + 5), midnight);
            // GetUnixByDate adds its second argument as seconds after midnight of the date string,
            // so 60 lands one minute after the midnight computed above.
            Assert.Equal(midnight + 60, UnixTimeHelper.GetUnixByDate("2024-01-02", 60));
            Assert.Equal(8 * 3600 + 30 * 60 + 15, UnixTimeHelper.GetUnixAllTime("08:30:15"));
            Assert.Equal(8 * 3600 + 30 * 60, UnixTimeHelper.GetUnixTime("08:30"));
            // 90061 = 25*3600 + 60 + 1. The hour field does not wrap at 24, so the text reads 25
            // hours.
            Assert.Equal("25:01:01", UnixTimeHelper.GetTimeBySecond(90061));
            Assert.Equal((int)DateTime.Today.ConvertDataTimeLong(), UnixTimeHelper.GetTodayUnix());
        }
    }

    /// <summary>
    /// The second rest entry lies wholly inside the first, so every expectation below treats the
    /// Monday rest as a single 12:00-13:00 hour.
    /// </summary>
    public class RestTimeManagerTests
    {
        // 2024-01-01 is a Monday; the machine rests 12:00-13:00 on Mondays.
        private static readonly List<MachineRestInfo> Rest = new List<MachineRestInfo>
        {
            new MachineRestInfo { MachineId = 1, TimeType = TimeType.Monday, BingTime = "12:00:00", EndTime = "13:00:00" },
            new MachineRestInfo { MachineId = 1, TimeType = TimeType.Monday, BingTime = "12:30:00", EndTime = "12:45:00" },
        };

        /// <summary>
        /// Gives seconds for a time on the Monday the rest list applies to. The result is cast to
        /// int because RestTimeManager takes and returns int seconds.
        /// </summary>
        private static int Unix(int hour, int minute = 0) => (int)new DateTime(2024, 1, 1, hour, minute, 0).ConvertDataTimeLong();

        [Fact]
        public void Work_time_skips_the_rest_periods()
        {
            // two working hours from 11:00 run across the 12:00-13:00 rest and end at 14:00
            Assert.Equal(Unix(14), RestTimeManager.GetEndTime(Rest, Unix(11), 7200));
            // within the morning the work ends before the rest
            Assert.Equal(Unix(11, 30), RestTimeManager.GetEndTime(Rest, Unix(11), 1800));
            // a start inside a rest period moves to its end
            int start = Unix(12, 40);
            // GetStartTime returns nothing and moves the start through the ref argument. A start
            // outside any rest would be left as it is.
            RestTimeManager.GetStartTime(Rest, ref start);
            Assert.Equal(Unix(13), start);
            // overlapping entries merge into one period
            var rests = RestTimeManager.GetMachineRestSeconds(Rest, new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 17, 0, 0));
            // Assert.Single also fails if the nested 12:30-12:45 entry came back as a period of
            // its own.
            var only = Assert.Single(rests);
            Assert.Equal(new DateTime(2024, 1, 1, 12, 0, 0), only.StartTime);
            Assert.Equal(new DateTime(2024, 1, 1, 13, 0, 0), only.EndTime);
            // machines worked out on several threads at once keep their own rest periods
            var other = new List<MachineRestInfo> { new MachineRestInfo { MachineId = 2, TimeType = TimeType.Monday, BingTime = "15:00:00", EndTime = "16:00:00" } };
            // The 20000 calls alternate between machine 1 (rest at 12) and machine 2 (rest at 15).
            // A call that returned the other list's period would show the wrong start hour.
            System.Threading.Tasks.Parallel.For(0, 20000, i =>
            {
                var (times, hour) = i % 2 == 0 ? (Rest, 12) : (other, 15);
                Assert.Equal(hour, Assert.Single(RestTimeManager.GetMachineRestSeconds(times, new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 17, 0, 0))).StartTime.Hour);
            });
        }

        [Fact]
        public void Run_time_is_the_span_less_the_rest()
        {
            var single = Rest.GetRange(0, 1);
            // GetRange(0, 1) keeps only the outer 12:00-13:00 entry. The 8:00-17:00 span is 9*3600
            // = 32400 seconds, less 3600 seconds of rest, which gives 28800.
            Assert.Equal(8 * 3600, RestTimeManager.GetNewRun(1, new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 17, 0, 0), single));
            // rest of another machine does not count
            Assert.Equal(9 * 3600, RestTimeManager.GetNewRun(2, new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 17, 0, 0), single));
            // a Tuesday span has no Monday rest
            Assert.Equal(9 * 3600, RestTimeManager.GetRestSeconds(single, new DateTime(2024, 1, 2, 8, 0, 0), new DateTime(2024, 1, 2, 17, 0, 0)));
        }
    }

    public class CodecHelperTests
    {
        /// <summary>
        /// Sample type for the JSON round trip. Its public get/set properties are what the
        /// serializer writes and fills.
        /// </summary>
        public class Payload
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void Json_round_trips_and_fills_the_bad_request_parameter()
        {
            // A name outside ASCII checks that the characters come back unchanged after
            // serializing and reading back.
            var json = new Payload { Name = "设备", Count = 3 }.SerializerToJsonString();
            var back = JsonHelper.DeserializerJsonResult<Payload>(json);
            Assert.Equal("设备", back.Name);
            Assert.Equal(3, back.Count);
            // An empty string gives null rather than an exception.
            Assert.Null(JsonHelper.DeserializerJsonResult<Payload>(""));

            // The exception stores its parameter object as JSON text in RequestParameter, which is
            // why it is read back with DeserializerJsonResult.
            var ex = new BadRequestException(RequestEnum.EmailIsEmpty, new Payload { Name = "a", Count = 1 });
            Assert.Equal(RequestEnum.EmailIsEmpty, ex.ExceptionEnum);
            Assert.Equal(1, JsonHelper.DeserializerJsonResult<Payload>(ex.RequestParameter).Count);
            // Without a parameter object, RequestParameter stays null.
            Assert.Null(new BadRequestException(RequestEnum.EmailIsEmpty).RequestParameter);
        }

        /// <summary>
        /// Both helpers take the message first and the key second. The two assertions differ only
        /// in how the digest is encoded.
        /// </summary>
        [Fact]
        public void Hmac_signatures_match_the_rfc4231_vector()
        {
            // RFC 4231 test case 2 (key "Jefe")
            Assert.Equal("W9zBRr9gdU5qBCQmCJV1x1oAPwidJzmDnexYuWTsOEM=", HMACHelper.CreateToBase("what do ya want for nothing?", "Jefe"));
            // Encrypt gives the Base64 of the lowercase hex digest
            Assert.Equal("NWJkY2MxNDZiZjYwNzU0ZTZhMDQyNDI2MDg5NTc1Yzc1YTAwM2YwODlkMjczOTgzOWRlYzU4Yjk2NGVjMzg0Mw==", HMACHelper.Encrypt("what do ya want for nothing?", "Jefe"));
        }

        [Fact]
        public void SaaS_credential_encryption_failure_is_not_returned_as_a_credential()
        {
            // With these arguments the encryption throws. The helper lets the
            // CryptographicException out instead of returning a string that could be taken for a
            // credential.
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => HMACHelper.generateSaaSUsernameOrPwd("ak", "13800000000", 512));
        }

        [Fact]
        public void Ids_are_unique_and_only_for_supported_types()
        {
            var a = IdHelper.Generate<string>();
            // The string form is 32 upper-case hex digits, and two calls in a row never give the
            // same value here.
            Assert.Matches("^[0-9A-F]{32}$", a);
            Assert.NotEqual(a, IdHelper.Generate<string>());
            // The byte[] form holds 16 bytes, the same amount of data as the 32 hex digits of the
            // string form.
            Assert.Equal(16, IdHelper.Generate<byte[]>().Length);
            // A type the helper does not handle, here Guid, throws InvalidOperationException
            // instead of returning a default.
            Assert.Throws<InvalidOperationException>(() => IdHelper.Generate<Guid>());
        }
    }
}
