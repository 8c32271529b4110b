/*
 * Keeps, for a directory tree, a per-folder SQLite database named DATABASE_NAME that lists each
 * file's name and its size rounded up to 4 KB blocks, so a folder's size can be read with one SUM
 * query. SynchronizeDatabase walks the tree and fills these databases in bulk. A FileSystemWatcher
 * puts created, changed and deleted events into a queue keyed by path, and a 2-second timer
 * flushes that queue into the database of each event's folder. GetConnection caches connections
 * per folder in an LRU cache, opening them and creating their schema when first needed. QUEUE_LOCK
 * serializes queue edits, bulk synchronization, size queries and flushes, which all share those
 * cached connections.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime;
using System.Data.SQLite;
using FileLogLib;
using System.Collections.Generic;
using System.Timers;
using System.Diagnostics;
using GPSHandler;

namespace DBManagerLib
{
   public class DirectorySizeMonitor
   {
      /// <summary>
      /// Flush period in seconds; the constructor turns it into 2000 ms for the timer.
      /// </summary>
      private const double DumpQueueSecs = 2.0;

      public const String DATABASE_NAME = "directory_size.db";
      public const String LOGFILE = "dirsize.debug";

      private const String TABLE_FILES = "FILES";
      private const String COL_FILE_NAME = "Name";
      private const String COL_FILE_SIZE = "Size";

      private const int DEFAULT_WATCHER_BUFF_SIZE = 8192;
      private const int MAX_WATCHER_BUFF_SIZE = 16384;

      /// <summary>
      /// Buffer size given to the next watcher that initFileWatcher builds. watcher_Error raises it
      /// by 4096 per overflow, up to MAX_WATCHER_BUFF_SIZE. A running watcher keeps its old size.
      /// </summary>
      private int watcherBufferSize;

      private readonly String logPath;

      private readonly SafeTimer FlushQueueTimer;

      /// <summary>
      /// Pending watcher events keyed by full path. A later event for the same path replaces the
      /// earlier one, so each flush applies only the latest change type per file. Guarded by
      /// QUEUE_LOCK.
      /// </summary>
      private Dictionary<String, FileUpdate> queue;

      /// <summary>
      /// Null until the first flush that finds the queue empty creates it. Stop disposes it, and so
      /// does a flush that runs while the timer is disabled.
      /// </summary>
      private FileSystemWatcher watcher;

      /// <summary>
      /// Keyed by folder path, not by database file path, with capacity 10. GetConnection treats a
      /// null lookup result as not cached.
      /// </summary>
      private LRUCache<String, SQLiteConnection> LRU;                // Keeps the last X used database connections.

      /// <summary>
      /// Root for the parameterless SynchronizeDatabase overloads and for initFileWatcher. Changing
      /// it through DirectoryPath does not move logPath, which is fixed in the constructor.
      /// </summary>
      private String directoryPath;

      public DirectorySizeMonitor(DirectoryInfo dirInfo)
         : this(dirInfo.FullName)
      {
         // NOOP.
      }

      /// <summary>
      /// Starts the flush timer at once. No watcher exists yet, so the first tick finds the queue
      /// empty and creates one. The root is not checked for existence here.
      /// </summary>
      public DirectorySizeMonitor(String directoryPath)
      {
         if (directoryPath == null)
         {
            throw new ArgumentNullException("Cannot monitor null directory.");
         }

         watcherBufferSize = DEFAULT_WATCHER_BUFF_SIZE;

         queue = new Dictionary<String, FileUpdate>();

         logPath = Path.Combine(directoryPath, LOGFILE);

         LRU = new LRUCache<String, SQLiteConnection>(10);

         this.directoryPath = directoryPath;

         FlushQueueTimer = new SafeTimer(DumpQueueSecs * 1000);
         FlushQueueTimer.Elapsed += FlushQueueTimer_Elapsed;
         FlushQueueTimer.Start();
      }

      public void SynchronizeDatabase()
      {
         // Default run uses no flags and INSERT only: folders that already have a database are
         // skipped, and only missing rows are added.
         SynchronizeDatabase(SynchronizeFlags.NONE, UpdateDBType.INSERT);
      }

      public void SynchronizeDatabase(SynchronizeFlags flags, UpdateDBType updateType)
      {
         SynchronizeDatabase(directoryPath, flags, updateType);
      }
      
      private readonly Object QUEUE_LOCK = new Object();

      /// <summary>
      /// Groups one folder's bulk writes into a single SQLite transaction, which EndTransaction
      /// commits with "end". The caller ignores failures of either step.
      /// </summary>
      private void BeginTransaction(SQLiteConnection connection)
      {
         SQLiteCommand command = new SQLiteCommand("begin", connection);

         command.ExecuteNonQuery();
      }

      private void EndTransaction(SQLiteConnection connection)
      {
         SQLiteCommand command = new SQLiteCommand("end", connection);

         command.ExecuteNonQuery();
      }

      /// <summary>
      /// Walks the tree depth-first with an explicit stack and writes each folder's files into that
      /// folder's own database. UPDATE rewrites the sizes of rows already present, INSERT adds rows
      /// for unlisted files, and the two can be combined. Without SYNCH_EXISTING, only folders
      /// lacking a database are processed; IGNORE_SUB_DIRS limits the run to dirToSynch. Rows for
      /// files that no longer exist are not removed.
      /// </summary>
      public void SynchronizeDatabase(String dirToSynch, SynchronizeFlags flags, UpdateDBType udpateFlag)
      {
         bool updateExisting = (udpateFlag & UpdateDBType.UPDATE) == UpdateDBType.UPDATE;
         bool addNew = (udpateFlag & UpdateDBType.INSERT) == UpdateDBType.INSERT;

         Stack<DirectoryInfo> stack = new Stack<DirectoryInfo>();

         DirectoryInfo me = new DirectoryInfo(dirToSynch);

         stack.Push(me);

         bool synchExisting = (flags & SynchronizeFlags.SYNCH_EXISTING) == SynchronizeFlags.SYNCH_EXISTING;
         bool searchSubDirs = !((flags & SynchronizeFlags.IGNORE_SUB_DIRS) == SynchronizeFlags.IGNORE_SUB_DIRS);

         while (stack.Count > 0)
         {
            me = stack.Pop();

            FileInfo[] files = null;
            DirectoryInfo[] subDirs = null;
            String myPath = null;
            bool databaseExists = false;

            // If GetFiles throws, files and subDirs both stay null, so this folder and its whole
            // subtree are skipped.
            try
            {
               files = me.GetFiles();

               myPath = me.FullName;

               if (searchSubDirs)
               {
                  subDirs = me.GetDirectories();
               }

               // The database file is checked before GetConnection runs, because GetConnection
               // would create it.
               String pathToDatabase = Path.Combine(myPath, DATABASE_NAME);

               databaseExists = File.Exists(pathToDatabase);
            }
            catch (Exception)
            {
               // Silently continue.
            }
            
            if (subDirs != null)
            {
               foreach (DirectoryInfo dir in subDirs)
               {
                  stack.Push(dir);
               }
            }

            // The lock covers only the following if. Watcher events therefore wait while a folder
            // is being written.
            lock (QUEUE_LOCK)
            if (files != null)
            {
               // Example: with SYNCH_EXISTING unset, a folder whose database file already exists
               // fails this test and its rows are left untouched.
               if (( (databaseExists && synchExisting) || !databaseExists))
               {
                  SQLiteConnection connection = GetConnection(myPath, true);

                  if (connection != null)
                  {
                     try
                     {
                        BeginTransaction(connection);
                     }
                     catch
                     {
                     }

                     foreach (FileInfo file in files)
                     {
                        String fileName = null;
                        long len = 0;

                        try
                        {
                           fileName = file.Name;

                           // Stores the block-rounded length. If reading the length throws after
                           // the name was read, the file is still recorded, with size 0.
                           len = GetFileLength(file.Length);
                        }
                        catch (Exception)
                        {
                           // Silently continue.
                        }

                        if (fileName != null)
                        {
                           try
                           {
                              // Database errors for a single file are swallowed, so the rest of
                              // the folder is still written.
                              bool entryExists = DBEntryExists(fileName, connection);

                              if (entryExists)
                              {
                                 if (updateExisting)
                                 {
                                    UpdateDBEntry(fileName, len, connection);
                                 }
                              }
                              else if (addNew)
                              {
                                 AddDBEntry(fileName, len, connection);
                              }
                           }
                           catch (Exception)
                           {
                              // Silently continue.
                           }
                        }
                     }

                     try
                     {
                        EndTransaction(connection);
                     }
                     catch
                     {
                     }
                  }
               }
            }
         }
      }

      public String DirectoryPath
      {
         get
         {
            return directoryPath;
         }
         set
         {
            directoryPath = value;
         }
      }

      /// <summary>
      /// Example: 8192 becomes 12288, then 16384, and stays at 16384. The new size takes effect
      /// only when initFileWatcher next builds a watcher.
      /// </summary>
      private void watcher_Error(Object sender, ErrorEventArgs e)
      {
         int buffSize = watcherBufferSize;

         buffSize += 4096;

         buffSize = Math.Min(buffSize, MAX_WATCHER_BUFF_SIZE);

         watcherBufferSize = buffSize;

         FileLog.Error(LOGFILE, "DirectorySizeMonitor.watcher_Error(): FileWatcher internal buffer overflow. Expanding internal buffer to " + buffSize + "b : " + e);
      }

      /// <summary>
      /// Queued events are kept. Start resumes the timer, and the next flush that finds the queue
      /// empty rebuilds the watcher.
      /// </summary>
      public void Stop()
      {
         FlushQueueTimer.Stop();

         if (watcher != null)
         {
            watcher.Dispose();
            watcher = null;
         }
      }

      public void Start()
      {
         FlushQueueTimer.Start();
      }

      /// <summary>
      /// Ignores ticks that arrive after the timer has been disabled.
      /// </summary>
      private void FlushQueueTimer_Elapsed(Object sender, ElapsedEventArgs e)
      {
         if (FlushQueueTimer.Enabled)
         {
            FlushQueue();
         }
      }

      public long SizeOfDirectory(DirectoryInfo info)
      {
         return SizeOfDirectory(info.FullName);
      }

      /// <summary>
      /// Sums the Size column of this folder's database only; subfolders have their own databases
      /// and are not counted. Returns -1 for a null or empty path or a failed connection or query.
      /// It also returns -1 when the table has no rows, because SUM over no rows yields a database
      /// null whose text is empty. Getting the connection can leave a new, empty database in the
      /// folder.
      /// </summary>
      public long SizeOfDirectory(String directoryPath)
      {
         if ( (directoryPath != null) &&
            (directoryPath != ""))
         {
            lock (QUEUE_LOCK)
            try
            {
               String fullPathToDataFile = Path.Combine(directoryPath, DATABASE_NAME);

               SQLiteConnection connection = GetConnection(directoryPath);

               if (connection != null)
               {
                  try
                  {
                     SQLiteCommand sumCommand = connection.CreateCommand();

                     String sql = "select sum(Size) from " + TABLE_FILES + ";";
                     sumCommand.CommandText = sql;

                     Object objResult = sumCommand.ExecuteScalar() ?? -1;

                     if (objResult != null && !string.IsNullOrEmpty(objResult.ToString()))
                     {
                        String strResult = objResult.ToString();

                        long result = long.Parse(strResult);

                        return result;
                     }
                     else
                     {
                        FileLogLib.FileLog.Debug(logPath, "DirectorySizeMonitor.SizeOfDirectory(): Size null or empty for '" + directoryPath);

                        return -1;
                     }
                  }
                  catch (SQLiteException)
                  {
                     return -1;
                  }
               }
               else
               {
                  return -1;
               }
            }
            catch (Exception e)
            {
               FileLogLib.FileLog.Debug(logPath, "DirectorySizeMonitor.SizeOfDirectory(): Getting size of '" + directoryPath + "'. Exception:" + e);

               return -1;
            }
         }
         else
         {
            FileLogLib.FileLog.Debug(logPath, "DirectorySizeMonitor.SizeOfDirectory(): Path was null or empty. Path=" + directoryPath);

            return -1;
         }
      }

      /// <summary>
      /// With createIfDNE true this goes straight to the single-argument overload.
      /// </summary>
      private SQLiteConnection GetConnection(String fullDirPath, bool createIfDNE)
      {
         // NOTE: true == DONT check if the file exists. It WILL be created. So basically
         // you're saying "whatever the files state, I don't don't CARE".
         if (!createIfDNE)
         {
            bool exists = File.Exists(fullDirPath);

            if (!exists)
            {
               return null;
            }
         }

         return GetConnection(fullDirPath);
      }

      /// <summary>
      /// Returns the cached connection for a folder, or builds one for DATABASE_NAME in that folder
      /// and caches it before opening. Each time a closed connection is opened, CreateDatabase
      /// ensures the schema. If opening or the schema step fails, the connection is evicted,
      /// disposed and returned as null, so callers must handle null.
      /// </summary>
      private SQLiteConnection GetConnection(String fullDirPath)
      {
         SQLiteConnection connection = LRU[fullDirPath];

         if (connection == null)
         {
            try
            {
               String fullPathToDataFile = Path.Combine(fullDirPath, DATABASE_NAME);
               
               connection = new SQLiteConnection("Data Source=" + fullPathToDataFile + "; version=3;");

               LRU[fullDirPath] = connection;
            }
            catch (Exception e)
            {
               FileLog.Error("DirectorySizeMonitor.GetConnection(): Unable to create database object: " + e);

               connection = null;
            }
         }

         if (connection != null && connection.State == System.Data.ConnectionState.Closed)
         {
            bool hadProblem = false;

            try
            {
               connection.Open();
            }
            catch (Exception e)
            {
               FileLog.Error("DirectorySizeMonitor.GetConnection(): Unable to open database: " + e);

               hadProblem = true;
            }

            if (!hadProblem)
            {
               try
               {
                  CreateDatabase(connection);
               }
               catch (Exception e)
               {
                  FileLog.Error("DirectorySizeMonitor.GetConnection(): Unable to create tables and columns: " + e);

                  hadProblem = true;
               }
            }

            if (hadProblem)
            {
               LRU.Remove(fullDirPath);
               connection.Dispose();
               connection = null;
            }
         }

         return connection;
      }

      /// <summary>
      /// Both statements use IF NOT EXISTS, so running this on every open leaves existing tables
      /// and rows unchanged. The index is on Name, the column every lookup filters by. The timing
      /// goes to debug output only.
      /// </summary>
      private void CreateDatabase(SQLiteConnection connection)
      {
         SQLiteCommand command = connection.CreateCommand();

         String create1 = "CREATE TABLE IF NOT EXISTS " + TABLE_FILES + " (" + COL_FILE_NAME + " STRING, " + COL_FILE_SIZE + " BIGINT);";

         String create2 = "CREATE INDEX IF NOT EXISTS 'Name.idx' ON " + TABLE_FILES + "([" + COL_FILE_NAME + "]);";

         command.CommandText = create1 + " " + create2;

         DateTime begin = DateTime.Now;

         command.ExecuteNonQuery();

         TimeSpan diff = DateTime.Now - begin;

         Debug.WriteLine("Took " + diff.TotalSeconds + " to create database.");
      }

      /// <summary>
      /// Applies all queued events under QUEUE_LOCK, each to the database of its file's folder. On
      /// an SQLiteException the connection is closed, evicted and rebuilt, and the update is
      /// retried once; a second failure is logged once after the loop. The queue is cleared
      /// afterwards whether or not the updates succeeded.
      /// </summary>
      private void FlushQueue()
      {
         // When the timer is disabled, the watcher is released and pending events are discarded.
         if (!FlushQueueTimer.Enabled)
         {
            if (watcher != null)
            {
               watcher.Dispose();
               watcher = null;
            }

            lock (QUEUE_LOCK)
            {
               queue.Clear();
            }

            return;
         }

         // Starts true and is set false only when a retry fails; false triggers the error log
         // below.
         bool hadProblem = true;

         lock (QUEUE_LOCK)
         {
            // Tests only whether the queue is empty. A flush with nothing queued disposes and
            // recreates the watcher through initFileWatcher, which is also how the first watcher
            // is created.
            bool watcherWasNull = queue.Keys.Count == 0;

            foreach (FileUpdate update in queue.Values)
            {
               String tmpPath = update.Path;

               if (tmpPath != null)
               {
                  // Each folder has its own database, so the event goes to the database of the
                  // file's parent directory.
                  String dirPath = Path.GetDirectoryName(update.Path);

                  // Deleted events remove the file's row, so it stops counting toward the folder
                  // size.
                  if ((update.ChangeType == WatcherChangeTypes.Created) ||
                     (update.ChangeType == WatcherChangeTypes.Changed) ||
                     (update.ChangeType == WatcherChangeTypes.Deleted))
                  {
                     SQLiteConnection connection = GetConnection(dirPath);

                     if (connection != null)
                     {
                        try
                        {
                           UpdateDatabase(connection, update);
                        }
                        catch (SQLiteException)
                        {
                           try
                           {
                              connection.Close();
                              connection.Dispose();
                              connection = null;

                              LRU.Remove(dirPath);

                              connection = GetConnection(dirPath);

                              UpdateDatabase(connection, update);
                           }
                           catch (SQLiteException)
                           {
                              hadProblem = false;
                           }
                        }
                     }
                  }
               }
            }

            if (hadProblem == false)
            {
               FileLog.Error(LOGFILE, "Unable to log 1 or more file updates to database.");
            }

            queue.Clear();

            if (watcherWasNull)
            {
               initFileWatcher();
            }
         }
      }

      /// <summary>
      /// Rounds a length up to whole 4096-byte blocks. For example, 5000 gives ceil(1.22) = 2
      /// blocks, so 8192; 4096 stays 4096, and 0 stays 0.
      /// </summary>
      private long GetFileLength(long length)
      {
         return (long)(Math.Ceiling(length / 4096.0) * 4096);
      }

      /// <summary>
      /// A Deleted event removes the rows matching the file name. Otherwise the length is read now,
      /// at flush time, not when the event fired. If the file can't be read, for example because it
      /// has since been removed, nothing is written. An existing row is updated; a missing one is
      /// inserted.
      /// </summary>
      private void UpdateDatabase(SQLiteConnection c, FileUpdate update)
      {
         if (update.ChangeType == WatcherChangeTypes.Deleted)
         {
            RemoveDBEntry(Path.GetFileName(update.Path), c);
            return;
         }
         FileInfo info = new FileInfo(update.Path);

         long len = 0;
         String filename = null;

         try
         {
            len = info.Length;
            len = GetFileLength(len);
            filename = info.Name;
         }
         catch
         {
         }

         if (filename != null)
         {
            bool entryExists = DBEntryExists(filename, c);

            if (entryExists)
            {
               UpdateDBEntry(filename, len, c);
            }
            else
            {
               AddDBEntry(filename, len, c);
            }
         }
      }

      /// <summary>
      /// ExecuteScalar yields null when no row matches, so any returned value means the file is
      /// already listed in this folder's database.
      /// </summary>
      private bool DBEntryExists(String filename, SQLiteConnection c)
      {
         String sql = "select [" + COL_FILE_NAME + "] from " + TABLE_FILES + " " + "where [" + COL_FILE_NAME + "] = @name LIMIT 1;";

         SQLiteCommand command = c.CreateCommand();

         command.CommandText = sql;
         command.Parameters.AddWithValue("@name", filename);

         Object result = command.ExecuteScalar();

         return (result != null);
      }

      /// <summary>
      /// Inserts in column order Name, Size, with the name passed as a parameter and the length as
      /// literal text. The table has no unique constraint on Name, so callers check DBEntryExists
      /// first.
      /// </summary>
      private void AddDBEntry(String filename, long length, SQLiteConnection c)
      {
         String str = "INSERT INTO " + TABLE_FILES + " VALUES(@name," + length + ");";

         SQLiteCommand command = c.CreateCommand();

         command.CommandText = str;
         command.Parameters.AddWithValue("@name", filename);

         command.ExecuteNonQuery();
      }

      /// <summary>
      /// Deletes every row with this name, duplicates included.
      /// </summary>
      private void RemoveDBEntry(String filename, SQLiteConnection c)
      {
         String str = "DELETE FROM " + TABLE_FILES + " where [" + COL_FILE_NAME + "]=@name;";

         SQLiteCommand command = c.CreateCommand();

         command.CommandText = str;
         command.Parameters.AddWithValue("@name", filename);

         command.ExecuteNonQuery();
      }

      /// <summary>
      /// Sets the size on every row with this name.
      /// </summary>
      private void UpdateDBEntry(String filename, long length, SQLiteConnection c)
      {
         String str = "UPDATE " + TABLE_FILES + " SET [" + COL_FILE_SIZE + "]=" + length + " where [" + COL_FILE_NAME + "]=@name;";

         SQLiteCommand command = c.CreateCommand();

         command.CommandText = str;
         command.Parameters.AddWithValue("@name", filename);

         command.ExecuteNonQuery();
      }

      /// <summary>
      /// Replaces any existing watcher with one covering the whole tree under directoryPath, using
      /// the current watcherBufferSize. Exceptions during setup are swallowed, and handlers are
      /// attached to whatever watcher was constructed.
      /// </summary>
      private void initFileWatcher()
      {
         if (watcher != null)
         {
            watcher.Dispose();
            watcher = null;
         }

         try
         {
            watcher = new FileSystemWatcher(directoryPath);

            // Size and file name changes are watched. Rename events are not handled, so a renamed file
            // keeps its old row.
            watcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.FileName;

            // Events from subfolders are included; each is later written to its own folder's
            // database.
            watcher.IncludeSubdirectories = true;

            watcher.EnableRaisingEvents = true;

            watcher.InternalBufferSize = watcherBufferSize;
         }
         catch
         {
         }

         if (watcher != null)
         {
            watcher.Error += watcher_Error;
            watcher.Changed += watcher_Changed;
            watcher.Created += watcher_Created;
            watcher.Deleted += watcher_Deleted;
         }
      }

      private void watcher_Deleted(object sender, FileSystemEventArgs e)
      {
         InsertFileUpdate(e);
      }

      private void watcher_Created(object sender, FileSystemEventArgs e)
      {
         InsertFileUpdate(e);
      }

      private void watcher_Changed(object sender, FileSystemEventArgs e)
      {
         InsertFileUpdate(e);
      }

      /// <summary>
      /// Runs on watcher threads. Removing and re-adding the key keeps only the newest event per
      /// path. Example: Created and then Changed for one file before a flush leaves a single
      /// Changed entry.
      /// </summary>
      private void InsertFileUpdate(FileSystemEventArgs e)
      {
         lock (QUEUE_LOCK)
         {
            FileUpdate update = new FileUpdate(e.FullPath, e.ChangeType);

            if (queue.ContainsKey(e.FullPath))
            {
               queue.Remove(e.FullPath);
            }

            queue.Add(e.FullPath, update);
         }
      }

      /// <summary>
      /// One queued event: the file's full path and its change type.
      /// </summary>
      private class FileUpdate
      {
         public FileUpdate(String path, WatcherChangeTypes type)
         {
            Path = path;
            ChangeType = type;
         }

         public String Path
         {
            get;
            set;
         }

         public WatcherChangeTypes ChangeType
         {
            get;
            set;
         }
      }
   }
}
