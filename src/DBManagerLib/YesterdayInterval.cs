/*
 * Gives the day before the reference time, from its midnight to midnight of the reference day.
 * ToString labels it with that day's three-letter weekday in invariant culture.
 */
using System;
using System.Globalization;

namespace DBManagerLib
{
	public class YesterdayInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
	{
    public override DateTime getStart(DateTime now)
    {
      now = now.Date;
      return now.AddDays(-1);
    }
    
    public override DateTime getEnd(DateTime now)
    {
      return now.Date;
    }

    public override String ToString()
    {
      String day = getStart(this.ReferenceTime).ToString("ddd", CultureInfo.InvariantCulture);
      return "Yesterday (" + day + ")";
    }
  }
}
