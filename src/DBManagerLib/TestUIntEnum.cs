/*
 * Enum over uint whose two members sit at UInt32 minimum and maximum.
 */
using System;

namespace DBManagerLib
{
	public enum TestUIntEnum : uint
	{
		MIN = UInt32.MinValue,
		MAX = UInt32.MaxValue
	}
}
