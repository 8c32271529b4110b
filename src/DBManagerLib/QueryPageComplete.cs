/*
 * Callback signature receiving a query result and the newly produced DatabasePage.
 */
namespace DBManagerLib
{
  public delegate void QueryPageComplete(DatabaseQueryResult result, DatabasePage newPage);
}
