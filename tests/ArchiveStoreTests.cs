/*
 * Tests the archive store end to end in a temporary folder: records are inserted with timestamps,
 * flushed into day files, then read back through paged queries. QueryAll and RunToEnd hold the
 * steps each read needs: subscribe to completion, start the query, wait, then read pages 1 to
 * PageCount. Each test builds its own DBManager and calls Shutdown in a finally block, so it runs
 * even when an assertion fails. The tests cover finding records by time, keyword and note, page
 * numbering across two day files, and day folders made under another culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DBManagerLib;
using Xunit;

namespace SelvoRix.Tests
{
    public class ArchiveStoreTests
    {
        /// <summary>
        /// Pages are numbered from 1, so the loop reads 1..PageCount inclusive, and it only runs
        /// after RunToEnd has waited for the query to finish.
        /// </summary>
        private static List<DBObject> QueryAll(DBManager manager, DateTime start, DateTime end, bool notesOnly, params string[] keywords)
        {
            SQLiteDatabaseQuery query = new SQLiteDatabaseQuery(start, end, false, notesOnly, keywords, new[] { typeof(PrimitiveObject) });
            DatabaseQueryResult result = manager.QueryDatabase(query);
            RunToEnd(result);
            List<DBObject> records = new List<DBObject>();
            for (int page = 1; page <= result.PageCount; page++)
            {
                records.AddRange(result.GetPage(page).Records);
            }
            return records;
        }

        private static void RunToEnd(DatabaseQueryResult result)
        {
            // The handler is attached before Start, so a query that completes at once still sets
            // the event; after 20 seconds without completion the test fails instead of blocking.
            ManualResetEvent done = new ManualResetEvent(false);
            result.OnQueryComplete += r => done.Set();
            result.Start();
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void RecordsAreFlushedToDayFilesAndFoundByTimeKeywordAndNote()
        {
            using (TestFolder folder = new TestFolder())
            {
                DBManager manager = new DBManager(folder.Path, new SQLiteDBFileFactory());
                try
                {
                    manager.AddQueryableField<PrimitiveObject>(o => o.someString);
                    DateTime now = DateTime.UtcNow;
                    manager.Insert(now.AddMinutes(-2), new PrimitiveObject { someString = "alpha radio" });
                    manager.Insert(now.AddMinutes(-1), new PrimitiveObject { someString = "bravo radio" });
                    manager.Insert(now.AddDays(-3), new PrimitiveObject { someString = "old alpha" });
                    // The queries below read the day files, so the queued inserts are flushed
                    // first.
                    manager.FlushQueue();

                    Assert.True(DBManager.IsDatabaseRootDirectory(folder.Path));
                    Assert.True(DBManager.GetDBFileInfo(folder.Path, now).Exists);

                    // From one hour back to one minute ahead, this catches the two records from
                    // the last two minutes but not the one from three days ago.
                    List<DBObject> lastHour = QueryAll(manager, now.AddHours(-1), now.AddMinutes(1), false);
                    Assert.Equal(new[] { "alpha radio", "bravo radio" }, lastHour.Select(r => ((PrimitiveObject)r.Data).someString).OrderBy(s => s));

                    // The window now covers all three records, yet only one contains "bravo",
                    // although two contain "radio".
                    List<DBObject> bravo = QueryAll(manager, now.AddDays(-5), now.AddMinutes(1), false, "bravo");
                    Assert.Equal("bravo radio", ((PrimitiveObject)bravo.Single().Data).someString);

                    DBObject alpha = lastHour.Single(r => ((PrimitiveObject)r.Data).someString == "alpha radio");
                    // After the note is added, the record is inserted again and flushed, so the
                    // notes-only query below should return it alone, with its note read back.
                    alpha.AddNote(new DBNote(DateTime.UtcNow, "called back"), false);
                    manager.Insert(alpha);
                    manager.FlushQueue();

                    DBObject withNote = QueryAll(manager, now.AddHours(-1), now.AddMinutes(1), true).Single();
                    Assert.Equal("alpha radio", ((PrimitiveObject)withNote.Data).someString);
                    Assert.Equal("called back", withNote.GetNotes().Single().Note);
                }
                finally
                {
                    manager.Shutdown();
                }
            }
        }

        [Fact]
        public void PagesPastTheHundredthAreCountedAndNumberedOnIntoTheNextDaysFile()
        {
            using (TestFolder folder = new TestFolder())
            {
                DBManager manager = new DBManager(folder.Path, new SQLiteDBFileFactory());
                try
                {
                    // A fixed noon start keeps the first 210 records, 209 seconds at most apart,
                    // inside one day file.
                    DateTime day = new DateTime(2024, 3, 4, 12, 0, 0, DateTimeKind.Utc);
                    for (int i = 0; i < 214; i++)
                    {
                        // Indices 0..209 go to the first day and 210..213 to the next, giving 210
                        // and 4 records.
                        manager.Insert(i < 210 ? day.AddSeconds(i) : day.AddDays(1).AddSeconds(i), new PrimitiveObject { someString = "row " + i });
                    }
                    manager.FlushQueue();

                    // Two rows a page: 105 pages on the first day, 2 on the next.
                    SQLiteDatabaseQuery query = new SQLiteDatabaseQuery(day.AddHours(-1), day.AddDays(2), false, false, new string[0], new[] { typeof(PrimitiveObject) });
                    query.Limit = 2;
                    DatabaseQueryResult result = manager.QueryDatabase(query);
                    List<int> pages = new List<int>();
                    result.OnQueryPageComplete += (r, page) => pages.Add(page.PageIndex);
                    RunToEnd(result);
                    // The page indices must run 1..107 in order, carrying on past 100 and into the
                    // second day's file without starting again at 1.
                    Assert.Equal(Enumerable.Range(1, 107), pages);
                    Assert.Equal(107, result.PageCount);
                }
                finally
                {
                    manager.Shutdown();
                }
            }
        }

        [Fact]
        public void DayFilesMadeUnderAnotherCultureAreFoundAndWrittenToUnderThisOne()
        {
            // The thread's culture is changed below and restored in the finally block, so later
            // tests run under the culture they started with.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            using (TestFolder folder = new TestFolder())
            {
                DBManager manager = new DBManager(folder.Path, new SQLiteDBFileFactory());
                try
                {
                    DateTime day = new DateTime(2024, 3, 4, 12, 0, 0, DateTimeKind.Utc);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    manager.Insert(day, new PrimitiveObject { someString = "March 4" });
                    manager.FlushQueue();

                    // March is "Mar" in English and "Mär" in German.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    // The file written under en-US must still be found now that month names format
                    // differently.
                    Assert.NotNull(DBManager.GetDBFileInfo(folder.Path, day));
                    manager.Insert(day.AddDays(1), new PrimitiveObject { someString = "March 5" });
                    manager.FlushQueue();
                    // The second day's record must land under the same single folder in the year
                    // folder rather than a second, differently named one.
                    Assert.Single(Directory.GetDirectories(Path.Combine(folder.Path, "y2024")));
                    Assert.Equal(2, DBDirectoryWalker.GetDirectories(folder.Path, OrderType.ASCENDING).Count());
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    manager.Shutdown();
                }
            }
        }
    }
}
