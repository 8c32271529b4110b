/*
 * Creates SQLite-backed database file accessors and reports whether a given accessor is ready for
 * use.
 */
using System;

namespace DBManagerLib
{
    public class SQLiteDBFileFactory : DBFileFactory
    {
        public DBFileAccessor CreateDBFile(string filepath, DateTime fileDay)
        {
            return new SQLiteDBFile(filepath, fileDay);
        }

        /// <summary>
        /// Ready means the accessor's connection is valid. An accessor that is not an SQLiteDBFile
        /// throws ArgumentException instead of returning false.
        /// </summary>
        public bool PrepareDBFile(DBFileAccessor dbFile)
        {
            if (dbFile is SQLiteDBFile)
            {
                SQLiteDBFile sqLiteDBFile = (SQLiteDBFile)dbFile;
                return sqLiteDBFile.ConnectionIsValid;
            }
            else
            {
                throw new ArgumentException("SQlite factory passed invalid type of file handle to prepare.");
            }
        }
    }
}
