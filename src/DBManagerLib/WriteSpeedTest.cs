/*
 * Measures insert throughput by putting factory-made objects into a DBManager from a background
 * thread until Stop is called or the run time passes. Start sets the active flag and launches the
 * thread. Stop clears the flag and blocks until the thread finishes its current insert and logs
 * its totals. Each 1000 inserts, the queue is flushed and a line is logged for that batch.
 */
using System;
using System.Threading;
using FileLogLib;

namespace DBManagerLib
{
	public class WriteSpeedTest
	{
		public interface WriteSpeedFactory
		{
			Object GetItem();
		}
		
		string logpath;
		DBManager dbmanager;
		bool active;
		DateTime startTest;
		TimeSpan testRunTime;
    Thread thread;
    WriteSpeedFactory factory;
		
		public WriteSpeedTest(string logpath, string dbPath, TimeSpan timeToRun, WriteSpeedFactory factory)
		{
      this.factory = factory;
		  this.testRunTime = timeToRun;
			this.logpath = logpath;
			dbmanager = new DBManager(dbPath, new SQLiteDBFileFactory());
			
		  active = false;
		}
		
		public void Start()
		{
			thread = new Thread(RunWriteTest);
			thread.Name = "Database Write Test";
			thread.IsBackground = true;
			active = true;
			thread.Start();
		}
		
		public void Stop()
		{
			active = false;
			thread.Join();
		}
		
		void RunWriteTest()
		{
			int counter = 0;
			int run = 0;
			startTest = DateTime.Now;
		  DateTime start = startTest;
			// The loop also ends if the clock moves back before startTest, since elapsed time
			// would then be negative.
			while(active && testRunTime > (DateTime.Now - startTest) && (DateTime.Now - startTest) >= TimeSpan.Zero)
			{
				Object obj = factory.GetItem();
				dbmanager.Insert(DateTime.Now, obj);
				
				counter++;
				run++;
				if(counter >= 1000)
				{
					// Each batch's seconds include the flush, so they measure queued inserts plus
					// writing them out.
					dbmanager.FlushQueue();
					double secs = (DateTime.Now - start).TotalSeconds;
					
					// Logs one CSV line: total inserts so far, then seconds taken by this batch of
					// 1000.
					FileLog.Debug(String.Format("{0},{1}", run, secs));
					counter = 0;
					start = DateTime.Now;
				}
			}
			FileLog.Debug("Ran " + run + " tests in " + (DateTime.Now - startTest).TotalSeconds + " secs.");
			FileLog.FlushAllFiles();
		}
	}
}
