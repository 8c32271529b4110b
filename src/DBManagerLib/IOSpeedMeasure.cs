/*
 * Measures disk write speed under a folder by repeating, until a time budget runs out, one
 * database insert flushed to disk plus a raw write of 110250 bytes, and counts the rounds
 * finished. DiskSpeedStats turns that count and the elapsed time into a rate and a pass check.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace DBManagerLib
{
	public class IOSpeedMeasure
	{
		public IOSpeedMeasure()
		{

		}

		public DiskSpeedStats MeasureStats(string path, TimeSpan timeToRun)
		{
			// Any existing testdir is deleted first so each run starts empty; if deleting or
			// creating it fails, null is returned instead of stats.
			string testpath = Path.Combine(path, "testdir");
			if(Directory.Exists(testpath))
			{
				try{ Directory.Delete(testpath, true);}catch{Console.WriteLine("Failed to delete test directory."); return null;}
			}
			try{Directory.CreateDirectory(testpath);}
			catch{Console.Write("Unable to create test directory."); return null;}
			int totalops = 0;
			using(DBManager dbman = new DBManager(testpath, new SQLiteDBFileFactory()))
			{
				DateTime now = DateTime.UtcNow;
				Stopwatch sw = new Stopwatch();
				sw.Start();
				while(sw.Elapsed < timeToRun && sw.Elapsed >= TimeSpan.Zero)
				{
					var obj = new PrimitiveObject();
					obj.InitializeTestData();
					dbman.Insert(now, obj);
					dbman.FlushQueue(); //forces a file writing event
					File.WriteAllBytes(Path.Combine(testpath, "test"+totalops+".dat"), new byte[110250]); //write about 110kb
					totalops++;
				}
				sw.Stop();
				dbman.Shutdown();
				var testSpan = sw.Elapsed;

				DiskSpeedStats stats = new DiskSpeedStats();
				stats.TotalOperations = totalops;
				stats.ElapsedOperationTime = testSpan;

				dbman.Dispose();

				return stats;
			}
		}
	}

	public class DiskSpeedStats
	{
		public double TotalOperations = 0;
		public TimeSpan ElapsedOperationTime;
		public double OperationsPerSecond
		{
			get
			{
				var span = ElapsedOperationTime.TotalSeconds;
				if(span == 0) return 0;
				else
				{
					double val = TotalOperations / span;
					return val;
				}
			}
		}

		public bool SpeedTestPassed
		{
			get
			{
				// Passes at two or more rounds per second, e.g. 30 rounds in 10 seconds gives 3;
				// zero elapsed time yields 0 and fails.
				return OperationsPerSecond >= 2;
			}
		}
	}
}
