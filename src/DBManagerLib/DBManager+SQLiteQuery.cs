/*
 * Sets up the shared state of the DBManager: the day-file naming schemes, the LRU cache of open
 * day files, the insertion queue with its offline buffer, and the timer that drives periodic
 * flushing. The static constructor registers the version 3 scheme ahead of version 2, so lookups
 * try the newer name first and newly written files use it. The instance constructor starts the
 * flush timer, so flushing can begin as soon as an object exists. The remaining members check the
 * storage location: that day files open with SQLite, that the root accepts file and directory
 * creation and deletion, and that SQLite and the disk work at all.
 */
using System;
using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data.Common;
using System.Reflection;
using System.Linq.Expressions;

using CustomSerializer;
using FileLogLib;
using GPSHandler;

namespace DBManagerLib
{
    public partial class DBManager : IDisposable
    {
        public static readonly TurboVuiDBNameGeneraetor Version2NameScheme = new TurboVuiDBNameGeneraetor(2, "db");
        public static readonly TurboVuiDBNameGeneraetor Version3NameScheme = new TurboVuiDBNameGeneraetor(3, "sqlite");

        /// <summary>
        /// Order matters: index 0 is the scheme for newly written files, and lookups walk the list
        /// in order, so an existing version 3 file wins over a version 2 file for the same day.
        /// </summary>
        private static readonly List<IDBFileNameGenerator> fileNameGenerators;

        /// <summary>
        /// Set by Shutdown; the batch Insert overload checks it and refuses new objects once it is
        /// true.
        /// </summary>
        private bool isClosed;
        /// <summary>
        /// Guards queue and offlineBuffer between the inserting callers and FlushQueue.
        /// </summary>
        private readonly object queueLock = new object();
        public const string LOG_FILE = "db.txt";

        /// <summary>
        /// A set, so registering the same field twice has no effect; it is passed to every Insert
        /// on a day file.
        /// </summary>
        private HashSet<FieldInfo> queryableFields = new HashSet<FieldInfo>();
        /// <summary>
        /// Upper-case names built from queryableFields on first use and then reused.
        /// </summary>
        private List<string> _queryableFieldsNameList = null;

        // number of uncommited transactions to have pending before we close
        // the current transaction and start a new one
        private const int MAX_UNCOMMITED_TRANSACTIONS = 1000;

        // If database is unavailable and we get a ton of data in, make sure we don't hold too much of it in memory
        private const int OFFLINE_BUFFER_SIZE = 200;


        /// <summary>
        /// Queue size at which the timer logs a warning and flushes early, without waiting for the
        /// 15 second interval.
        /// </summary>
        private const int QUEUED_OBJECT_WARNING_SIZE = 300;
        private const int DEFAULT_CHECK_QUEUE_MS = 1000;
        private const int DEFAULT_FLUSH_TIME_MS = 15000;

        private DateTime LastFlushTime;
        private SafeTimer flushQueueTimer;

        /// <summary>
        /// Keyed by full day-file path; it holds at most 10 accessors, and evicted ones are closed
        /// by dbFileCache_OnKeyRemoved.
        /// </summary>
        private readonly LRUCache<String, DBFileAccessor> dbFileCache;
        private readonly Queue<DBObject> queue;
        /// <summary>
        /// Holds objects whose insert failed, newest first, capped at OFFLINE_BUFFER_SIZE;
        /// FlushQueue moves them back into the queue.
        /// </summary>
        private readonly LinkedList<DBObject> offlineBuffer;

        private DBFileFactory factory;
        private String rootpath;

        static DBManager()
        {
            // Necessary so that the correct SQLITE version is used...
            // if the program uses a reference to a different SQlite version
            // it will fail horrifically...
            try
            {
                // The library is loaded from the working directory here, before any SQLite type is
                // used; a failure is ignored and surfaces at first use instead.
                string path = Path.Combine(Environment.CurrentDirectory,
                    "System.Data.SQLite.dll");
                Assembly sqliteAssemly = Assembly.LoadFile(path);
            }
            catch (Exception)
            {
                // Let the caller... or the result of first usage exception
                // take care of this...
            }

            fileNameGenerators = new List<IDBFileNameGenerator>();
            fileNameGenerators.Add(Version3NameScheme);
            fileNameGenerators.Add(Version2NameScheme);
        }

        /// <summary>
        /// Creates a manager that stores its database files under the given directory and
        /// starts the timer that periodically flushes queued insertions.
        /// </summary>
        /// <param name="absPathToRoot">Directory to store all of the database files in.</param>
        /// <param name="factory">Factory used to open the day database files.</param>
        /// <exception cref="NullReferenceException">Thrown if factory is null.</exception>
        public DBManager(string absPathToRoot, DBFileFactory factory)
        {
            if (factory == null)
            {
                throw new NullReferenceException("Database File Factory cannot be null.");
            }

            // A null root becomes empty here and then, below, the current working directory.
            if (absPathToRoot == null)
            {
                absPathToRoot = "";
            }

            dbFileCache = new LRUCache<string, DBFileAccessor>(10);
            dbFileCache.OnKeyRemoved += new KeyRemoved<string, DBFileAccessor>(dbFileCache_OnKeyRemoved);
            queue = new Queue<DBObject>(1000000);
            offlineBuffer = new LinkedList<DBObject>();

            this.factory = factory;


            if (String.IsNullOrEmpty(absPathToRoot))
            {
                absPathToRoot = Environment.CurrentDirectory;
            }

            rootpath = absPathToRoot;
            String root = Path.GetPathRoot(rootpath);

            
            // The timer ticks every second; each tick decides whether to flush (see
            // flushQueueTimer_Elapsed).
            flushQueueTimer = new SafeTimer(DEFAULT_CHECK_QUEUE_MS);
            flushQueueTimer.Elapsed += new System.Timers.ElapsedEventHandler(flushQueueTimer_Elapsed);
            LastFlushTime = DateTime.Now;

            
            flushQueueTimer.Start();

            isClosed = false;
        }

