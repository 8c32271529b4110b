/*
 * Test payload holding a maximum and a minimum value for each integer, floating and enum width,
 * plus a date, a time span, a character, a string and two booleans, so a store can be checked at
 * the edges of every type. A new instance holds only default values until InitializeTestData fills
 * it; the speed measure inserts such filled objects.
 */
using System;
using System.Reflection;

namespace DBManagerLib
{
	public class PrimitiveObject
	{
		public DateTime datetime;
		public TimeSpan timespan;

		public TestByteEnum maxByteEnum;
		public TestByteEnum minByteEnum;

		public TestSByteEnum maxSByteEnum;
		public TestSByteEnum minSByteEnum;

		public TestUShortEnum maxUShortEnum;
		public TestUShortEnum minUShortEnum;

		public TestShortEnum maxShortEnum;
		public TestShortEnum minShortEnum;

		public TestUIntEnum maxUIntEnum;
		public TestUIntEnum minUintEnum;

		public TestIntEnum maxIntEnum;
		public TestIntEnum minIntEnum;

		public TestULongEnum maxUlongEnum;
		public TestULongEnum minUlongEnum;

		public TestLongEnum maxLongEnum;
		public TestLongEnum minLongEnum;

		/// <summary>
		/// Several pairs repeat a type under another name, such as bigShort and bigS16 or bigInt
		/// and bigS32, and receive the same extremes.
		/// </summary>
		public sbyte bigS8;
		public sbyte smallS8;

		public short bigShort;
		public short smallShort;

		public int bigInt;
		public int smallInt;

		public long bigLong;
		public long smallLong;

		public float smallFloat;
		public float bigFloat;

		public double smallDouble;
		public double bigDouble;

		public short bigS16;
		public short smallS16;

		public int bigS32;
		public int smallS32;

		public long bigS64;
		public long smallS64;

		public byte bigU8;
		public byte smallU8;

		public ushort bigUShort;
		public ushort smallUShort;

		public uint bigUInt;
		public uint smallUInt;

		public ulong bigULong;
		public ulong smallULong;

		public ushort bigU16;
		public ushort smallU16;

		public uint bigU32;
		public uint smallU32;

		public ulong bigU64;
		public ulong smallU64;

		public Char character;
		
		public string someString;

		public Boolean boolean1;
		public Boolean boolean2;

		public PrimitiveObject()
		{
		}

		/// <summary>
		/// Returns the same instance so creation and filling can be chained.
		/// </summary>
		public PrimitiveObject InitializeTestData()
		{
			//test data
			maxByteEnum = TestByteEnum.MAX;
			minByteEnum = TestByteEnum.MIN;
			maxSByteEnum = TestSByteEnum.MAX;
			minSByteEnum = TestSByteEnum.MIN;
			maxUShortEnum = TestUShortEnum.MAX;
			minUShortEnum = TestUShortEnum.MIN;
			maxShortEnum = TestShortEnum.MAX;
			minShortEnum = TestShortEnum.MIN;
			maxUIntEnum = TestUIntEnum.MAX;
			minUintEnum = TestUIntEnum.MIN;
			maxIntEnum = TestIntEnum.MAX;
			minIntEnum = TestIntEnum.MIN;
			maxUlongEnum = TestULongEnum.MAX;
			minUlongEnum = TestULongEnum.MIN;
			maxLongEnum = TestLongEnum.MAX;
			minLongEnum = TestLongEnum.MIN;
			// DateTime.MinValue and a one-hour span give fixed, known values for the date and time
			// fields.
			datetime = DateTime.MinValue;
			timespan = new TimeSpan(1, 0, 0);
			character = 'A';
			someString = "data!";
			boolean1 = false;
			boolean2 = true;

			bigS8 = sbyte.MaxValue;
			smallS8 = sbyte.MinValue;
			bigShort = short.MaxValue;
			smallShort = short.MinValue;
			bigInt = Int32.MaxValue;
			smallInt = Int32.MinValue;
			bigLong = Int64.MaxValue;
			smallLong = Int64.MinValue;
			// Single.MinValue and double.MinValue are the most negative finite values, not the
			// smallest positive ones, so small here means most negative.
			smallFloat = Single.MinValue;
			bigFloat = Single.MaxValue;
			smallDouble = double.MinValue;
			bigDouble = double.MaxValue;

			//
			//signed types with names
			//
			bigS16 = Int16.MaxValue;
			smallS16 = Int16.MinValue;
			bigS32 = Int32.MaxValue;
			smallS32 = Int32.MinValue;
			bigS64 = Int64.MaxValue;
			smallS64 = Int64.MinValue;
			//
			//unsigned types
			//
			bigU8 = byte.MaxValue;
			smallU8 = byte.MinValue;
			// For unsigned types the minimum is zero, so each small field here stores 0.
			smallUShort = ushort.MinValue;
			bigUShort = ushort.MaxValue;
			smallUInt = uint.MinValue;
			bigUInt = uint.MaxValue;
			smallULong = ulong.MinValue;
			bigULong = ulong.MaxValue;
			//
			//unsigned types with versions
			//
			bigU16 = ushort.MaxValue;
			smallU16 = ushort.MinValue;
			bigU32 = uint.MaxValue;
			smallU32 = uint.MinValue;
			bigU64 = ulong.MaxValue;
			smallU64 = ulong.MinValue;
			return this;
		}

		/// <summary>
		/// Appends, after the default type name, a dump of every instance member, public and
		/// non-public, produced by ReflectionUtil.DumpObject.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + "\n" + ReflectionUtil.DumpObject(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
	}
}
