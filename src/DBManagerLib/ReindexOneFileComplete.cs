/*
 * Callback signature receiving the FileInfo of one file whose reindexing has completed.
 */
using System.IO;
namespace DBManagerLib
{
  public delegate void ReindexOneFileComplete(FileInfo fileInfo);
}
