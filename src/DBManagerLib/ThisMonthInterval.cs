/*
 * Gives the calendar month holding the reference time, from midnight on its first day to midnight
 * on the first of the next month; e.g. 15 December yields 1 December to 1 January of the next
 * year. ToString shows the month abbreviation in invariant culture.
 */
using System;
using System.Globalization;
namespace DBManagerLib
{
	public class ThisMonthInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public ThisMonthInterval()
    {
    }
    public override DateTime getStart(DateTime now)
    {
      int month = now.Month;
      int year = now.Year;
      return new DateTime(year, month, 1);
    }
    
    public override DateTime getEnd(DateTime now)
    {
      now = getStart(now);
      return now.AddMonths(1);
    }
    
    public override string ToString()
    {
      String month = getStart(this.ReferenceTime).ToString("MMM", CultureInfo.InvariantCulture);
      return "This month (" + month + ")";
    }
  }
}
