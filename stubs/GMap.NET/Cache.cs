// Stand-in for GMap.NET's tile cache (GMaps, PureImageCache, MemoryCache and the SQLite cache file): written from
// the calls in this tree. The cache file has the tables that 010 GMapQuery reads; nothing downloads tiles.
using System;
using System.Data.SQLite;
using System.IO;
using GMap.NET.CacheProviders;

namespace GMap.NET
{
    /// <summary>
    /// A store of map tiles.
    /// </summary>
    public interface PureImageCache
    {
        /// <summary>
        /// Deletes the tiles cached before date, of one map type (a provider DbId) or of all when type is null.
        /// Returns the number of tiles deleted.
        /// </summary>
        int DeleteOlderThan(DateTime date, int? type);
    }

    /// <summary>
    /// Tiles held in memory. No tiles are fetched here, so it never holds any.
    /// </summary>
    public class MemoryCache
    {
        public void Clear()
        {
        }
    }

    /// <summary>
    /// The shared cache manager: access mode, memory cache and the cache files.
    /// </summary>
    public class GMaps : Singleton<GMaps>
    {
        public GMaps()
        {
            Mode = AccessMode.ServerAndCache;
            UseRouteCache = true;
            MemoryCache = new MemoryCache();
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GMap.NET");
            PrimaryCache = new SQLitePureImageCache(Path.Combine(Path.Combine(Path.Combine(folder, "TileDBv5"), "en"), "Data.gmdb"));
        }

        public AccessMode Mode { get; set; }

        public bool UseRouteCache { get; set; }

        public MemoryCache MemoryCache { get; private set; }

        /// <summary>
        /// The local tile-cache file; null turns caching off.
        /// </summary>
        public PureImageCache PrimaryCache { get; set; }

        /// <summary>
        /// A second (server) cache; none by default.
        /// </summary>
        public PureImageCache SecondaryCache { get; set; }

        /// <summary>
        /// Copies the tiles of another cache file into the primary cache. False when the file is not a tile cache,
        /// or there is no SQLite primary cache.
        /// </summary>
        public bool ImportFromGMDB(string file)
        {
            SQLitePureImageCache cache = PrimaryCache as SQLitePureImageCache;
            return cache != null && cache.Import(file);
        }

        /// <summary>
        /// Stops tile caching in progress. Tiles are never queued here, so there is nothing to stop.
        /// </summary>
        public void CancelTileCaching()
        {
        }
    }
}

namespace GMap.NET.CacheProviders
{
    /// <summary>
    /// A tile cache in one SQLite file: table Tiles (id, X, Y, Zoom, Type, CacheTime) and TilesData (id, Tile).
    /// The file is made when first used.
    /// </summary>
    public class SQLitePureImageCache : PureImageCache
    {
        private readonly string file;

        public SQLitePureImageCache(string file)
        {
            this.file = file;
        }

        private SQLiteConnection Open()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source=\"{0}\"", file));
            conn.Open();
            Execute(conn, "CREATE TABLE IF NOT EXISTS Tiles (id INTEGER NOT NULL PRIMARY KEY, X INTEGER NOT NULL, Y INTEGER NOT NULL, Zoom INTEGER NOT NULL, Type INTEGER NOT NULL, CacheTime DATETIME);"
                + "CREATE INDEX IF NOT EXISTS IndexOfTiles ON Tiles (X, Y, Zoom, Type);"
                + "CREATE TABLE IF NOT EXISTS TilesData (id INTEGER NOT NULL PRIMARY KEY REFERENCES Tiles(id) ON DELETE CASCADE, Tile BLOB NULL);");
            return conn;
        }

        private static int Execute(SQLiteConnection conn, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand comm = conn.CreateCommand())
            {
                comm.CommandText = sql;
                comm.Parameters.AddRange(parameters);
                return comm.ExecuteNonQuery();
            }
        }

        public int DeleteOlderThan(DateTime date, int? type)
        {
            string filter = "CacheTime < @date" + (type.HasValue ? " AND Type = @type" : "");
            try
            {
                using (SQLiteConnection conn = Open())
                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    Execute(conn, "DELETE FROM TilesData WHERE id IN (SELECT id FROM Tiles WHERE " + filter + ");",
                        new SQLiteParameter("@date", date), new SQLiteParameter("@type", type ?? 0));
                    int deleted = Execute(conn, "DELETE FROM Tiles WHERE " + filter + ";",
                        new SQLiteParameter("@date", date), new SQLiteParameter("@type", type ?? 0));
                    tr.Commit();
                    return deleted;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("GMap.NET cache: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Adds the tiles of another cache file that this one lacks. False when that file is not a tile cache.
        /// </summary>
        internal bool Import(string sourceFile)
        {
            if (!File.Exists(sourceFile))
            {
                return false;
            }
            try
            {
                using (SQLiteConnection conn = Open())
                {
                    Execute(conn, "ATTACH DATABASE @file AS src;", new SQLiteParameter("@file", sourceFile));
                    using (SQLiteCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = "SELECT count(*) FROM src.sqlite_master WHERE type = 'table' AND name IN ('Tiles', 'TilesData');";
                        if (Convert.ToInt32(comm.ExecuteScalar()) != 2)
                        {
                            return false;
                        }
                    }
                    using (SQLiteTransaction tr = conn.BeginTransaction())
                    {
                        const string same = "m.X = s.X AND m.Y = s.Y AND m.Zoom = s.Zoom AND m.Type = s.Type";
                        Execute(conn, "INSERT INTO main.Tiles (X, Y, Zoom, Type, CacheTime) SELECT s.X, s.Y, s.Zoom, s.Type, s.CacheTime FROM src.Tiles s"
                            + " WHERE NOT EXISTS (SELECT 1 FROM main.Tiles m WHERE " + same + ");");
                        Execute(conn, "INSERT INTO main.TilesData (id, Tile) SELECT m.id, d.Tile FROM src.Tiles s JOIN src.TilesData d ON d.id = s.id"
                            + " JOIN main.Tiles m ON " + same + " WHERE NOT EXISTS (SELECT 1 FROM main.TilesData x WHERE x.id = m.id);");
                        tr.Commit();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("GMap.NET cache import: " + e.Message);
                return false;
            }
        }
    }
}
