/*
 * Keeps a sparse, ascending list of page start points and rebuilds any page's records on demand.
 * For an uncached index, GetPage starts from the nearest cached page below it and steps forward
 * through day files with record counts to find that page's start. It then reads up to the query
 * limit from that day's file. All of this moves the search window on the collection's own
 * SQLiteDatabaseQuery.
 */
using System;
using System.Collections.Generic;
using FileLogLib;

namespace DBManagerLib {
    public class DatabasePageCollection {
        private SQLiteDatabaseQuery query;
        private DBManager manager;
        private List<DatabasePage> pages;
        /// <summary>
        /// Builds its own SQLiteDatabaseQuery from the one passed in, because GetPage and
        /// SearchForPageFrom rewrite its start, end and limit.
        /// </summary>
        public DatabasePageCollection(DBManager manager, SQLiteDatabaseQuery query) {
            this.query = new SQLiteDatabaseQuery(query);
            this.manager = manager;
            pages = new List<DatabasePage>();
        }
        public DatabasePageInfo GetPage(int pageIndex, List<long> primaryKeyList) {
            List<DBObject> records = new List<DBObject>();
            // Returns an empty result dated DateTime.MinValue when nothing is cached or the index
            // lies below the first cached page.
            if (pages.Count <= 0 || pages[0].PageIndex > pageIndex) {
                return new DatabasePageInfo(DateTime.MinValue, new List<DBObject>());
            }
            DatabasePage nearestCachedPage = GetNearestCachedPage(pageIndex);
            DatabasePage previousPage = nearestCachedPage;
            nearestCachedPage = SearchForPageFrom(nearestCachedPage, pageIndex);
            if (nearestCachedPage == null) {
                nearestCachedPage = SearchForPageFrom(previousPage, pageIndex);
            }
            if (nearestCachedPage == null) {
                return new DatabasePageInfo(DateTime.MinValue, new List<DBObject>());
            }
            DateTime dayOfPage = nearestCachedPage.FileTime.Date;
            DBFileAccessor db = manager.GetDBFile(nearestCachedPage.FileTime);
            var originalEndTime = query.EndTime;
            var originalEndTimeAppend = query.EndTimeAppend;
            query.SetSearchTime(nearestCachedPage.DateStart, nearestCachedPage.DateStartAppend, query.EndTime, query.EndTimeAppend);
            // Each pass reads a batch and moves the window to the last record seen, with a fixed
            // append. Ascending raises the start to that timestamp and descending lowers the end
            // to it. An empty batch ends the loop.
            while (records.Count < query.Limit) {
                var debugQuery = query.CreateQueueryString(primaryKeyList, db.CheckNotesTableExists());
                List<DBObject> found = null;
                try {
                    found = db.QueryDatabase(query, manager, primaryKeyList);
                } catch(Exception e) {
                    Console.WriteLine("DatabasePageCollection.GetPage(): Error querying database. " + e);
                    FileLog.Error("DatabasePageCollection.GetPage(): Error querying database. " + e);
                    query.SetSearchTime(query.StartTime, query.StartTimeAppend, originalEndTime, originalEndTimeAppend);
                    return new DatabasePageInfo(DateTime.MinValue, new List<DBObject>());
                }
                if (found.Count == 0) {
                    break;
                } else {
                    records.AddRange(found);
                    DateTime lastSeenTimestamp = DateTime.SpecifyKind(records[records.Count - 1].Timestamp, DateTimeKind.Utc);
                    if (query.Ordering == OrderType.ASCENDING) {
                        query.SetSearchTime(lastSeenTimestamp, "99999999", query.EndTime, query.EndTimeAppend);
                    } else {
                        query.SetSearchTime(query.StartTime, query.StartTimeAppend, lastSeenTimestamp, "00000000");
                    }
                }
            }
            query.SetSearchTime(query.StartTime, query.StartTimeAppend, originalEndTime, originalEndTimeAppend);
            // Batches can overshoot the limit: with a limit of 50 and two batches of 30, the 60
            // records are trimmed back to 50.
            if (records.Count > query.Limit) {
                records.RemoveRange((int)query.Limit, records.Count - (int)query.Limit);
            }
            return new DatabasePageInfo(dayOfPage, records);
        }
        /*
         * @return the actual latest page found. the page we are searching for
         *    is not yet in the filesystem
         */
        private DatabasePage SearchForPageFrom(DatabasePage targetPage, int targetPageIndex) {
            // Walks forward from a cached page, counting up to Limit records at a time in each day
            // file. It returns the page reached once its index hits targetPageIndex or the day
            // passes the query end, so the result may stop short of the target.
            DatabasePage currentPage = targetPage;
            int searchingForRecords = 0;
            DateTime directoryDate = currentPage.FileTime;
            DateTime start = DateTime.SpecifyKind(currentPage.DateStart, DateTimeKind.Utc);
            query.SetSearchTime(start, "00000000", query.EndTime, query.EndTimeAppend);
            // Limit is used as the remaining count for each call and is set back to this value in
            // both branches, so it is unchanged when the loop exits.
            long tempNumberRecords = query.Limit;
            while (directoryDate < query.EndTime && currentPage.PageIndex < targetPageIndex) {
                DBFileAccessor db = manager.GetDBFile(directoryDate);
                query.Limit = tempNumberRecords - searchingForRecords;
                DatabaseOffsetInfo info = null;
                try {
                    info = db.QueryDatabaseCount(query, manager);
                } catch (Exception) {
                    // A failed count is treated as zero records, which takes the next-day branch.
                    info = new DatabaseOffsetInfo(0, "", "");
                }
                searchingForRecords += info.RecordsFound;
                query.Limit -= info.RecordsFound;
                // A full count means the page ends inside this day, so the next page stays on the
                // same day. A short count means the day ran out, so the walk moves to the
                // following day.
                if (searchingForRecords == tempNumberRecords) {
                    currentPage = new DatabasePage(directoryDate, currentPage.PageIndex + 1, query.StartTime, query.StartTimeAppend, (int)db.Count);
                    searchingForRecords = 0;
                    query.Limit = tempNumberRecords;
                    query.SetSearchTime(currentPage.DateStart, "00000000", query.EndTime, query.EndTimeAppend);
                } else {
                    currentPage = new DatabasePage(directoryDate, currentPage.PageIndex + 1, query.StartTime, query.StartTimeAppend, (int)db.Count);
                    directoryDate = directoryDate.AddDays(1);
                    searchingForRecords = 0;
                    query.Limit = tempNumberRecords;
                }
            }
            return currentPage;
        }
        /// <summary>
        /// Relies on the ascending index order that AddPage keeps. Returns the last page whose
        /// index is at most pageIndex, or null when the first page is already past it.
        /// </summary>
        private DatabasePage GetNearestCachedPage(int pageIndex) {
            DatabasePage lastPage = null;
            foreach (DatabasePage page in pages) {
                if (page.PageIndex > pageIndex) {
                    return lastPage;
                } else {
                    lastPage = page;
                }
            }
            return lastPage;
        }
        /// <summary>
        /// The stride grows tenfold each time the last index exceeds the next power of ten from 100
        /// up. A last index of 99 or 100 gives 1, 150 gives 10, and 1500 gives 100.
        /// </summary>
        private int GetPagesToSkip() {
            int max = GetLastIndex();
            int toSkip = 1;
            int next = 100;
            while (next < max) {
                toSkip *= 10;
                next *= 10;
            }
            return toSkip;
        }
        /*
         * @return the highest page index we currently have
         */
        private int GetLastIndex() {
            // With nothing cached this is 0, so with stride 1 the first page accepted must have
            // index 1.
            if (pages.Count > 0) {
                return pages[pages.Count - 1].PageIndex;
            } else {
                return 0;
            }
        }
        /*
         * Mainly for internal use, this method uses our sequential list of
         * pages to detect the next page. 
         * 
         * example:
         *    [0-99] exist, call ShouldAddPage(100) -> true
         *    [0-79] exist, call ShouldAddPage(80) -> true
         *    [0-99] exist, call ShouldAddPage(3424) -> false 
         */
        private bool ShouldAddPage(DatabasePage page) {
            int pagesToSkip = GetPagesToSkip();
            int lastIndex = GetLastIndex();
            // Accepts only the exact next stride position: with last index 150 and stride 10, only
            // 160 is added, while 155 and 170 are refused.
            if (page.PageIndex == lastIndex + pagesToSkip) {
                return true;
            }
            return false;
        }
        public int Count {
            // Reports the highest cached index, not how many pages are cached.
            get { return GetLastIndex(); }
        }
        public bool AddPage(DatabasePage page) {
            if (ShouldAddPage(page)) {
                pages.Add(page);
                return true;
            }
            return false;
        }
    }
}
