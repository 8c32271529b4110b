using System;
using System.Collections.Generic;
using System.Reflection;

namespace DBManagerLib
{
  /**
    A class that abstracts the database file that DBManager uses.
   */
  public interface DBFileAccessor : IDisposable
  {
    /**
     Return the database filename as a string.
     */
    string GetFileID();

    /**
     Return true if the file backing this database item exists.
     */
    bool FileExists { get; }

    /**
      Execute query on this database file. A primary key list should be provided
      if the query is an FTS query. Returns matched objects.
     */
    List<DBObject> QueryDatabase(SQLiteDatabaseQuery query, DBManager manager, List<long> primaryKeyList);

    /**
      Execute query on this database file returning only the object count of the result.
     */
    DatabaseOffsetInfo QueryDatabaseCount(SQLiteDatabaseQuery query, DBManager manager);

    /**
      Open a write lock on the database. This method should be called when (multiple) database accesses
      are to be made without invoking IO closing the file.
     */
    void StartTransaction();

    /**
      Closes the write lock opened by the database, and invokes any IO needed. This method should
      be called when the database no longer needs to be opened for writing IO.
     */
    void EndTransaction();

    /**
      Closes the database file if it is opened.
     */
    void Close();

    /**
     Removes this database file, closing it first
     if it is open.
     */
    void Dispose();

    /**
      Insert an already serialized object into the database.
     */
    int Insert(DBObject obj, HashSet<FieldInfo> queryableFields);

    /**
      Get the count of items in the database. This count does not reflect
      deleting items from the database. It changes only with inserting items
      into the database.
     */
    long Count { get; }

    /**
      Repopulate the FTS virtual table for this file.
     */
    void RepopulateFtsIndex(List<string> queryableFields);

    /**
      Try to repair a table with a dissasociated DataTable. Looks for rows in
      the DataTable without a corresponding (FTS | Queryable Columns) entry.
     */
    void FixNotesTable();

    /**
     Check whether the Notes table exists for this database file.
     */
    bool CheckNotesTableExists();
  }
}
