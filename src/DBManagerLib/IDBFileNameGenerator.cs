/*
 * Contract that maps a date to the name of the database file for that date.
 */
using System;
namespace DBManagerLib
{
	public interface IDBFileNameGenerator
  {
    string GetDBNameFor(System.DateTime date);
  }
}
