/*
 * Lazily walks a root folder laid out as year, month and day directories and yields the database
 * file for each existing day in a date range, ascending or descending. GetDirectories feeds
 * GetYears, which keeps year directories whose numeric suffix falls between the start and end
 * years and hands each to GetMonths. GetMonths takes the months in range from GetMonthDirectories
 * and passes each to GetDays. Directory and file names come from DBManager, so this code only
 * decides which dates to probe and in what order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FileLogLib;
namespace DBManagerLib
{
	public static class DBDirectoryWalker
	{
		private class MonthData
		{
			public string Path {get; private set;}
			public int MonthIndex {get; private set;}

			public MonthData(string name, int monthIndex)
			{
				Path = name;
				MonthIndex = monthIndex;
			}
		}

		/// <summary>
		/// Being an iterator, nothing touches the disk until enumeration begins; a null root yields
		/// nothing, and both bounds are inclusive to the day.
		/// </summary>
		public static IEnumerable<FileInfo> GetDirectories(string root, DateTime start, DateTime end, OrderType order)
		{
			if(root != null)
			{
				foreach(FileInfo year in GetYears(root, start, end, order))
				{
					yield return year;
				}
			}

			yield break;
		}

		public static IEnumerable<FileInfo> GetDirectories(string root, OrderType orderType)
		{
			return GetDirectories(root, DateTime.MinValue, DateTime.MaxValue, orderType);
		}

		/// <summary>
		/// Any failure to list y* directories is swallowed and leaves an empty list; the search and
		/// its timing warning run only on first enumeration.
		/// </summary>
		public static IEnumerable<DirectoryInfo> GetYearDirectories(string root, OrderType order)
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			string[] permYearDirs = new string[0];
			try
			{
				permYearDirs = Directory.GetDirectories(root, "y*", SearchOption.TopDirectoryOnly);
			}
			catch
			{
			}
			sw.Stop();
			if(sw.ElapsedMilliseconds > 1000)
			{
				FileLog.Warning("Took over 1 second to locate year directories for database.");
			}
			// Sorting is numeric, so y2009 precedes y2010; names without a trailing number compare
			// as -1, sort first, then are dropped below.
			Array.Sort(permYearDirs, new Comparison<string>(compareYears)); //put in ascending order
			if(order == OrderType.DESCENDING)
			{
				//put in descending order
				permYearDirs = permYearDirs.Reverse().ToArray();
			}

			foreach(string year2 in permYearDirs)
			{
				var di = new DirectoryInfo(year2);
				int yearValue = GetNumberFromString(di.Name);
				if(yearValue > 0 && di.Exists)
				{
					yield return di;
				}
			}
		}

		/// <summary>
		/// Reads the trailing digits, e.g. y2015 collects 5,1,0,2 backwards and reverses to 2015; y
		/// or y20a give -1 because the scan stops at the first non-digit.
		/// </summary>
		private static int GetNumberFromString(string name)
		{
			string num = "";
			for(int i=name.Length - 1; i>-1; i--)
			{
				if(Char.IsDigit(name[i]))
				{
					num += name[i].ToString();
				}
				else
				{
					break;
				}
			}

			if(!String.IsNullOrEmpty(num))
			{
				//reverse the string
				char[] cs = num.ToCharArray();
				Array.Reverse(cs);
				num = new string(cs);
				//parse the number and return
				return Int32.Parse(num);
			}
			return -1;
		}

		private static int compareYears(string year1, string year2)
		{
			int y1 = GetNumberFromString(year1);
			int y2 = GetNumberFromString(year2);
			if(y1 < y2) return -1;
			else if(y1 > y2) return 1;
			return 0;
		}

		private static IEnumerable<FileInfo> GetYears(string root, DateTime start, DateTime end, OrderType order)
		{
			foreach(DirectoryInfo di in GetYearDirectories(root, order))
			{
				int year = GetNumberFromString(di.Name);
				if(year < start.Year || year > end.Year)
				{
					continue;
				}

				foreach(FileInfo dbFile in GetMonths(root, di, year, start, end, order))
				{
					yield return dbFile;
				}
			}

			yield break;
		}

		private static IEnumerable<MonthData> GetMonthDirectories(
			string root, DirectoryInfo yearDir, int year,
			DateTime start, DateTime end, OrderType order)
		{
			// The loop pre-increments, so starting at start.Month - 1 makes start.Month the first
			// probe; a March start and May end in one year probe 3, 4 and 5.
			int nextMonth = 0;
			int nextMonthEnd = 12;
			if(year == start.Year)
			{
				nextMonth = start.Month - 1;
			}
			if(year == end.Year)
			{
				nextMonthEnd = end.Month;
			}

			List<MonthData> xmonths = new List<MonthData>();
			while(++nextMonth <= nextMonthEnd)
			{
				DateTime thisDate = new DateTime(year, nextMonth, 1);
				string monthName = DBManager.GetMonthDirectory(yearDir.FullName, thisDate);
				if(Directory.Exists(monthName))
				{
					xmonths.Add(new MonthData(monthName, nextMonth));
				}
			}
			if(order == OrderType.DESCENDING) xmonths.Reverse();
			return xmonths;
		}

		private static IEnumerable<FileInfo> GetMonths(string root, DirectoryInfo yearDir, int year,
			DateTime start, DateTime end, OrderType order)
		{	
			foreach(MonthData mi in GetMonthDirectories(root, yearDir, year, start, end, order))
			{
				string monthName = mi.Path;
				int nextMonth = mi.MonthIndex;

				if(Directory.Exists(monthName))
				{
					DirectoryInfo di = new DirectoryInfo(monthName);
					//now get the days

					foreach(FileInfo db in GetDays(root, di, year, nextMonth, start, end, order))
					{
						yield return db;
					}
				}
			}

			yield break;
		}

		private static IEnumerable<FileInfo> GetDays(string root, DirectoryInfo monthDir, int year, int month, DateTime start, DateTime end, OrderType order)
		{
			// Same scheme for days: a start on the 10th probes 10 first, ending at end.Day in the
			// end month or the month's length, e.g. 29 for February 2016.
			int nextDay = 0;
			int nextDayEnd = DateTime.DaysInMonth(year, month);
			if(start.Year == year && start.Month == month)
			{
				nextDay = start.Day - 1;
			}
			if(end.Year == year && end.Month == month)
			{
				nextDayEnd = end.Day;
			}

			List<FileInfo> xfiles = new List<FileInfo>();
			while(++nextDay <= nextDayEnd)
			{
				DateTime thisDate = new DateTime(year, month, nextDay);
				string dayName = DBManager.GetDayDirectoryNameFor(thisDate);
				string dayDir = Path.Combine(monthDir.FullName, dayName);
				// A day counts only if its directory exists and DBManager returns non-null file
				// info.
				if(Directory.Exists(dayDir))
				{
					FileInfo fi = DBManager.GetDBFileInfo(root, thisDate);

					if(fi != null)
					{
						xfiles.Add(fi);
					}
				}
			}
			if(order == OrderType.DESCENDING) xfiles.Reverse();
			return xfiles;
		}
	}
}
