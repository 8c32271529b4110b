/*
 * Joins values into one CSV line, each wrapped in double quotes, with double quotes inside a value
 * turned into single quotes.
 */
using System;

namespace DatabaseViewer
{
    public class CSVConverter
    {
        public CSVConverter()
        {
        }

        public string ToCSVString(params string[] str)
        {
            string result = "";
            foreach (string s in str)
            {
                string s2 = s.Replace('"', '\'');
                result += "\"" + s2 + "\",";
            }
            // Drops the trailing comma; with no arguments Substring(0, -1) throws
            // ArgumentOutOfRangeException.
            return result.Substring(0, result.Length - 1);
        }
    }
}
