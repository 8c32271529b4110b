/*
 * For each day file in the query's start-to-end range, a background thread first repairs the notes
 * table if asked and then reindexes if asked. A per-file event follows each file that finishes,
 * and an error event follows each file that throws. Callers construct the object with the two
 * flags and call Start, then may poll IsRunning or call CancelReindex. The end of the run is
 * signalled by the completion event and by a flag set under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FileLogLib;

namespace DBManagerLib {
    /// <summary>
    /// Runs a notes-table repair, a reindex, or both, over every day file in the query range on a
    /// background thread.
    /// </summary>
    public class DatabaseReindexFixResult {
        public event ReindexFixComplete OnReindexFixComplete;
        public event ReindexOneFileComplete OnOneFileComplete;
        public event ReindexFixErrorOccurred OnReindexFixErrorOccurred;
        private DBManager manager;
        private SQLiteDatabaseQuery query;
        private Thread thread;
        private bool cancelReindexFix;
        private readonly object reindexCompleteLock = new object();
        private bool reindexFixComplete;
        private bool _doReindex;
        private bool _doNotesTableFix;
        private bool _countComplete;
        private int _count;
        public DatabaseReindexFixResult(DBManager manager, SQLiteDatabaseQuery query, bool doReindex, bool doNotesTableFix) {
            _doReindex = doReindex;
            _doNotesTableFix = doNotesTableFix;
            this.manager = manager;
            // The query is copied, so the caller's later changes to its times do not change which
            // files are walked.
            this.query = new SQLiteDatabaseQuery(query);
            thread = new Thread(ExecuteReindexFix);
            // Marked as background, so an unfinished run does not keep the process alive.
            thread.IsBackground = true;
        }
        public int Count {
            get {
                // Enumerates the day files in range to count them.
                if (!_countComplete) {
                    IEnumerable<FileInfo> directories = DBDirectoryWalker.GetDirectories(manager.RootPath, query.StartTime, query.EndTime, query.Ordering);
                    _count = directories.Count();
                }
                return _count;
            }
        }
        public void Start() {
            if (thread.ThreadState != ThreadState.Running) {
                thread.Start();
            }
        }
        public bool IsRunning() {
            // This is true from construction until the completion event has been raised, including
            // before Start is called.
            return !reindexFixComplete;
        }
        public void CancelReindex() {
            // The flag is set first so the loop can skip the remaining files on its own, and the
            // thread gets 250 ms before it is aborted.
            cancelReindexFix = true;
            if (thread.IsAlive) {
                thread.Join(250);
                if (thread.IsAlive) {
                    try {
                        thread.Abort();
                    } catch (Exception e) {
                        FileLog.Error("DatabaseReindexReseult.CancelReindex(): Aborting DBManager query thread: " + e);
                    }
                }
            }
        }
        private void ExecuteReindexFix() {
            IEnumerable<FileInfo> directories = DBDirectoryWalker.GetDirectories(manager.RootPath, query.StartTime, query.EndTime, query.Ordering);
            foreach (var file in directories) {
                // After cancel, the remaining files are skipped, but the completion event still
                // fires.
                if (!cancelReindexFix) {
                    try {
                        // The notes-table repair runs before the reindex for each file.
                        if (_doNotesTableFix) {
                            DBFileAccessor newDB = manager.GetDBFile(file);
                            // A null accessor only skips the notes repair, and the reindex below
                            // still runs for that file.
                            if (newDB != null) {
                                newDB.FixNotesTable();
                            }
                        }
                        if (_doReindex) {
                            manager.ReindexDBFile(file);
                        }
                        // This fires only when every requested step for the file finished without
                        // throwing.
                        if (OnOneFileComplete != null) {
                            OnOneFileComplete(file);
                        }
                    } catch (ThreadAbortException) {
                        // ResetAbort cancels the abort raised by CancelReindex, so the loop
                        // resumes, and with the flag set it skips the remaining files and still
                        // reaches completion.
                        Thread.ResetAbort();
                    } catch (Exception e) {
                        // Other exceptions are reported for that file only, and the walk continues
                        // with the next one.
                        Console.WriteLine("ERROR=" + e);
                        if (OnReindexFixErrorOccurred != null) {
                            OnReindexFixErrorOccurred(this, file, e);
                        }
                    }
                }
            }
            // Handlers run before the flag is set, so IsRunning still reports true while they
            // execute.
            lock (reindexCompleteLock) {
                if (OnReindexFixComplete != null) {
                    OnReindexFixComplete(this);
                }
                reindexFixComplete = true;
            }
        }
    }
}
