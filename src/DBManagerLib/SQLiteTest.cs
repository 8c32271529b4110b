/*
 * Runs a round-trip check of the database layer. It clears the current day directory under the
 * root path, inserts one PrimitiveObject filled with test data through a SQLite-backed DBManager,
 * flushes the queue, and then queries a two-minute window for that type. The query runs
 * asynchronously: the page-complete and error handlers both set a shared ManualResetEvent, and the
 * calling thread waits on it with a timeout. An error captured by a handler is rethrown on the
 * caller's thread. Otherwise the first result page is compared field by field with freshly
 * generated test data.
 */
using CustomSerializer;
using FileLogLib;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;

namespace DBManagerLib
{
    public class SQLiteTest
    {
        /// <summary>
        /// Created unsignalled; either query handler sets it so that ExecutePrimitiveTest can block
        /// until the query produces a page or fails.
        /// </summary>
        private ManualResetEvent resetEvent;

        public SQLiteTest()
        {
            resetEvent = new ManualResetEvent(false);
        }

        private bool DeleteDatabase(string rootpath, DateTime date)
        {
            try
            {
                // Deletes the whole day directory recursively, so every file in it goes; any
                // exception from the delete propagates to the caller.
                string path = DBManager.GetDayDirectory(date, rootpath);
                DirectoryInfo directory = new DirectoryInfo(path);
                directory.Delete(true);
                return true;
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns true only when at least one record comes back and every field matches. An empty
        /// page yields false, while a timeout, a query error or a mismatch surfaces as an
        /// exception.
        /// </summary>
        public bool ExecutePrimitiveTest(string rootpath, int msTimeout)
        {
            DateTime now = DateTime.Now;
            // The day directory is worked out from local time, while the inserted record and the
            // query window use UTC.
            string path = DBManager.GetDayDirectory(now, rootpath);
            bool exists = Directory.Exists(path);
            if (exists)
            {
                //Delete all files within the directory
                bool deleted = DeleteDatabase(rootpath, now);
                if (!deleted)
                {
                    throw new ArgumentException("Failed to delete previous test database. Previous test database may be in use. Cannot continue test.");
                }
                else if (Directory.Exists(path))
                {
                    throw new ArgumentException("Failed to delete old database file. File exists after calling delete successfully.");
                }
            }

            bool result = false;

            using (DBManager manager = new DBManager(rootpath, new SQLiteDBFileFactory()))
            {
                PrimitiveObject theTest = new PrimitiveObject();
                theTest.InitializeTestData();
                manager.Insert(DateTime.UtcNow, theTest);
                // The queue is flushed before querying so that the record inserted above is
                // written before the query reads it.
                manager.FlushQueue();

                
                // No field names and a single type, so the query is limited to PrimitiveObject
                // records.
                string[] fieldNames = { };
                Type[] typeNames = { theTest.GetType() };

                // The window runs one minute either side of the current UTC time. For example, an
                // insert at 10:00:00 falls inside 09:59:00 to 10:01:00.
                DateTime timeBefore1 = DateTime.UtcNow.AddMinutes(-1);
                DateTime timeAfter1 = DateTime.UtcNow.AddMinutes(1);

                SQLiteDatabaseQuery q = new SQLiteDatabaseQuery(timeBefore1, timeAfter1, false, false, fieldNames, typeNames, OrderType.ASCENDING);
                DatabaseQueryResult r = manager.QueryDatabase(q);
                // The handlers are attached before Start so that no page or error event can fire
                // unobserved.
                r.OnQueryPageComplete += result_OnQueryPageComplete;
                r.OnErrorOccured += result_OnErrorOccured;
                r.OnQueryComplete += done;
                
                // Clears any signal left from an earlier run on this instance before the new query
                // begins.
                resetEvent.Reset();
                r.Start();

                // The first completed page or the first error releases this wait. If msTimeout
                // elapses first, the test fails with an exception.
                bool signaled = resetEvent.WaitOne(msTimeout, false);
                if (!signaled)
                {
                    result = false;
                    throw new ArgumentException("Unable to read from database within " + msTimeout.ToString() + " ms.");
                }
                else
                {
                    // The handler stored this exception on the query's side; it is rethrown here
                    // so that the caller sees it.
                    if ( this.ExceptionOcurringInQuery != null)
                    {
                        throw this.ExceptionOcurringInQuery;
                    }
                    result = CompareInputDataToOutput(r);
                }

            }
            return result;
        }

        /// <summary>
        /// Only page 1 is read. A null page, record or data, or an object of the wrong type,
        /// throws. Each reflected field is matched by name against a new PrimitiveObject's test
        /// data and compared with Equals, so the check relies on InitializeTestData giving the same
        /// values on every call.
        /// </summary>
        private bool CompareInputDataToOutput(DatabaseQueryResult result)
        {
            DatabasePageInfo pageInfo = result.GetPage(1);
            if (pageInfo == null)
            {
                throw new ArgumentNullException("DatabasePageInfo was null.");
            }
            List<DBObject> objs = pageInfo.Records;
            if (objs.Count == 0)
            {
                return false;
            }
            foreach(DBObject thisObj in objs)
            {
                if (thisObj == null)
                {
                    throw new ArgumentNullException("DBObject object was null.");
                }
                object data = thisObj.Data;
                if (data == null)
                {
                    throw new ArgumentNullException("Unable to unmarshall PrimitiveTest, null was returned.");
                }

                if (!(data is PrimitiveObject))
                {
                    throw new ArgumentException("Object other than PrimitiveTest unmarshalled.");
                }

                PrimitiveObject temp = (PrimitiveObject)data;
                List<ReflectNameInfo> tempFieldNames = ReflectionUtil.GetFieldNames(temp, null);
                List<ReflectNameInfo> baseFieldNames = ReflectionUtil.GetFieldNames(new PrimitiveObject().InitializeTestData(), null);

                foreach (ReflectNameInfo info in tempFieldNames)
                {
                    ReflectNameInfo correspondingInfo = null;
                    foreach (ReflectNameInfo baseInfo in baseFieldNames)
                    {
                        if (info.fieldName == baseInfo.fieldName)
                        {
                            correspondingInfo = baseInfo;
                            break;
                        }
                    }

                    bool values = info.value.Equals(correspondingInfo.value);
                    if (values == false)
                    {
                        throw new ArgumentException("Field " + info.fieldName + " did not match. " + info.value + " != " + correspondingInfo.value);
                    }
                }
            }
            return true;
        }

        private void done(DatabaseQueryResult result)
        {

        }

        private Exception ExceptionOcurringInQuery { get; set; }

        /// <summary>
        /// The exception is stored before the event is set, so it is already visible when the
        /// waiting thread resumes.
        /// </summary>
        private void result_OnErrorOccured(DatabaseQueryResult result, DBFileAccessor accessor, Exception e)
        {
            ExceptionOcurringInQuery = e;
            Console.WriteLine(e);
            resetEvent.Set();
        }

        /// <summary>
        /// Any completed page releases the waiting thread, although the comparison afterwards
        /// inspects only page 1.
        /// </summary>
        private void result_OnQueryPageComplete(DatabaseQueryResult result, DatabasePage newPage)
        {
            resetEvent.Set();
        }
    }
}
