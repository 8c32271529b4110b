/*
 * TimeInterval whose start and end are set at construction; the private setters stop later
 * changes.
 */
using System;
namespace DBManagerLib
{
	public class SimpleTimeInterval : TimeInterval
	{
		public SimpleTimeInterval(DateTime start, DateTime end)
		{
			Start = start;
			End = end;
		}
		
		public DateTime Start { get; private set; }
		
		public DateTime End { get; private set; }
	}
}
