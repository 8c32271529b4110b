/*
 * Shifts the reference back seven days and takes the Sunday-start week holding that day; e.g. a
 * Wednesday yields midnight of the Sunday ten days earlier to midnight of the Sunday three days
 * earlier.
 */
using System;
namespace DBManagerLib
{
	public class LastWeekInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public LastWeekInterval()
    {
    }
    public override DateTime getStart(DateTime now)
    {
      DateTime datetime = DateTimeUtil.StartOfWeek(now.AddDays(-7), DayOfWeek.Sunday);
      return datetime;
    }
    
    public override DateTime getEnd(DateTime now)
    {
      DateTime datetime = DateTimeUtil.EndOfWeek(now.AddDays(-7), DayOfWeek.Sunday);
      return datetime;
    }

    public override String ToString()
    {
      return "Last week";
    }
  }
}
