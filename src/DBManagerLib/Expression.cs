/*
 * Contract for an expression that renders itself as a string at a given nesting depth.
 */
using System;

namespace DBManagerLib
{
	public interface Expression
	{
	  String Representation(int depth);
	}
}
