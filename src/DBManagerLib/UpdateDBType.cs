namespace DBManagerLib
{
  /**
    Used to update a (row, column) in the notes Table.
   */
  public enum UpdateDBType
  {
    /// <summary>
    /// NONE means no change is written for this row and column.
    /// </summary>
    NONE,
    
    INSERT,
    
    UPDATE
  }
}
