/*
 * Enum over sbyte whose two members span the full range, -128 to 127.
 */
using System;

namespace DBManagerLib
{
	public enum TestSByteEnum : sbyte
	{
		MIN = SByte.MinValue,
		MAX = SByte.MaxValue
	}
}