        /// <summary>
        /// Registers a field whose value is indexed for queries, from a lambda such as x =&gt;
        /// x.Name. A value-type field is boxed to Object, so its body arrives wrapped in a Convert
        /// node, which is unwrapped first. Only fields work: a property member fails the cast to
        /// FieldInfo, and any other body shape throws.
        /// </summary>
        public void AddQueryableField<T>(Expression<Func<T, Object>> action) where T : class
        {
            if (action.Body.NodeType == ExpressionType.Convert)
            {
                UnaryExpression unaryExpresson = (UnaryExpression)action.Body;
                MemberExpression mem = (MemberExpression)unaryExpresson.Operand;
                FieldInfo fieldInfo = (FieldInfo)mem.Member;

                queryableFields.Add(fieldInfo);
            }
            else if (action.Body.NodeType == ExpressionType.MemberAccess)
            {
                MemberExpression mem = (MemberExpression)action.Body;
                FieldInfo fieldInfo = (FieldInfo)mem.Member;

                queryableFields.Add(fieldInfo);
            }
            else
            {
                throw new Exception("Other expressions not Supported");
            }
        }

        /// <summary>
        /// Closing here ties each accessor's lifetime to its cache slot, so the cache never keeps
        /// more than 10 files open.
        /// </summary>
        private void dbFileCache_OnKeyRemoved(String entry, DBFileAccessor value)
        {
            value.Close();
        }



        /// <summary>
        /// Opens day files in ascending order with a plain SQLite connection until one succeeds.
        /// Count rises only on failures, so the loop stops at the first success or after the
        /// eleventh failure. The exception is thrown only when at least one file failed and none
        /// opened, and it lists every path tried. A root with no day files passes silently.
        /// </summary>
        public void TestDatabaseCanRead()
        {
            int count = 0;
            bool anySuccess = false;

            List<String> filesTested = new List<String>();
            foreach (FileInfo dayFile in DBDirectoryWalker.GetDirectories(rootpath, OrderType.ASCENDING))
            {
                string fullname = "<null>";
                try
                {
                    fullname = dayFile.FullName;
                    filesTested.Add(fullname);
                    // Truthfully using connection doesn't do anything to verify that we can actually read the
                    // database...

                    // it just tests that something CAN open it though...
                    using (var dbConnection = new SQLiteConnection("Data Source=" + fullname + "; version=3;"))
                    {
                        dbConnection.Open();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    anySuccess = true;
                    break;
                }
                catch (Exception)
                {
                    FileLog.Error(DBManager.LOG_FILE, "DBManager.TestDatabaseCanRead: Can't open filestream for " + fullname);
                }

                ++count;

                if (count > 10) break;
            }

            if (count != 0 && !anySuccess)
            {
                string filestring = "";
                foreach (string s in filesTested)
                {
                    filestring += "\n\t" + s;
                }
                throw new DatabaseException("Unable to open a read-only stream to any of first 10 database files found under '" + rootpath + "'" + filestring);
            }
        }


        /// <summary>
        /// Creates and deletes a test file, then a test directory, under RootPath. Any failure in a
        /// step, including that step's own existence check, is replaced by a DatabaseException
        /// naming the step.
        /// </summary>
        public void TestDatabaseLocationValidity()
        {
            string testfile = Path.Combine(this.RootPath, "testfile.txt");
            string testdir = Path.Combine(this.RootPath, "testdir");

            try
            {
                var file = File.Create(testfile);
                if (file != null) file.Close();

                if (!File.Exists(testfile))
                {
                    throw new Exception("File did not exist after creation.");
                }
            }
            catch
            {
                throw new DatabaseException("Unable to create file.");
            }

            try
            {
                File.Delete(testfile);
                if (File.Exists(testfile))
                {
                    throw new DatabaseException("Unable to delete file.");
                }
            }
            catch
            {
                throw new DatabaseException("Unable to delete file.");
            }

            try
            {
                Directory.CreateDirectory(testdir);
                if (!Directory.Exists(testdir))
                {
                    throw new DatabaseException("Direction didn't exist after creation.");
                }
            }
            catch
            {
                throw new DatabaseException("Unable to create directory.");
            }


            try
            {
                Directory.Delete(testdir, true);
                if (Directory.Exists(testdir))
                {
                    throw new DatabaseException("Directory existed after deletion.");
                }
            }
            catch (Exception)
            {
                throw new DatabaseException("Unable to delete directory.");
            }
        }

        public static void TestSQLite()
        {
            TestSQLite(5000);
        }

        /// <summary>
        /// Runs SQLiteTest's primitive test under the user's application data folder, waiting up to
        /// msTimeout; the parameterless overload uses 5000 ms. A false result becomes a
        /// DatabaseException.
        /// </summary>
        public static void TestSQLite(int msTimeout)
        {
            DateTime start = DateTime.Now;
            SQLiteTest test = new SQLiteTest();

            bool success = test.ExecutePrimitiveTest(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),msTimeout);
                
                if (!success)
                {
                    throw new DatabaseException("SQLite test failed.");
                }
        }

        /// <summary>
        /// Runs IOSpeedMeasure against path for timeToRunTest and returns its stats unchanged.
        /// </summary>
        public static DiskSpeedStats MeasureDiskSpeed(String path, TimeSpan timeToRunTest)
        {
            var iomeasure = new IOSpeedMeasure();
            DiskSpeedStats result = iomeasure.MeasureStats(path, timeToRunTest);
            return result;
        }
    }
}
