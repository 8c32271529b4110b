/*
 * Converts DateTime values for a TEXT database column, writing them with
 * SQLiteDBFile.DateTimeToString and reading them back with DateTime.Parse.
 */
using FileLogLib;
using System;

namespace DBManagerLib
{
    public class DateTimeDBConverter : DBObjectConverter
    {
        public string Serialize(object obj)
        {
            DateTime dt = (DateTime)obj;
            return SQLiteDBFile.DateTimeToString(dt);
        }

        public object Unserialize(string s)
        {
            return DateTime.Parse(s);
        }

        public string GetDBDataType()
        {
            return "TEXT";
        }
    }
}
