/*
 * Gives the Sunday-start week holding the reference time; e.g. a Wednesday yields midnight of the
 * Sunday three days before to midnight of the following Sunday, seven days later.
 */
using System;
namespace DBManagerLib
{
	public class ThisWeekInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public ThisWeekInterval()
    {
    }
    public override DateTime getStart(DateTime now)
    {
      DateTime datetime = DateTimeUtil.StartOfWeek(now, DayOfWeek.Sunday);
      return datetime;
    }
    
    public override DateTime getEnd(DateTime now)
    {
      return DateTimeUtil.EndOfWeek(now, DayOfWeek.Sunday);
    }

    public override string ToString()
    {
      return "This week";
    }
  }
}
