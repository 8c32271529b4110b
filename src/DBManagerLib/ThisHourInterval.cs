/*
 * Gives the clock hour holding the reference time; e.g. 14:37 yields 14:00 to 15:00. ToString
 * shows the start in short time format.
 */
using System;
namespace DBManagerLib
{
  public class ThisHourInterval: AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public ThisHourInterval()
    {
    }
    public override DateTime getStart(DateTime now)
    {
      return DateTimeUtil.RoundToHour(now);
    }
    
    public override DateTime getEnd(DateTime time)
    {
      return getStart(time).AddHours(1);
    }
    
    public override string ToString()
    {
      return "This hour (" + String.Format("{0:t}", getStart(this.ReferenceTime)) + ")";
    }
  }
}
