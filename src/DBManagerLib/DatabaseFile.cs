/*
 * Holds a database file's path and its size, both freely settable.
 */
namespace DBManagerLib {
    public class DatabaseFile {
        public long Size { get; set; }
        public string Path { get; set; }
        public DatabaseFile(string path, long size) {
            Path = path;
            Size = size;
        }
    }
}
