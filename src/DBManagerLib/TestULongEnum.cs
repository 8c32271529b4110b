/*
 * Enum over ulong whose two members sit at UInt64 minimum and maximum.
 */
using System;

namespace DBManagerLib
{
	public enum TestULongEnum : ulong
	{
		MIN = UInt64.MinValue,
		MAX = UInt64.MaxValue
	}
}
