/*
 * Checks each time-window calculator against one fixed reference moment, so every expected start
 * and end can be written as a constant. The theory runs once per row, pairing a calculator with
 * the boundaries it should give.
 */
using System;
using DBManagerLib;
using Xunit;

namespace SelvoRix.Tests
{
    public class TimeIntervalTests
    {
        /// <summary>
        /// The reference moment is Wednesday 18 March 2026 at 10:25:41. Each row starts on its
        /// boundary and ends on the next, so this week runs from Sunday the 15th to Sunday the
        /// 22nd.
        /// </summary>
        public static TheoryData<TimeIntervalCalculator, DateTime, DateTime> Windows()
        {
            return new TheoryData<TimeIntervalCalculator, DateTime, DateTime>
            {
                { new ThisHourInterval(), new DateTime(2026, 3, 18, 10, 0, 0), new DateTime(2026, 3, 18, 11, 0, 0) },
                { new LastHourInterval(), new DateTime(2026, 3, 18, 9, 0, 0), new DateTime(2026, 3, 18, 10, 0, 0) },
                { new TodayInterval(), new DateTime(2026, 3, 18), new DateTime(2026, 3, 19) },
                { new YesterdayInterval(), new DateTime(2026, 3, 17), new DateTime(2026, 3, 18) },
                { new ThisWeekInterval(), new DateTime(2026, 3, 15), new DateTime(2026, 3, 22) },
                { new LastWeekInterval(), new DateTime(2026, 3, 8), new DateTime(2026, 3, 15) },
                { new ThisMonthInterval(), new DateTime(2026, 3, 1), new DateTime(2026, 4, 1) },
                { new LastMonthInterval(), new DateTime(2026, 2, 1), new DateTime(2026, 3, 1) },
                { new ThisYearInterval(), new DateTime(2026, 1, 1), new DateTime(2027, 1, 1) },
                { new LastYearInterval(), new DateTime(2025, 1, 1), new DateTime(2026, 1, 1) },
            };
        }

        [Theory]
        [MemberData(nameof(Windows))]
        public void MenuWindowsGiveTheirStartAndEnd(TimeIntervalCalculator calculator, DateTime start, DateTime end)
        {
            // Passing a fixed time rather than the clock keeps the expected values valid whatever
            // day the tests run.
            TimeInterval interval = calculator.GetTimeInterval(new DateTime(2026, 3, 18, 10, 25, 41));

            Assert.Equal(start, interval.Start);
            Assert.Equal(end, interval.End);
        }
    }
}
