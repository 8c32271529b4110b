/*
 * Enum over ushort whose two members span the full range, 0 to 65535.
 */
using System;

namespace DBManagerLib
{
	public enum TestUShortEnum : ushort
	{
		MIN = UInt16.MinValue,
		MAX = UInt16.MaxValue
	}
}
