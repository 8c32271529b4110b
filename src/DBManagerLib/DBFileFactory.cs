using System;

namespace DBManagerLib
{
  /**
      A factory class for creating and initializing (creating tables within) database filenames.
   */
  public interface DBFileFactory
  {
    /// <summary>
    /// This creates the accessor for the file holding one day's data. fileDay selects that day.
    /// </summary>
    DBFileAccessor CreateDBFile(string dbfilePath, DateTime fileDay);

    /**
       Call this when creating a database manager. This method will
       assert that the database file has the correct tables. The
       given accessor must already exist on the file system.
    */
    bool PrepareDBFile(DBFileAccessor dbFile);
  }
}
