/*
 * Static date helpers that the interval calculators use to find week, month, day and hour
 * boundaries; the week, day and hour helpers drop the time of day, while the month helpers keep
 * it.
 */
using System;
namespace DBManagerLib
{
	public static class DateTimeUtil
	{
		public static DateTime StartOfWeek(DateTime dt, DayOfWeek startOfWeek)
		{
			// Negative differences wrap into 0 to 6 days back; e.g. Tuesday with a Sunday start
			// gives 2 - 0 = 2, so two days are subtracted.
			int diff = dt.DayOfWeek - startOfWeek;
			if (diff < 0) {
				diff += 7;
			}
			return dt.AddDays(-1 * diff).Date;
		}
			
		public static DateTime RoundToDay(DateTime time)
		{
      long hourTicks = TimeSpan.FromDays(1).Ticks;
      return new DateTime((time.Ticks / hourTicks) * hourTicks);
		}
		
		public static DateTime EndOfWeek(DateTime dt, DayOfWeek startOfWeek)
		{
			return StartOfWeek(dt, startOfWeek).AddDays(7);
		}
		
		public static DateTime StartOfMonth(DateTime dt)
		{
			int diff = Math.Max(dt.Day - 1, 0);
			return dt.AddDays(-diff);
		}
		
		public static DateTime EndOfMonth(DateTime dt)
		{
			DateTime start = StartOfMonth(dt);
			start = start.AddMonths(1);
			// Returns the last day of the month, keeping the time of day; e.g. 15 March gives 31
			// March.
			return start.AddDays(-1);
		}
		
		public static DateTime RoundToHour(DateTime time)
		{
			long hourTicks = TimeSpan.FromHours(1).Ticks;
			return new DateTime((time.Ticks / hourTicks) * hourTicks);
		}
	}
}
