using System;
namespace DBManagerLib
{
	using System;

	/// <summary>Marks a member as queryable in an indexed database.</summary>
	public class QueryableAttribute : Attribute
	{
		/// <summary>Marks a member as queryable in an indexed database.</summary>
		public QueryableAttribute()
		{
		}
	}
}
