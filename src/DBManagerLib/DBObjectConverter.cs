using System;

namespace DBManagerLib
{
  /// <summary>
  /// This is raised when a query against one database file throws. It gives the result in progress,
  /// the file and the exception.
  /// </summary>
  public delegate void ErrorOccurred(DatabaseQueryResult result, DBFileAccessor file, Exception e);
  
  /// <summary>
  /// This converts stored values to and from their string column form. Unserialize is expected to
  /// reverse Serialize.
  /// </summary>
  public interface DBObjectConverter
  {
    string Serialize(object obj);
    
    object Unserialize(string s);

    /**
      Return a constant string representing the column type in the database.
      (e.g. "TEXT").
     */
    string GetDBDataType();
  }
}
