/*
 * Callback signature invoked with the DatabaseQueryResult once a query completes.
 */
namespace DBManagerLib
{
  public delegate void QueryComplete(DatabaseQueryResult result);
}
