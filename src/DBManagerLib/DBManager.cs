/*
 * Moves objects from callers into per-day database files and works out where those files live.
 * Insert overloads only enqueue under queueLock. A timer tick or an explicit call runs FlushQueue,
 * which drains the queue in order, reuses or opens each object's day file through the LRU cache,
 * and batches inserts into per-file transactions. Objects whose insert fails go to the offline
 * buffer and are retried at the next flush. Static helpers build and parse the
 * root/yYYYY/mMM.../dDD layout. Dispose runs Shutdown first, so queued objects are written before
 * the cache is cleared.
 */
using System;
using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.Common;
using System.Reflection;
using System.Threading;

using CustomSerializer;
using FileLogLib;

namespace DBManagerLib
{
    public partial class DBManager : IDisposable
    {
        // To clear, sync, or otherwise force a queue check.
        void flushQueueTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on the timer thread every second. For example, 40 queued items are flushed once
            // 15 s have passed since the last flush, while 300 or more are flushed on the next
            // tick and also log a warning.
            TimeSpan elapsed = DateTime.Now - LastFlushTime;

            int currentQueueSize = 0;
            lock (queue)
            {
                currentQueueSize = queue.Count;
            }
            if (currentQueueSize >= DBManager.QUEUED_OBJECT_WARNING_SIZE)
            {
                string message = String.Format("{0} items queued for insertion " +
                        "to database within {1:0.00} seconds.", QUEUED_OBJECT_WARNING_SIZE, elapsed.TotalSeconds);

                FileLog.Warning(LOG_FILE, message);
            }


            if (currentQueueSize >= DBManager.QUEUED_OBJECT_WARNING_SIZE 
                || elapsed.TotalMilliseconds >= (double)DBManager.DEFAULT_FLUSH_TIME_MS)
            {
                try
                {
                    FlushQueue();
                }
                catch (Exception ex)
                {
                    FileLog.Warning(LOG_FILE, "Exception flushing queue: " + ex);
                }
                // Reset even after a failed flush, so the 15 second interval restarts from this
                // attempt.
                LastFlushTime = DateTime.Now;
            }
        }

        public string RootPath
        {
            get { return rootpath; }
            set { rootpath = value; }
        }

        /**********************************
         * Remove all database files....
         * That will cause data loss
         **********************************/

        public void Delete()
        {
            // Flushing first empties the queue, so no later flush writes queued objects into the
            // tree being removed.
            FlushQueue();
            // Drops the cached accessors before their files are deleted.
            dbFileCache.ClearAllItems();

            foreach (DirectoryInfo yeardir in DBDirectoryWalker.GetYearDirectories(rootpath,
                OrderType.ASCENDING))
            {
                if (yeardir.Exists) yeardir.Delete(true);
            }
        }


        /// <summary>
        /// Marks the database closed, flushes anything queued to go into the database
        /// and stops the flush timer.
        /// </summary>
        public void Shutdown()
        {
            // Set before the final flush, so the batch Insert overload rejects new work while the
            // queue drains.
            isClosed = true;
            FlushQueue();

            try
            {
                flushQueueTimer.Stop();
            }
            catch (Exception e)
            {
                FileLog.Error(LOG_FILE, "Error aborting database flushing thread: " + e);
            }
        }

        public DatabaseQueryResult QueryDatabase(SQLiteDatabaseQuery query)
        {
            // Only the root directory is checked here; DatabaseQueryResult receives this manager
            // and the query.
            if (!Directory.Exists(RootPath))
            {
                throw new DatabaseUnavailableException("Unable to access database. Root path did not exist.");
            }

            var dqr = new DatabaseQueryResult(this,query);
            return dqr;
        }

