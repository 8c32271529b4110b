/*
 * Gives the whole clock hour before the one holding the reference time; e.g. 14:37 is truncated to
 * 14:00 and stepped back to 13:00, and getEnd adds one hour to give 14:00. ToString shows the
 * start in short time format.
 */
using System;

namespace DBManagerLib
{
	public class LastHourInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public override DateTime getStart(DateTime now)
    {
      TimeSpan hour = TimeSpan.FromHours(1);
      now = new DateTime((now.Ticks / hour.Ticks) * hour.Ticks);
      now = now.AddHours(-1);
      return now;
    }
    
    public override DateTime getEnd(DateTime time)
    {
      DateTime start = getStart(time);
      start = start.AddHours(1);
      return start;
    }

    public override String ToString()
    {
      return "Last hour (" + String.Format("{0:t}", getStart(this.ReferenceTime)) + ")";
    }
  }
}
