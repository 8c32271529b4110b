/*
 * Enum over byte whose two members span the full range, 0 to 255.
 */
using System;

namespace DBManagerLib
{
	public enum TestByteEnum : byte
	{
		MIN = Byte.MinValue,
		MAX = Byte.MaxValue
	}
}
