/*
 * Callback signature reporting a reindex fix result, the FileInfo involved, and the exception.
 */
using System;
using System.IO;

namespace DBManagerLib
{
  public delegate void ReindexFixErrorOccurred(DatabaseReindexFixResult result, FileInfo fileInfo, Exception e);
}
