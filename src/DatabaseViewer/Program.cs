using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DBManagerLib;
using SelvoRix;

namespace DatabaseViewer
{
    static class Program
    {
        /// <summary>
        /// Opens the archive folder given as the first argument, else the most recently opened
        /// one, else the history logging folder of the console's settings file. The licence is
        /// read from License.key beside the program.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DispatchFileSettings settings = new DispatchFileSettings(Path.Combine(DispatchController.GetAllUsersAppDataDir(), "settings.txt"));
            settings.LoadSettings();
            GPSFileSettings gps = settings.gpsSettings;
            GPSMapSettings mapSettings = new GPSMapSettings(gps.SelectedMapType, gps.AllowedMapTypesCopy.ToArray(),
                gps.PresetsCopy.ToArray(), gps.SpeedUnits);

            string archive = args.Length > 0 ? args[0]
                : DatabaseViewerForm.LoadRecentDatabases().FirstOrDefault() ?? settings.settings.HistoryLogging.Path;
            DBManager manager = new DBManager(archive, new SQLiteDBFileFactory());
            try
            {
                Application.Run(new DatabaseViewerForm(manager, mapSettings, null));
            }
            finally
            {
                manager.Dispose();
            }
        }
    }
}