        /// <summary>
        /// Returns the file of the existing database which contains events for the given day,
        /// trying each known file naming scheme in turn.
        /// </summary>
        /// <param name="rootPath"></param>
        /// <param name="time"></param>
        /// <returns>The day database file, or null if none exists.</returns>
        public static FileInfo GetDBFileInfo(String rootPath, DateTime time)
        {
            // Tries the version 3 name before the version 2 name in the same day directory, so the
            // newer file wins if both exist.
            string dbdir = "";
            for (int i = 0; i < fileNameGenerators.Count; ++i)
            {
                var dayDir = GetDayDirectory(time, rootPath);
                var dbfile = fileNameGenerators[i].GetDBNameFor(time);
                dbdir = Path.Combine(dayDir,dbfile);

                if (File.Exists(dbdir))
                {
                    return new FileInfo(dbdir);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the DBFile for a corresponding date's events.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DBFileAccessor GetDBFile(DateTime time)
        {
            // If no scheme's file exists, the loop ends holding the path from the last scheme in
            // the list (version 2), and that path is handed to the factory.
            string dbdir = "";

            for (int i = 0; i < fileNameGenerators.Count; ++i)
            {
                var dayDir = GetDayDirectory(time, this.rootpath);
                var dbfile = fileNameGenerators[i].GetDBNameFor(time);
                dbdir = Path.Combine(dayDir,dbfile);

                if (File.Exists(dbdir))
                {
                    break;
                }
            }

            // The path is the cache key, and the date is truncated to midnight.
            return GetDBFile(dbdir, time.Date);
        }
        
        /// <summary>
        /// Gets the DBFile for a given day database file.
        /// </summary>
        /// <param name="dayFile"></param>
        /// <returns></returns>
        public DBFileAccessor GetDBFile(FileInfo dayFile)
        {
            // Shares the cache with the writer, keyed by full path, so a reader and FlushQueue
            // reuse one accessor for the same file.
            string filename = dayFile.FullName;
            DBFileAccessor accessor = dbFileCache[filename];
            if (accessor == null)
            {
                // The date comes from the directory names, not the file, so the file must sit in a
                // dDD folder under mMM and yYYYY folders.
                DateTime date = DBManager.GetDateFromDayDir(dayFile.Directory);
                accessor = factory.CreateDBFile(filename, date);
                dbFileCache[filename] = accessor;
            }
            return accessor;
        }

        private DBFileAccessor GetDBFile(string path, DateTime date)
        {
            DBFileAccessor accessor = dbFileCache[path];
            if (accessor == null)
            {
                accessor = factory.CreateDBFile(path,date.Date);
                dbFileCache[path] = accessor;
            }
            return accessor;
        }


   
        /// <summary>
        /// Returns the absolute path to a directory which should contain the database file
        /// for a given day.
        /// </summary>
        /// <param name="time">Time of event</param>
        /// <returns></returns>
        public String GetDayDirectory(DateTime time)
        {
            return GetDayDirectory(time, rootpath);
        }

        /// <summary>
        /// Builds root/yYYYY/month/dDD. The month folder may be one found on disk, so the result
        /// can differ from GetMonthDirectoryNameFor when another culture created that folder.
        /// </summary>
        public static string GetDayDirectory(DateTime time, string rootPath)
        {
            string yearDir = GetYearDirectoryNameFor(time);
            string dayDir = GetDayDirectoryNameFor(time);

            string path = Path.Combine(rootPath, yearDir);
            path = GetMonthDirectory(path, time);
            path = Path.Combine(path, dayDir);

            return path;
        }

        public static string GetDayDirectoryNameFor(DateTime time)
        {
            // For example, 5 March 2024 gives the folders y2024, m03Mar and d05. The "MMM" part
            // follows the current culture when the month folder is made (see GetMonthDirectory).
            return "d" + String.Format("{0:dd}", time);
        }

        /// <summary>
        /// The month folder of time under a year folder: the one already there whose name starts
        /// with the month's number, whatever culture named it ("m03Mar" or "m03Mär"), else the
        /// current culture's name.
        /// </summary>
        public static string GetMonthDirectory(string yearPath, DateTime time)
        {
            // If several folders match the "mMM*" pattern, the first one Directory.GetDirectories
            // returns is used.
            string[] existing = Directory.Exists(yearPath) ? Directory.GetDirectories(yearPath, "m" + String.Format("{0:MM}", time) + "*") : new string[0];
            return existing.Length > 0 ? existing[0] : Path.Combine(yearPath, GetMonthDirectoryNameFor(time));
        }
        public static string GetMonthDirectoryNameFor(DateTime time)
        {
            return "m" + String.Format("{0:MM}", time) + String.Format("{0:MMM}", time);
        }
        public static string GetYearDirectoryNameFor(DateTime time)
        {
            return "y" + String.Format("{0:yyyy}", time);
        }

        /// <summary>
        /// Always the first scheme, the one used for new files.
        /// </summary>
        public static string GetDBFileName(DateTime time)
        {
            return fileNameGenerators[0].GetDBNameFor(time);
        }

        /// <summary>
        /// Gets the approximate date of a day directory....
        /// Throws exceptions if the given DirectoryInfo does not represent
        /// a Day Directory.
        /// </summary>
        /// <param name="dayDir"></param>
        /// <returns></returns>
        public static DateTime GetDateFromDayDir(DirectoryInfo dayDir)
        {
            

            // Parses the numbers after each prefix letter: "d05" gives 5, the two digits after "m"
            // in "m03Mar" give 3, and "y2024" gives 2024. Names that don't fit throw from
            // int.Parse or from the DateTime constructor, for example "d31" under an "m02" folder.
            int day = int.Parse(dayDir.Name.Substring(1));
            DirectoryInfo monthDir = dayDir.Parent;
            int month = int.Parse(monthDir.Name.Substring(1, 2));            
            int year = int.Parse(monthDir.Parent.Name.Substring(1));

            DateTime date = new DateTime(year, month, day);
            return date;
        }

        private static string GetFileNameFromDayDir(DirectoryInfo dayDir)
        {
            DateTime date = GetDateFromDayDir(dayDir);
            var fileName = GetDBFileName(date);
            return Path.Combine(dayDir.FullName, fileName);
        }

        /// <summary>
        /// True as soon as the walker yields one day file; an empty tree, a missing path or any
        /// exception during the walk gives false.
        /// </summary>
        public static bool IsDatabaseRootDirectory(String dirpath)
        {
            try
            {
                foreach (FileInfo dayFile in DBDirectoryWalker.GetDirectories(dirpath,
                    OrderType.ASCENDING))
                {
                    return true;
                }
            }
            catch { }
            return false;
        }







        /// <summary>
        /// New failures go to the front, and past 200 entries the oldest is dropped from the back.
        /// FlushQueue requeues from the back, so retries keep their order: failing A then B gives
        /// [B, A], which is requeued as A, B.
        /// </summary>
        private void BufferFailedObject(DBObject failedObject)
        {
            this.offlineBuffer.AddFirst(failedObject);
            if (this.offlineBuffer.Count > DBManager.OFFLINE_BUFFER_SIZE)
            {
                this.offlineBuffer.RemoveLast();
            }
        }

        /// <summary>
        /// Writing uses only the first (version 3) scheme, so FlushQueue never targets a version 2
        /// file, even when one exists for that day.
        /// </summary>
        private string GetNewDBPath(DateTime time)
        {
            string dayDir = this.GetDayDirectory(time);
            var dbfileName = fileNameGenerators[0].GetDBNameFor(time);

            string dbPath = Path.Combine(dayDir, dbfileName);

            return dbPath;
        }

        /// <summary>
        /// Clears the queue of items that are waiting to be inserted into the database.
        /// </summary>
        public void FlushQueue()
        {
            // Holding the monitor on this for the whole flush keeps the timer tick and explicit
            // callers such as Delete and Shutdown from draining the queue at once. The loop waits
            // in 100 ms slices until the lock is free, so the method blocks rather than skipping.
            bool isLocked = false;
            while (!isLocked)
            {
                // wait 100 ms (try and get lock). If we recieve lock, isLocked
                // goes true and we end the loop. Otherwise we loop continuously.
                isLocked = Monitor.TryEnter(this, 100);
            }

            if (isLocked)
            {
                try
                {
                // prepend anything still in the offline buffer
                lock (this.queueLock)
                {
                    // Taking from the back moves the oldest failures first, and they join behind
                    // anything already queued.
                    while (offlineBuffer.Count > 0)
                    {
                        queue.Enqueue(offlineBuffer.Last.Value);
                        offlineBuffer.RemoveLast();
                    }
                }

                // variables related to output
                double totalAccessTime = 0.0;
                double totalGetFile = 0.0;

                //variables related to transaction management
                DBFileAccessor lastFile = null;
                // Counts rows inserted since the current transaction started.
                int transactionRowsLeft = 0;
                DateTime transactionStart = DateTime.Now;
                
                // This is our failure record. We need to retain it so that if exception
                // operations happen, we can clean it up.
                List<DBObject> pendingForInsert = new List<DBObject>();

                // The count is re-read on each pass, so objects queued during the flush are
                // written in the same call.
                while (queue.Count > 0)
                {
                    DBObject db = null;
                    lock (queueLock)
                    {
                        if (queue.Count > 0)
                        {
                            db = queue.Dequeue();
                        }
                    }
                    
                    if (db != null)
                    {
                        // pendingForInsert lists the objects in the current uncommitted
                        // transaction, so a failure can send all of them back to the offline
                        // buffer.
                        pendingForInsert.Add(db);
                        string dbfileName = this.GetNewDBPath(db.Timestamp);

                        
                        DBFileAccessor dbFileAccess = dbFileCache[dbfileName];                        

                        try
                        {
                            // Create a dayDirectory still if
                            // none was found earlier.
                            string dayDir = this.GetDayDirectory(db.Timestamp);
                            // Created on demand for each object's day, so the first object of a
                            // new day also creates its year and month folders.
                            if (!Directory.Exists(dayDir))
                            {
                                Directory.CreateDirectory(dayDir);
                            }

                            DateTime tstart = DateTime.Now;

                            if (dbFileAccess == null)
                            {
                                dbFileAccess = factory.CreateDBFile(dbfileName,db.Timestamp.Date);
                                dbFileCache[dbfileName] = dbFileAccess;
                            }

                            totalGetFile += (DateTime.Now - tstart).TotalSeconds;

                            // now lets write the file to disk.
                            if (lastFile == null)
                            {
                                // The first object opens a transaction; a failure to start it is
                                // only printed, and the insert is still attempted.
                                lastFile = dbFileAccess;
                                try
                                {
                                    lastFile.StartTransaction();
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine(e);
                                }
                            }
                            else if (lastFile != dbFileAccess)
                            {
                                // A change of day file commits the old file's transaction. Those
                                // objects are then stored, so the pending list restarts with only
                                // the current object.
                                lastFile.EndTransaction();
                                pendingForInsert.Clear();
                                pendingForInsert.Add(db);
                                lastFile = dbFileAccess;
                                lastFile.StartTransaction();
                            }

                            tstart = DateTime.Now;
                            int rowID = dbFileAccess.Insert(db, this.queryableFields);
                            // The row id is written back into the caller's DBObject, which is the
                            // same instance returned by Insert(DateTime, Object).
                            db.RowID = (long)rowID;
                            totalAccessTime += (DateTime.Now - tstart).TotalSeconds;
                            
                            transactionRowsLeft++;
                            // Every 1000 rows the transaction is committed and reopened on the
                            // same file, which bounds how many objects a later failure sends back
                            // to the buffer. The printed figures are totals in seconds for this
                            // batch.
                            if (transactionRowsLeft >= DBManager.MAX_UNCOMMITED_TRANSACTIONS)
                            {
                                tstart = DateTime.Now;
                                lastFile.EndTransaction();
                                pendingForInsert.Clear();
                                lastFile.StartTransaction();
                                double totalTimeMS = (DateTime.Now - transactionStart).TotalSeconds;
                                double commitTimeMS = (DateTime.Now - tstart).TotalSeconds;                                
                                Console.WriteLine(String.Format("Insert={3:0.00}, \nTotal={0:0.00}, Commit={1:0.00}, getHandle={2:0.00}",
                                    totalTimeMS, commitTimeMS, totalGetFile, totalAccessTime));
                                Console.WriteLine("Remaining items: " + queue.Count);
                                totalAccessTime = 0.0;
                                totalGetFile = 0.0;
                                transactionRowsLeft = 0;
                                transactionStart = DateTime.Now;
                            }
                        }
                        catch (DatabaseException dbe)
                        {
                            // A DatabaseException or an IOException affects only this object: it
                            // leaves the pending list and goes to the buffer, while the open
                            // transaction carries on.
                            string message = ("Database Error: " + dbe.ToString());
                            FileLog.Error(message);
                            pendingForInsert.Remove(db);
                            BufferFailedObject(db);
                        }
                        catch (IOException ioe)
                        {
                            string message = ("Database Error: " + ioe.ToString());
                            FileLog.Error(message);
                            pendingForInsert.Remove(db);
                            BufferFailedObject(db);
                        }
                        catch (Exception e)
                        {
                            // Any other exception abandons the file. The accessor is dropped from
                            // the cache and disposed, and lastFile is cleared so the next object
                            // starts a new transaction. Every object of the uncommitted
                            // transaction is buffered for retry.
                            string message = ("Database Error: " + e.ToString());
                            FileLog.Error(message);

                            lastFile = null;

                            dbFileCache.Remove(dbfileName);
                            if (dbFileAccess != null)
                            {
                                dbFileAccess.Dispose();
                                dbFileAccess = null;
                            }                            

                            foreach (DBObject failedObject in pendingForInsert)
                            {
                                BufferFailedObject(failedObject);
                            }
                            pendingForInsert.Clear();
                        }
                    }
                }
                try
                {
                    // The final commit of the last open transaction is best-effort; on failure the
                    // uncommitted objects are buffered for the next flush.
                    if (lastFile != null)
                    {
                        lastFile.EndTransaction();
                    }
                }
                catch (Exception e)
                {
                    FileLog.Error("Database Error: " + e.ToString());
                    foreach (DBObject failedObject in pendingForInsert)
                    {
                        BufferFailedObject(failedObject);
                    }
                }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }


        /// <summary>
        /// Queues DBObjects up for insertion into the appropriate database.
        /// </summary>
        /// <param name="wrappers"></param>
        public void Insert(IEnumerable<DBObject> wrappers)
        {
            if (isClosed)
            {
                //don't just silently eat these insertions...
                throw new DatabaseException("Database is closed.", null);
            }

            // Holding the lock for the whole batch keeps its objects contiguous and in order in
            // the queue.
            lock (queueLock)
            {
                var enumerator = wrappers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    queue.Enqueue(item);
                }
            }
        }

        /// <summary>
        /// Queues an DBObject up for insertion into the appropriate database.
        /// </summary>
        /// <param name="wrapper"></param>
        public void Insert(DBObject wrapper)
        {
            lock (queueLock)
            {
                queue.Enqueue(wrapper);
            }
        }

        /// <summary>
        /// Creates an DBObjet Wrapper for the given object and adds it to the insertion queue.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="obj"></param>
        public DBObject Insert(DateTime timestamp, Object obj)
        {
            // Only DateTimeKind.Utc is accepted; Local and Unspecified timestamps throw before
            // anything is queued.
            if (timestamp.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException("DB timestamp was not UTC.");
            }

            DBObject wrapper = new DBObject(timestamp, obj, null, this);

            this.Insert(wrapper);

            // The returned wrapper gets its RowID once FlushQueue inserts it.
            return wrapper;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Shutdown flushes and stops the timer before the cache is cleared, so queued objects
            // are written through accessors that are still cached.
            Shutdown();
            this.dbFileCache.ClearAllItems();
        }

        #endregion

        public DatabaseReindexFixResult ReindexDatabases(SQLiteDatabaseQuery reIndexQuery)
        {
            if (!Directory.Exists(RootPath))
            {
                throw new DatabaseUnavailableException("Unable to access database. Root path did not exist.");
            }

            // The two maintenance entry points differ only in the flags they pass: (true, false)
            // here and (false, true) in FixMissingNotesTables.
            return new DatabaseReindexFixResult(this, reIndexQuery, true, false);
        }

        public DatabaseReindexFixResult FixMissingNotesTables(SQLiteDatabaseQuery reIndexQuery)
        {
            if (!Directory.Exists(RootPath))
            {
                throw new DatabaseUnavailableException("Unable to access database. Root path did not exist.");
            }

            return new DatabaseReindexFixResult(this, reIndexQuery, false, true);
        }

        public void ReindexDBFile(FileInfo dayFile)
        {
            // Goes through the shared cache, so a file already open for writing is reused.
            DBFileAccessor file = GetDBFile(dayFile);
            if (file != null)
            {
                file.RepopulateFtsIndex(this.GetQueryableFieldNamesList());
            }
        }

        /// <summary>
        /// Names have the form TYPE.FIELD in upper case; a field count on class Event gives
        /// "EVENT.COUNT". The list is built on the first call and kept, so it holds the fields
        /// registered up to that point.
        /// </summary>
        private List<string> GetQueryableFieldNamesList()
        {
            if (this._queryableFieldsNameList == null)
            {
                _queryableFieldsNameList = new List<string>();
                foreach (FieldInfo info in queryableFields)
                {
                    string x = info.DeclaringType.Name.ToUpper() + "." + info.Name.ToUpper();
                    _queryableFieldsNameList.Add(x);
                }
            }
            return _queryableFieldsNameList;
        }

    }

    /// <summary>
    /// Thrown by QueryDatabase, ReindexDatabases and FixMissingNotesTables when the root directory
    /// does not exist.
    /// </summary>
    public class DatabaseUnavailableException : Exception
    {
        public DatabaseUnavailableException(String msg)
            : base(msg)
        {

        }

    }
}
