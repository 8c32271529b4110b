/*
 * Placeholder calculator whose interval collapses to the reference time, so start equals end.
 * ToString returns the constructor's message, and the parameterless getters return the current
 * time.
 */
using System;

namespace DBManagerLib
{
	public class NullInterval : AbstractTimeIntervalCalculator
	{
	  
		string msg;
		
		public NullInterval(string msg)
		{
			this.msg = msg;
		}
		
		public virtual DateTime getStart()
		{
			return DateTime.Now;
		}
		
		public virtual DateTime getEnd()
		{
			return DateTime.Now;
		}
		
		public override string ToString()
		{
			return msg;
		}

		public override DateTime getStart(DateTime time)
		{
			return time;
		}

		public override DateTime getEnd(DateTime time)
		{
			return time;
		}
	}
}
