/*
 * Callback signature receiving the DatabaseReindexFixResult when a reindex fix completes.
 */
namespace DBManagerLib
{
  public delegate void ReindexFixComplete(DatabaseReindexFixResult result);
}
