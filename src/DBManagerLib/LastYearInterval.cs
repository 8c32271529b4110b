/*
 * Gives the previous calendar year: any time in year Y yields midnight on 1 January of Y-1 to
 * midnight on 1 January of Y, with getEnd adding one year to getStart. ToString shows the start
 * year.
 */
using System;

namespace DBManagerLib
{
	public class LastYearInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
  {
    public LastYearInterval()
    {
    }
    public override DateTime getStart(DateTime time)
    {
      int year = time.Year;
      time = new DateTime(year, 1, 1);
      time = time.AddYears(-1);
      return time;
    }
    
    public override DateTime getEnd(DateTime time)
    {
      time = getStart(time);
      time = time.AddYears(1);
      return time;
    }

    public override String ToString()
    {
      return "Last year (" + getStart(this.ReferenceTime).Year.ToString() + ")";
    }
  }
}
