/*
 * Gives the previous calendar month, from midnight on its first day to midnight on the first of
 * the current month; e.g. 15 March yields 1 February to 1 March. ToString shows the start's month
 * abbreviation in invariant culture.
 */
using System;
using System.Globalization;

namespace DBManagerLib
{
	public class LastMonthInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public LastMonthInterval()
    {
    }
    public override DateTime getStart(DateTime lastMonth)
    {
      lastMonth = lastMonth.AddMonths(-1);
      return DateTimeUtil.StartOfMonth(lastMonth).Date;
    }
    
    public override DateTime getEnd(DateTime now)
    {
      return DateTimeUtil.StartOfMonth(now).Date;
    }
    
    public override String ToString()
    {
      String month = getStart(this.ReferenceTime).ToString("MMM", CultureInfo.InvariantCulture);
			return "Last month (" + month + ")";
    }
  }
}
