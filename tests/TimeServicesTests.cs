/*
 * Checks TimeServices against the real current-user registry. Each test first stores the order and
 * clock it needs, or deletes them, and then asserts one of three things: the formatted date-time
 * and three description strings, that settings read back and are stored as integers under two
 * keys, or the fallback when nothing or an unrecognised value is stored. The tests share registry
 * state, so none relies on what another test left behind.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using Xunit;
using static DataViewerPipelineCommon.TimeServices;

namespace DataViewerPipelineCommon.Tests
{
    /// <summary>
    /// One class, since every test shares the user's registry and the keys TimeServices opened once.
    /// </summary>
    public class TimeServicesTests
    {
        /// <summary>
        /// Every setter is expected to write the same value under both this key and the AppDataLow
        /// copy below.
        /// </summary>
        private const string MainKey = "Software\\TORLANOR Ltd\\ThermaData Studio";
        private const string LowKey = "Software\\AppDataLow\\Software\\TORLANOR Ltd\\ThermaData Studio";
        /// <summary>
        /// Day 7 and month 3 differ, so a swapped order shows. An hour past noon makes 12-hour
        /// output (2) differ from 24-hour output (14).
        /// </summary>
        private static readonly DateTime Value = new DateTime(2024, 3, 7, 14, 5, 9);

        /// <summary>
        /// xUnit builds a new instance for each test, so the culture is reset before every one.
        /// </summary>
        public TimeServicesTests()
        {
            // "/" and AM/PM follow the current culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        private static void Store(TimeChoices order, TimeDisplayFormat clock)
        {
            SetTimeFormat(order);
            SetTimeDisplayFormat(clock);
        }

        /// <summary>
        /// The assert passes only if the value read from each key is a boxed int equal to the
        /// expected number.
        /// </summary>
        private static void AssertStandsInBothKeys(string name, int value)
        {
            foreach (string key in new[] { MainKey, LowKey })
            {
                using (RegistryKey opened = Registry.CurrentUser.OpenSubKey(key))
                {
                    Assert.Equal(value, opened.GetValue(name));
                }
            }
        }

        /// <summary>
        /// The 12-hour rows expect an unpadded hour with a PM suffix. Month and day stay two digits
        /// with slashes.
        /// </summary>
        [Theory]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In12HourClock, "03/07/2024 2:05:09 PM")]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In24HourClock, "03/07/2024 14:05:09")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In12HourClock, "07/03/2024 2:05:09 PM")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In24HourClock, "07/03/2024 14:05:09")]
        public void FormatDateTimeFollowsStoredOrderAndClock(TimeChoices order, TimeDisplayFormat clock, string expected)
        {
            Store(order, clock);
            Assert.Equal(expected, FormatDateTime(Value));
        }

        /// <summary>
        /// These are lowercase description texts, not .NET patterns. 12-hour rows use h and 24-hour
        /// rows use hh.
        /// </summary>
        [Theory]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In12HourClock, "mm-dd-yyyy h:mm:ss")]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In24HourClock, "mm-dd-yyyy hh:mm:ss")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In12HourClock, "dd-mm-yyyy h:mm:ss")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In24HourClock, "dd-mm-yyyy hh:mm:ss")]
        public void DescriptionForPrintingFollowsStoredOrderAndClock(TimeChoices order, TimeDisplayFormat clock, string expected)
        {
            Store(order, clock);
            Assert.Equal(expected, GetTimeDescriptionForPrinting);
        }

        /// <summary>
        /// Dashes come from the description itself, unlike the slashes FormatDateTime produces. For
        /// example, the US 12-hour row gives 03-07-2024 2:05:09 PM.
        /// </summary>
        [Theory]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In12HourClock, "03-07-2024 2:05:09 PM")]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In24HourClock, "03-07-2024 14:05:09")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In12HourClock, "07-03-2024 2:05:09 PM")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In24HourClock, "07-03-2024 14:05:09")]
        public void DescriptionForDateTimeFormatsInStoredOrderWithDashes(TimeChoices order, TimeDisplayFormat clock, string expected)
        {
            Store(order, clock);
            Assert.Equal(expected, Value.ToString(GetTimeDescriptionForDateTime));
        }

        /// <summary>
        /// Both clock rows for each order expect the same text, so the clock has no effect here.
        /// </summary>
        [Theory]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In12HourClock, "m-d-y")]
        [InlineData(TimeChoices.USTime, TimeDisplayFormat.In24HourClock, "m-d-y")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In12HourClock, "d-m-y")]
        [InlineData(TimeChoices.UKTime, TimeDisplayFormat.In24HourClock, "d-m-y")]
        public void DescriptionForInAppPresentationFollowsStoredOrder(TimeChoices order, TimeDisplayFormat clock, string expected)
        {
            Store(order, clock);
            Assert.Equal(expected, GetTimeDescriptionForInAppPresentation);
        }

        [Fact]
        public void TimeFormatIsReadBackAndStandsInBothKeys()
        {
            // Setting US and then UK proves the second write replaces the first in both keys.
            foreach (TimeChoices order in new[] { TimeChoices.USTime, TimeChoices.UKTime })
            {
                SetTimeFormat(order);
                Assert.Equal(order, GetTimeFormat());
                AssertStandsInBothKeys("TimeFormat", (int)order);
            }
        }

        [Fact]
        public void TimeDisplayFormatIsReadBackAndStandsInBothKeys()
        {
            foreach (TimeDisplayFormat clock in new[] { TimeDisplayFormat.In12HourClock, TimeDisplayFormat.In24HourClock })
            {
                SetTimeDisplayFormat(clock);
                Assert.Equal(clock, GetTimeDisplayFormat());
                AssertStandsInBothKeys("TimeDisplayFormat", (int)clock);
            }
        }

        [Fact]
        public void NothingStoredGivesUKOrderAnd24HourClock()
        {
            // Opening writable assumes the key already exists. Passing false stops DeleteValue
            // from throwing when a value is absent.
            foreach (string key in new[] { MainKey, LowKey })
            {
                using (RegistryKey opened = Registry.CurrentUser.OpenSubKey(key, true))
                {
                    opened.DeleteValue("TimeFormat", false);
                    opened.DeleteValue("TimeDisplayFormat", false);
                }
            }
            Assert.Equal(TimeChoices.UKTime, GetTimeFormat());
            Assert.Equal(TimeDisplayFormat.In24HourClock, GetTimeDisplayFormat());
        }

        [Fact]
        public void UnrecognisedStoredValuesGiveDayFirstAnd24Hour()
        {
            // A stored order of Unknown and a clock of 99 are both unmatched values. The expected
            // output equals the UK 24-hour row: 07 before 03, with hour 14.
            Store(TimeChoices.Unknown, (TimeDisplayFormat)99);
            Assert.Equal("07/03/2024 14:05:09", FormatDateTime(Value));
        }
    }
}
