/*
 * Enum over short whose two members span the full range, -32768 to 32767.
 */
using System;

namespace DBManagerLib
{
	public enum TestShortEnum : short
	{
		MIN = Int16.MinValue,
		MAX = Int16.MaxValue
	}
}
