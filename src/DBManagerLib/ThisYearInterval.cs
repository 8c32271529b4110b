/*
 * Gives the calendar year holding the reference time: any time in year Y yields midnight on 1
 * January of Y to midnight on 1 January of Y+1. ToString shows that year.
 */
using System;
namespace DBManagerLib
{
	public class ThisYearInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public ThisYearInterval()
    {
    }
    public override DateTime getStart(DateTime now)
    {
      int year = now.Year;
      return new DateTime(year, 1, 1, 0, 0, 0);
    }
    
    public override DateTime getEnd(DateTime start)
    {
      start = getStart(start);
      return start.AddYears(1);
    }

    public override String ToString()
    {
      return "This year (" + getStart(this.ReferenceTime).Year.ToString() + ")";
    }
  }
}
