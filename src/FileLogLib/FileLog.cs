using System;
using System.IO;

namespace FileLogLib
{
    /// <summary>
    /// Writes timestamped lines to log files in one folder. Every line is written at once, so the
    /// files are always complete.
    /// </summary>
    public static class FileLog
    {
        /// <summary>
        /// The file used when a call names none.
        /// </summary>
        public const string DEFAULT_FILE = "log.txt";

        private static readonly object fileLock = new object();
        private static string path = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelvoRix", "Logs");

        /// <summary>
        /// The folder that holds the log files; it is created on the first write.
        /// </summary>
        public static string Path
        {
            get { return path; }
            set { path = value; }
        }

        public static void Error(string message)
        {
            Error(DEFAULT_FILE, message);
        }

        public static void Error(string file, string message)
        {
            Write(file, "ERROR", message);
        }

        public static void Warning(string message)
        {
            Warning(DEFAULT_FILE, message);
        }

        public static void Warning(string file, string message)
        {
            Write(file, "WARNING", message);
        }

        public static void Debug(string message)
        {
            Debug(DEFAULT_FILE, message);
        }

        public static void Debug(string file, string message)
        {
            Write(file, "DEBUG", message);
        }

        /// <summary>
        /// Nothing is held back: each line reaches its file when it is logged.
        /// </summary>
        public static void FlushAllFiles()
        {
        }

        private static void Write(string file, string level, string message)
        {
            string line = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}: {2}{3}", DateTime.Now, level, message, Environment.NewLine);
            try
            {
                lock (fileLock)
                {
                    Directory.CreateDirectory(path);
                    File.AppendAllText(System.IO.Path.Combine(path, file), line);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("FileLog: cannot write " + file + ": " + e.Message + ": " + line);
            }
        }
    }
}
