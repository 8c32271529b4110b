/*
 * Runs a query on a background thread over the per-day database files, counting matches one page
 * at a time and registering each page start with a DatabasePageCollection. It raises events as
 * each page and then the whole query finish. PageLock guards the collection and the built-page
 * count, because the worker adds pages while callers fetch them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using FileLogLib;

namespace DBManagerLib {
    public class DatabaseQueryResult {
        public event QueryComplete OnQueryComplete;
        public event QueryPageComplete OnQueryPageComplete;
        public event ErrorOccurred OnErrorOccured;
        public const string EXTENSION = "db";
        public const string DB_NAME = "TurboVuiv2";
        private DBManager manager;
        private SQLiteDatabaseQuery query;
        private int totalRecordsFound;
        private readonly object PageLock;
        private DatabasePageCollection pageCollection;
        private int pagesBuilt;
        private Thread thread;
        private bool cancelQuery;
        private readonly object queryCompleteLock = new object();
        private bool queryComplete;
        private class CreatePageSegment {
            public int currentPage;
            public CreatePageSegment(int currentPage) {
                this.currentPage = currentPage;
            }
        }
        public DatabaseQueryResult(DBManager manager, SQLiteDatabaseQuery query) {
            this.manager = manager;
            this.query = new SQLiteDatabaseQuery(query);
            PageLock = new object();
            pageCollection = new DatabasePageCollection(this.manager, new SQLiteDatabaseQuery(this.query));
            cancelQuery = false;
            queryComplete = false;
            thread = new Thread(ExecuteQuery);
            thread.IsBackground = true;
        }
        /// <summary>
        /// Only an unstarted thread can start; calling this after the worker has finished makes
        /// Thread.Start throw ThreadStateException.
        /// </summary>
        public void Start() {

            if (thread.ThreadState != ThreadState.Running) 
                thread.Start();
        }
        public int RecordsFound {
            get { return totalRecordsFound; }
        }
        /// <summary>
        /// Also true before Start is called, since queryComplete is set only at the end of
        /// ExecuteQuery.
        /// </summary>
        public bool IsRunning() {
            return !queryComplete;
        }
        /// <summary>
        /// Each count takes up to Limit records from the current search start, and a count below
        /// Limit means the file is used up. With a limit of 100 and 250 matches, the counts are
        /// 100, 100 and 50, giving three pages.
        /// </summary>
        private void CreatePagesFromFile(DBFileAccessor dbFile, DateTime dayOfFile) {
            int records = (int)dbFile.Count;
            int page = PageCount;
            while (!cancelQuery) {
                DatabaseOffsetInfo info = dbFile.QueryDatabaseCount(query, manager);
                if (info.RecordsFound == 0) {
                    return;
                }
                totalRecordsFound += info.RecordsFound;
                page += 1;
                AddPageFromInfo(dayOfFile, page, records, info);
                if (info.RecordsFound != query.Limit) {
                    return;
                }
            }
        }
        private void AddPageFromInfo(DateTime dayOfFile, int pageNumber, int totalRecords, DatabaseOffsetInfo info) {
            DatabasePage page = null;
            // Ascending pages begin at the current start, which then moves to the block's highest
            // timestamp. Descending pages begin at the block's lowest timestamp, and the end moves
            // there, or collapses to the start if that lies before it. An unparsable timestamp
            // makes .Value throw InvalidOperationException.
            if (query.Ordering == OrderType.ASCENDING) {
                page = new DatabasePage(dayOfFile, pageNumber, query.StartTime, query.StartTimeAppend, totalRecords);
                query.SetSearchTime(info.MaxTimestampUTC.Value, info.MaxTimestampAppend, query.EndTime, query.EndTimeAppend);
            } else {
                page = new DatabasePage(dayOfFile, pageNumber, info.MinTimestampUTC.Value, info.MinTimestampAppend, totalRecords);
                if (query.StartTime > info.MinTimestampUTC) {
                    query.SetSearchTime(query.StartTime, query.StartTimeAppend, query.StartTime, query.StartTimeAppend);
                } else {
                    query.SetSearchTime(query.StartTime, query.StartTimeAppend, info.MinTimestampUTC.Value, info.MinTimestampAppend);
                }
            }
            AddPage(page);
        }
        public bool IsCanceled {
            get { return cancelQuery; }
        }
        public void CancelQuery() {
            cancelQuery = true;
            // The worker gets 250 ms to notice the flag before Abort is tried. Where Abort is
            // unsupported, the exception is logged.
            if (thread.IsAlive) {
                thread.Join(250);
                if (thread.IsAlive) {
                    try {
                        thread.Abort();
                    } catch (Exception e) {
                        FileLog.Error("DatabaseQueryReseult.CancelQuery(): Aborting DBManager query thread: " + e);
                    }
                }
            }
        }
        private void ExecuteQuery() {
            // Files are walked in the query's order, and missing ones are skipped. A failure in
            // one file goes to OnErrorOccured and the walk continues. After a reset abort, the
            // cancel flag makes CreatePagesFromFile return at once for each remaining file.
            IEnumerable<FileInfo> directories = DBDirectoryWalker.GetDirectories(manager.RootPath, query.StartTime, query.EndTime, query.Ordering);
            foreach (var file in directories) {
                DBFileAccessor db = manager.GetDBFile(file);
                DateTime dayOfFile = DBManager.GetDateFromDayDir(file.Directory);
                if (db.FileExists) {
                    try {
                        CreatePagesFromFile(db, dayOfFile);
                    } catch (ThreadAbortException) {
                        Thread.ResetAbort();
                    } catch (Exception e) {
                        Console.WriteLine("ERROR=" + e);
                        if (OnErrorOccured != null) {
                            OnErrorOccured(this, db, e);
                        }
                    }
                }
            }
            // OnQueryComplete runs before queryComplete is set, so IsRunning still reports true
            // inside its handlers.
            lock (queryCompleteLock) {
                if (OnQueryComplete != null) {
                    OnQueryComplete(this);
                }
                queryComplete = true;
            }
        }
        /// <summary>
        /// The pages built so far. The collection caches only some of them once past 100, so its
        /// highest cached index can lag behind.
        /// </summary>
        public int PageCount {
            get {
                lock (PageLock) {
                    return pagesBuilt;
                }
            }
        }
        private void AddPage(DatabasePage page) {
            lock (PageLock) {
                pageCollection.AddPage(page);
                // pagesBuilt tracks every page, even those the collection refuses, so numbering
                // keeps counting. The event is raised only after the lock is released.
                pagesBuilt = page.PageIndex;
            }
            if (OnQueryPageComplete != null) {
                OnQueryPageComplete(this, page);
            }
        }
        public DatabasePageInfo GetPage(int pageIndex, List<long> primaryKeyList) {
            // The lock is held for the whole fetch, so the worker's AddPage waits and fetches
            // sharing the collection's query run one at a time.
            lock (PageLock) {
                return pageCollection.GetPage(pageIndex, primaryKeyList);
            }
        }
        public DatabasePageInfo GetPage(int pageIndex) {
            lock (PageLock) {
                return pageCollection.GetPage(pageIndex, null);
            }
        }
    }
}
