/*
 * Gives the calendar day of the reference time, from its midnight to the next midnight. ToString
 * labels it with the start's three-letter weekday in invariant culture.
 */
using System;
using System.Globalization;

namespace DBManagerLib
{
	public class TodayInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public override DateTime getStart(DateTime time)
    {
      time = time.Date;
      return time;
    }
    
    public override DateTime getEnd(DateTime time)
    {
      time = time.Date;
      time = time.AddDays(1);
      return time;
    }

    public override String ToString()
    {
      String day = getStart(this.ReferenceTime).ToString("ddd", CultureInfo.InvariantCulture);
      return "Today (" + day + ")";
    }
  }
}
