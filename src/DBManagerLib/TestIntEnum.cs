/*
 * Enum over int whose two members sit at Int32 minimum and maximum.
 */
using System;

namespace DBManagerLib
{
	public enum TestIntEnum : int
	{
		MIN = Int32.MinValue,
		MAX = Int32.MaxValue
	}
}
