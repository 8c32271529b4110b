/*
 * Enum over long whose two members sit at Int64 minimum and maximum.
 */
using System;

namespace DBManagerLib
{
	public enum TestLongEnum : long
	{
		MIN = Int64.MinValue,
		MAX = Int64.MaxValue
	}
}
