/*
 * Two sort directions, ascending or descending, for ordering query results.
 */
namespace DBManagerLib
{
  public enum OrderType
  {
    ASCENDING, DESCENDING
  };
}
