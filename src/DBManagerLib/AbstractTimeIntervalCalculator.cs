/*
 * Base for interval calculators: GetTimeInterval stores the reference time, then builds a
 * SimpleTimeInterval from the subclass's getStart and getEnd. Subclass ToString labels read that
 * stored time, which holds the construction time until GetTimeInterval is first called.
 */
using System;

namespace DBManagerLib
{
	public abstract class AbstractTimeIntervalCalculator
	{	
	    protected DateTime ReferenceTime { get; private set; }
	    
		public AbstractTimeIntervalCalculator()
		{
		  ReferenceTime = DateTime.Now;
		}
		
		public abstract DateTime getStart(DateTime time);
		
		public abstract DateTime getEnd(DateTime time);
		
		public TimeInterval GetTimeInterval(DateTime referenceTime)
		{
		  ReferenceTime = referenceTime;
		  return new SimpleTimeInterval(getStart(referenceTime), getEnd(referenceTime));
		}
	}
}
