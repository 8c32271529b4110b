/*
 * Lets a user browse an archived event database through one form. A database folder is opened
 * directly or from a recent list kept in a file, and each search is built from a time interval,
 * the event-type toggle buttons, the typed terms and the match mode, then run through DBManager as
 * a query whose page and completion events come back off the UI thread. The field result is the
 * one live query, and events from any other query are cancelled or ignored by comparing against
 * it. Pages are loaded from the pager. Rows checked on each page are kept per page index for
 * export, and selecting a row fills the lower split pane with a map, audio player or text view for
 * that event. Right-clicking a row adds a note to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using XPTable.Models;
using XPTable.Events;

using DBManagerLib;
using DatabaseViewer.Properties;
using System.IO;
using GPSDisplay;
using GPSHandler;
using SelvoRix;
using TurboVUi;
using GMap.NET.WindowsForms;
using GMap.NET;
using GPSDisplay.MapGUI;
using System.Timers;
using System.ComponentModel;

namespace DatabaseViewer
{
    public partial class DatabaseViewerForm : Form
    {
        /// <summary>
        /// Maps a page index to the primary keys of the rows checked on that page. Entries are
        /// saved when leaving a page or exporting, restored when the page is shown again, cleared
        /// by each new search or database change, and handed to the export form.
        /// </summary>
        private Dictionary<int, List<long>> selectedHistoryItems = new Dictionary<int,List<long>>();
        /// <summary>
        /// The database in use. It comes either from the constructor through DatabaseManager or
        /// from OpenDatabase; didCreateDbManager records which, because only a manager this form
        /// created is shut down here.
        /// </summary>
        DBManager manager;
        public const string LOG_FILE = "dbviewer.log";
        public const string APP_TITLE = "Archive Viewer";
        /// <summary>
        /// One path per line in the all-users application data folder. It is read when the form is
        /// built and overwritten when the form closes with the user's consent.
        /// </summary>
        private static readonly string RECENT_DB_PATH = Path.Combine(DispatchController.GetAllUsersAppDataDir(), APP_TITLE + " recent db.dat");

        /// <summary>
        /// The current query. Page and completion callbacks compare their sender against this
        /// field, so callbacks from a replaced query do no UI work.
        /// </summary>
        DatabaseQueryResult result;
        /// <summary>
        /// Becomes true once the pager has been shown for the current query. It is reset by every
        /// new search and every database change, so the first finished page of the next query sets
        /// the pager up again.
        /// </summary>
        bool firstPageLoaded = false;
        /// <summary>
        /// Splitter distances remembered separately for the text view and the map view. The value 0
        /// means nothing is remembered yet, and the selection handler then uses 60 percent of the
        /// split container height.
        /// </summary>
        int textMsgSplitterPos = 0, mapsSplitterPos = 0;
        /// <summary>
        /// The event whose detail view is showing. SaveSplitterPosition reads it to decide which
        /// remembered distance the current splitter position belongs to.
        /// </summary>
        HistoryEventV2 lastHistoryEvent = null;

        /// <summary>
        /// Most recent first. AddRecentDoc keeps it at ten entries or fewer, and each edit locks on
        /// the list itself.
        /// </summary>
        List<string> recentDocs;

        /// <summary>
        /// The interval chosen in the time menu. Search asks it for a range only when a search
        /// starts, so relative choices are measured from that moment.
        /// </summary>
        TimeIntervalCalculator timeInterval;

        /// <summary>
        /// Taken when a search starts, so the completion handler can measure the elapsed time.
        /// </summary>
        DateTime startSearch;

        /// <summary>
        /// Menu wrappers and separators in display order. The opening handler walks this list to
        /// refresh the wrapper labels.
        /// </summary>
        List<KryptonContextMenuItemBase> timeIntervalMenuItems = new List<KryptonContextMenuItemBase>();


        DispatchLicenseSettings licenseSettings;

        /// <summary>
        /// Set only by OpenDatabase. It guards both shutdown calls, so a manager passed in by the
        /// caller is never shut down here.
        /// </summary>
        bool didCreateDbManager = false;

        /// <summary>
        /// The page whose checked rows are saved when the user moves to another page or exports. It
        /// starts at 1 because the first page shown is page 1.
        /// </summary>
        private int previousPageIndex = 1;

        /// <summary>
        /// Builds the form in a required order. The designer controls exist first. The licence is
        /// settled and used to hide unlicensed filters before anything reads them. The recent list
        /// is loaded before DatabaseManager is assigned, because the setter adds the database path
        /// to that list and AddRecentDoc does nothing while the list is null. The setter also reads
        /// manager.RootPath, so dbManager is expected to be non-null, and mapSettings is
        /// dereferenced as well. Last, a simulated click on the Today item sets the starting
        /// interval and fills the pickers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatabaseViewerForm(DBManager dbManager, GPSMapSettings mapSettings, DispatchLicenseSettings license)
        {
            InitializeComponent();
            licenseSettings = license;

            // With no licence passed in, the one from the licence manager is used. If that is also
            // missing, licenseSettings stays null: the Shown handler then reports it and closes,
            // and the closing handler closes without asking.
            if (license == null)
            {
                var licParams = DispatchLicenseManager.GetSoftwareLicenseParameters();

                if (licParams != null)
                    licenseSettings = new DispatchLicenseSettings(licParams.SerialNumber.ToString(), 
                        false, (int)licParams.MaxGatewayConnections, licParams.Telemetry, (int)licParams.GPSSubscribers, 
                            licParams.ReverseGeocoding, licParams.Voice, licParams.TextMessaging, (int)licParams.CallboxSubscribers, licParams.ExpirationDate);
            }

            // Runs after the fallback so that hiding buttons reflects whichever licence was
            // finally chosen.
            checkBranding(licenseSettings);

            splitContainer.SplitterWidth = 5;

            // A second closing handler beside the one the designer wires. This one only stops
            // audio playback.
            FormClosing += DatabaseViewerForm_FormClosing;

            // The map control needs a dispatch controller. A mock GPS control, given the distance
            // conversion from the map settings, is wrapped in a NullDispatchControl for this.
            MockGPSControl gpsControl = new MockGPSControl();
            lstDatabaseView.Table.CellClick += Table_CellClick;

            gpsControl.DistanceConversion = DistanceConvertUtil.GetConvertFor(mapSettings.DistanceUnit);

            map.DispatchController = new NullDispatchControl(gpsControl);
            map.Map.ShowLastUpdated = false;

            lstDatabaseView.SpeedUnits = mapSettings.DistanceUnit;
            System.Drawing.Image gpsMarkerImage = SelvoRix.CommonImages.GetImage(CommonImageEnum.GPSRecentMarker);
            ImageWrapper gpsMarkerImageWrapper = new ImageWrapper(gpsMarkerImage);
            // Must happen before DatabaseManager is assigned further down; otherwise the opened
            // database would not enter the recent list.
            SetRecentDocs(LoadRecentDatabases());

            itmExportCSV.Click += itmExportCSV_Click;

            itmOpen.Click += itmOpen_Click;
            itmExit.Click += itmExit_Click;
            btnAbout.Click += btnAbout_Click;
            textMsgSplitterPos = 0;

		    mapsSplitterPos = 0;

		    lastHistoryEvent = null;

		    lstDatabaseView.Table.CellDoubleClick += Table_CellDoubleClick;

            // The application button menu gets Open, the CSV export item directly and Exit, in
            // that order.
            this.kryptonRibbon1.RibbonAppButton.AppButtonMenuItems.Add(itmOpen);
		    this.kryptonRibbon1.RibbonAppButton.AppButtonMenuItems.Add(itmExportCSV);

            this.kryptonRibbon1.RibbonAppButton.AppButtonMenuItems.Add(itmExit);


		    kryptonRibbon1.QATLocation = QATLocation.Above;
		    kryptonRibbon1.QATLocation = QATLocation.Hidden;

		    // The detail pane stays collapsed until an event type with a detail view is selected.
		    splitContainer.Panel2Collapsed = true;

		    DatabaseManager = dbManager;

		    // The custom interval reads the four ribbon pickers whenever it is asked for a range,
		    // so it always reflects what the user typed. It heads the menu.
		    var interval = new CustomInterval(dateTimeStartDate, dateTimeStartTime, dateTimeEndDate, dateTimeEndTime);
		    addInterval(timeIntervalMenuItems, interval);
		    timeIntervalMenuItems.Add(new KryptonContextMenuSeparator());
		    addInterval(timeIntervalMenuItems, new ThisHourInterval());
		    addInterval(timeIntervalMenuItems, new LastHourInterval());
		    timeIntervalMenuItems.Add(new KryptonContextMenuSeparator());
		    // Today is remembered both as the starting interval and as the wrapper whose simulated
		    // click at the end of the constructor applies it.
		    var today = new TodayInterval();
		    var wrapper = addInterval(timeIntervalMenuItems, today);
		    timeInterval = today;

		    addInterval(timeIntervalMenuItems, new YesterdayInterval());
		    timeIntervalMenuItems.Add(new KryptonContextMenuSeparator());
    		
		    addInterval(timeIntervalMenuItems, new ThisWeekInterval());
		    addInterval(timeIntervalMenuItems, new LastWeekInterval());
		    timeIntervalMenuItems.Add(new KryptonContextMenuSeparator());
    		
		    addInterval(timeIntervalMenuItems, new ThisMonthInterval());
		    addInterval(timeIntervalMenuItems, new LastMonthInterval());
		    timeIntervalMenuItems.Add(new KryptonContextMenuSeparator());
    		
		    addInterval(timeIntervalMenuItems, new ThisYearInterval());
		    addInterval(timeIntervalMenuItems, new LastYearInterval());


            // All wrappers and separators go into one item group, which becomes the drop-down menu
            // of the time selector button.
            KryptonContextMenuItems items = new KryptonContextMenuItems(timeIntervalMenuItems.ToArray());
            this.cmbTimeInterval.Items.Add(items);
            btnTimeIntervalSelector.KryptonContextMenu = cmbTimeInterval;
            cmbTimeInterval.Opening += cmbTimeInterval_Opening;

            pagePanel.NumberClicked += pagePanel_NumberClicked;

		    // Map tiles are fetched from the server and kept in the local cache.
		    map.Map.Mode = AccessMode.ServerAndCache;
		    map.Map.MapProvider = GMap.NET.MapProviders.GoogleMapProvider.Instance;

		    lstDatabaseView.HistoryEventSelected += lstDatabaseView_HistoryEventSelected;

		    // The designer images are replaced with the shared application images at run time.
		    btnText.ImageLarge = CommonImages.GetImage(CommonImageEnum.SendTextMessage);
		    btnAlert.ImageLarge = CommonImages.GetImage(CommonImageEnum.CallAlert);
		    btnGPS.ImageLarge = CommonImages.GetImage(CommonImageEnum.GPSLocate);
		    btnEmergency.ImageLarge = CommonImages.GetImage(CommonImageEnum.TransmitEmergency);
		    btnAudio.ImageLarge = CommonImages.GetImage(CommonImageEnum.TransmitAudioCall);
		    btnNotesOnly.ImageLarge = CommonImages.GetImage(CommonImageEnum.HistoryEventNote);
            btnGeoFence.ImageLarge = CommonImages.GetImage(CommonImageEnum.GeoFenceCondition);

		    // Goes through the same path as a user click. It sets timeInterval and the button
		    // text, and because Today is not the custom interval it disables the pickers and fills
		    // them with today's computed range.
		    wrapper_Click(wrapper, null);

            // The map takes the map type, type list and view presets from the settings supplied by
            // the caller.
            map.Map.ShowStatusToolbar = true;
            map.SelectedMapType = mapSettings.SelectedMapType;
            map.MapTypes = mapSettings.MapTypes;
            map.ViewPresets = mapSettings.ViewPresets;




            
        }

        /// <summary>
        /// For each option the licence lacks, the matching filter buttons are disabled, unchecked
        /// and hidden. GPS covers both the GPS and Geo Fence buttons. A null licence leaves every
        /// button as the designer set it. GetSelectedFilters also requires Enabled, so a button
        /// turned off here never contributes a filter even if Select All checks it again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void checkBranding(DispatchLicenseSettings licenseSettings)
        {
            if (licenseSettings != null)
            {
                if (!licenseSettings.TextOption)
                {
                    btnText.Enabled = false;
                    btnText.Checked = false;
                    btnText.Visible = false;
                }

                if (!licenseSettings.GPSOption)
                {
                    btnGeoFence.Enabled = false;
                    btnGeoFence.Checked = false;
                    btnGeoFence.Visible = false;

                    btnGPS.Enabled = false;
                    btnGPS.Checked = false;
                    btnGPS.Visible = false;
                }

                if (!licenseSettings.VoiceOption)
                {
                    btnAudio.Enabled = false;
                    btnAudio.Visible = false;
                    btnAudio.Checked = false;
                }


            }
        }

        

        /// <summary>
        /// A double-click on any cell starts the audio player on whatever file the selection
        /// handler last opened into it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Table_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            audioPlayer.Play(0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DatabaseViewerForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            audioPlayer.Stop();
        }

        /// <summary>
        /// Before the time menu shows, each wrapper asks its calculator for the interval at the
        /// current moment and then takes the calculator's text as its label. Separators fail the
        /// type test and are skipped. The button caption is refreshed from the selected interval in
        /// the same pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbTimeInterval_Opening(object sender, CancelEventArgs e)
        {
            for (int i = 0; i < timeIntervalMenuItems.Count; i++)
            {
                if (timeIntervalMenuItems[i] is ToolStripItemIntervalWrapper)
                {
                    ((ToolStripItemIntervalWrapper)timeIntervalMenuItems[i]).UpdateText();
                }
            }

            btnTimeIntervalSelector.TextLine1 = timeInterval.ToString();
        }

        /// <summary>
        /// Only a right-click does anything. The menu is emptied and rebuilt with one Add Note item
        /// bound to the currently selected row, so an item built for an earlier row never survives.
        /// Rows without a database object get no menu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Table_CellClick(object sender, CellMouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                var row = lstDatabaseView.SelectedRow;

                if(row != null)
                { 
                    var dbObject = row.DBObject;
                    if (dbObject != null)
                    {
                        menuAddNote.Items.Clear();
                        var newAddNoteItem = new AddNoteItem(row);

                        menuAddNote.Items.Add(newAddNoteItem);

                        // The handler is attached to the new item only; items cleared from the
                        // menu go away with their handlers.
                        newAddNoteItem.Click += AddNoteItem_Click;
                
                        menuAddNote.Show(this.lstDatabaseView, e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a note to the row carried by the clicked menu item. The row's data is cast to
        /// HistoryEventV2 for the dialog, so the record is expected to hold one. A note is stored
        /// only when the dialog returns OK. It is stamped in UTC, attached to the database object,
        /// written back with Insert and pushed out with FlushQueue, and only then shown in the row,
        /// which is reselected and repainted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddNoteItem_Click(object sender, EventArgs e)
        {
            string noteText = null;
            if(sender != null && sender is AddNoteItem)
            {
                AddNoteItem item = (AddNoteItem)sender;
                TurboVuiRow itemRow = item.row;

                if(itemRow != null)
                {
                    DBObject dbObject = item.row.DBObject;

                    if(dbObject != null)
                    {

                        AddNoteForm addNoteForm = new AddNoteForm((HistoryEventV2)dbObject.Data);
                        DialogResult addNoteResult = addNoteForm.ShowDialog(this);

                        if (addNoteResult == System.Windows.Forms.DialogResult.OK)
                        {
                            noteText = addNoteForm.NoteText;
                        }
                        if (noteText != null)
                        {
                            DBNote newNote = new DBNote(DateTime.UtcNow, noteText);
                            dbObject.AddNote(newNote, false);
                            // Insert writes the object with its new note; FlushQueue follows
                            // straight away, the same call Search makes before querying.
                            manager.Insert(dbObject);
                            manager.FlushQueue();

                            itemRow.InsertNote(new Note(newNote.Note, newNote.Timestamp));
                            itemRow.SelectRow();

                            lstDatabaseView.Invalidate();
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnAbout_Click(object sender, EventArgs e)
        {
            AboutDabaseViewerForm about = new AboutDabaseViewerForm();
            about.ShowDialog(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void itmExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The user picks a folder. Cancelling leaves the current database untouched, and
        /// OpenDatabase still checks that the folder holds a database.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void itmOpen_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fileDialog = new FolderBrowserDialog();
            DialogResult result = fileDialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                string dirpath = fileDialog.SelectedPath;
                OpenDatabase(dirpath);
            }
        }

        /// <summary>
        /// A null or empty path is reported valid without any check. Otherwise the result is false
        /// exactly when DBManager does not see a database root there, because only that branch sets
        /// the message. A failing path that is in the recent list brings an offer to remove it; any
        /// other failing path gets a plain error box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsValidDirectory(string directory)
        {
            if (!string.IsNullOrEmpty(directory))
            {
                string errorMessage = "";
                bool isValid = DBManager.IsDatabaseRootDirectory(directory);

                if (!isValid)
                {
                    bool contains = recentDocs.Contains(directory);
                    errorMessage = "Unable to locate a database under this directory.";

                    if(contains)
                    {
                        errorMessage += " Remove from recent history?";
                        DialogResult result = KryptonMessageBox.Show(this, errorMessage, "No Database", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                        if(result == DialogResult.Yes)
                        {
                            this.RemoveRecentDocument(directory);
                        }
                    }
                    else
                    {
                        KryptonMessageBox.Show(this, errorMessage, "No Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                return errorMessage == "";
            }

            return true;
        }

        /// <summary>
        /// Assigning a manager from outside resets the view the way OpenDatabase does. It cancels
        /// the running query, drops result, collapses the detail pane, stops the search indicator,
        /// hides the pager, clears page checks and rows, and records the path. It neither shuts
        /// down the previous manager nor changes didCreateDbManager.
        /// </summary>
        public DBManager DatabaseManager
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return manager;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                manager = value;

                if (result != null)
                {
                    result.CancelQuery();
                }

                result = null;

                splitContainer.Panel2Collapsed = true;
                // Runs after result is cleared, so the count label reads 0 and the search info
                // panel is hidden.
                ResetSearchGUI();

                pagePanel.Visible = false;
                firstPageLoaded = false;

                clearSelectedHistoryItems();
                lstDatabaseView.Clear();

                AddRecentDoc(manager.RootPath);
                this.Text = APP_TITLE + " - " + manager.RootPath;
            }
        }

        /// <summary>
        /// Replaces the database with one opened from dirpath. A manager this form created earlier
        /// is shut down first. The new manager uses SQLite database files, and the same reset as
        /// the DatabaseManager setter follows. Nothing happens if the folder check fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenDatabase(string dirpath)
        {
            if (IsValidDirectory(dirpath))
            {
                // A manager this form opened earlier is shut down when replaced; one handed in by
                // the caller is left to the caller.
                if (manager != null && didCreateDbManager)
                {
                    manager.Shutdown();
                }
                manager = new DBManager(dirpath, new SQLiteDBFileFactory());
                // From now on this form owns the manager, so closing the form or opening another
                // folder shuts it down.
                didCreateDbManager = true;

                if (result != null)
                {
                    result.CancelQuery();
                }

                result = null;

                splitContainer.Panel2Collapsed = true;
                ResetSearchGUI();

                pagePanel.Visible = false;
                firstPageLoaded = false;

                clearSelectedHistoryItems();
                lstDatabaseView.Clear();

                AddRecentDoc(dirpath);
                this.Text = APP_TITLE + " - " + dirpath;
            }
        }

        /// <summary>
        /// Rebuilds the ribbon's recent list from docs, each item showing its full path. The
        /// recentDocs field is replaced by the list passed in; the add and remove methods pass the
        /// same list back after editing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetRecentDocs(List<string> docs)
        {
            kryptonRibbon1.RibbonAppButton.AppButtonRecentDocs.Clear();
            recentDocs = docs;

            lock (recentDocs)
            {
                foreach (string path in recentDocs)
                {
                    RecentDBDocItem item = new RecentDBDocItem(path, path);
                    item.Click += itm_Click;
                    kryptonRibbon1.RibbonAppButton.AppButtonRecentDocs.Add(item);
                }
            }
        }

        /// <summary>
        /// A recent item opens its folder only if the folder still exists, and OpenDatabase then
        /// checks it for a database. A missing folder brings an offer to drop it from the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void itm_Click(object sender, EventArgs e)
        {
            if (sender is RecentDBDocItem)
            {
                RecentDBDocItem item = (RecentDBDocItem)sender;
                string dirPath = item.FilePath;

                if (Directory.Exists(item.FilePath))
                {
                    OpenDatabase(dirPath);
                }
                else
                {
                    DialogResult result = KryptonMessageBox.Show(this, "Unable to locate directory. Remove from recent documents?",
                        "Missing Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        RemoveRecentDocument(dirPath);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first entry equal to absPath and redraws the ribbon list. Nothing happens
        /// before the list is loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveRecentDocument(string absPath)
        {
            if (recentDocs != null)
            {
                lock (recentDocs)
                {
                    recentDocs.Remove(absPath);
                }

                SetRecentDocs(recentDocs);
            }
        }

        /// <summary>
        /// Puts absPath at the front of the recent list. A path already present is moved to the
        /// front and the count stays the same. A new path is inserted at the front and, if that
        /// makes 11 entries, the last one is dropped, so ten remain. For example, a path at index 3
        /// moves to index 0 and the others shift down by one. Empty paths and a not yet loaded list
        /// are ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddRecentDoc(string absPath)
        {
            if (!string.IsNullOrEmpty(absPath))
            {
                if (recentDocs != null)
                {
                    lock (recentDocs)
                    {
                        bool contains = false;

                        for (int i = 0; i < recentDocs.Count && !contains; i++)
                        {
                            if (!string.IsNullOrEmpty(recentDocs[i]) && recentDocs[i] == absPath)
                            {
                                recentDocs.Remove(absPath);
                                recentDocs.Insert(0, absPath);

                                contains = true;
                                break;
                            }
                        }


                        if (!contains)
                        {
                            recentDocs.Insert(0, absPath);

                            if (recentDocs.Count > 10)
                            {
                                recentDocs.Remove(recentDocs[recentDocs.Count - 1]);
                            }
                        }
                    }

                    SetRecentDocs(recentDocs);
                }
            }
        }

        /// <summary>
        /// Overwrites the recent file with one non-empty path per line. Each line is flushed at
        /// once because the writer itself is never disposed, and only the stream is closed in the
        /// finally block. Failures are logged and printed, not rethrown, so closing the form goes
        /// ahead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveRecentDocs()
        {
            if (recentDocs != null)
            {
                lock (recentDocs)
                {
                    FileStream stream = null;

                    try
                    {
                        stream = File.Create(RECENT_DB_PATH);
                        StreamWriter writer = new StreamWriter(stream);

                        foreach (string path in recentDocs)
                        {
                            if (!string.IsNullOrEmpty(path))
                            {
                                writer.WriteLine(path);
                                writer.Flush();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = "DatabaseViewerForm.SaveRecentDocs(): Unable to save recent docs, " + ex;
                        FileLogLib.FileLog.Error(message);
                        Console.WriteLine(message);
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static string GetRecentDatabasePath()
        {
            return RECENT_DB_PATH;
        }

        /// <summary>
        /// Reads the recent list from the fixed path in the application data folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> LoadRecentDatabases()
        {
            return LoadRecentDocs(GetRecentDatabasePath());
        }

        /// <summary>
        /// Reads at most ten non-empty lines, skipping blank ones. A missing or unreadable file is
        /// logged and yields whatever was read before the error, possibly an empty list, never
        /// null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> LoadRecentDocs(string filepath)
        {
            List<string> docs = new List<string>();

            StreamReader reader = null;

            try
            {
                reader = new StreamReader(filepath);

                int i = 0;
                for (; docs.Count < 10 && !reader.EndOfStream; i++)
                {
                    string line = reader.ReadLine();

                    if (!string.IsNullOrEmpty(line))
                    {
                        docs.Add(line);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "DatabaseViewerForm.LoadRecentDocs(): Unable to load recent docs, " + ex;
                FileLogLib.FileLog.Error(message);
                Console.WriteLine(message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }

            return docs;
        }

        /// <summary>
        /// CSV export uses a writer built on a TypeModelMap; the checks and the dialog are shared
        /// through ExportData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void itmExportCSV_Click(object sender, EventArgs e)
        {
            HistoryEventCSVWriter writer = new HistoryEventCSVWriter(new TypeModelMap());
            ExportData(writer);
        }


        /// <summary>
        /// Three cases. A search that found nothing gets a message. A search with records first
        /// saves the checks of the page on screen, because only pages left earlier are stored, then
        /// opens the export dialog with the result, the current and last page numbers, the manager
        /// and all page checks. No search at all gets another message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportData(IExportWriter writer)
        {
            if (result != null && result.RecordsFound == 0)
            {
                KryptonMessageBox.Show(this, "The search found no records to export.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (result != null)
            {

                storeSelectedHistoryItems(previousPageIndex);
                using (ExportDataForm exportForm = new ExportDataForm(writer, result, pagePanel.SelectedNum, pagePanel.MaxNumber, manager,
                    this.selectedHistoryItems))
                {
                    exportForm.ShowDialog(this);
                }

            }
            else
            {
                KryptonMessageBox.Show(this, "A search must be executed before data can be exported.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// For a move from page 2 to page 3, the checks of page 2 are saved, page 3's records
        /// replace the table, and any checks saved for page 3 are reapplied. previousPageIndex
        /// takes the new index even when no result or page was available.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void pagePanel_NumberClicked(object sender, int pageIndex)
        {
            if (result != null)
            {
                DatabasePageInfo info = result.GetPage(pageIndex);
                if (info != null)
                {
                    storeSelectedHistoryItems(previousPageIndex);
                    LoadData(info.Records);
                    repopulateSelectedHistoryItems(pageIndex);
                }
            }
            previousPageIndex = pageIndex;
        }



        /// <summary>
        /// Creates the menu wrapper for one calculator and hooks it to the shared click handler.
        /// The wrapper is added to list when a list is given and is returned either way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ToolStripItemIntervalWrapper addInterval(List<KryptonContextMenuItemBase> list, TimeIntervalCalculator interval)
        {
            ToolStripItemIntervalWrapper wrapper = new ToolStripItemIntervalWrapper(interval);
            wrapper.Click += new EventHandler(wrapper_Click);

            if (list != null)
            {
                list.Add(wrapper);
            }

            return wrapper;
        }

        /// <summary>
        /// The sender must be an interval wrapper, since the cast is unconditional. Only the custom
        /// interval enables the four pickers. Any other choice disables them and fills them with
        /// its range computed now: the date picker takes the date part and the time picker takes
        /// the full value, whose time of day it shows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void wrapper_Click(object sender, EventArgs e)
        {
            ToolStripItemIntervalWrapper wrap = (ToolStripItemIntervalWrapper)sender;

            timeInterval = wrap.interval;

            btnTimeIntervalSelector.TextLine1 = timeInterval.ToString();

            if (timeInterval is CustomInterval)
            {
                dateTimeEndDate.Enabled = true;
                dateTimeEndTime.Enabled = true;
                dateTimeStartDate.Enabled = true;
                dateTimeStartTime.Enabled = true;
            }
            else
            {
                dateTimeEndDate.Enabled = false;
                dateTimeEndTime.Enabled = false;
                dateTimeStartDate.Enabled = false;
                dateTimeStartTime.Enabled = false;

                var interval = timeInterval.GetTimeInterval(DateTime.Now);
                DateTime end = interval.End;
                DateTime start = interval.Start;

                dateTimeEndDate.Value = end.Date;
                dateTimeEndTime.Value = end;
                dateTimeStartDate.Value = start.Date;
                dateTimeStartTime.Value = start;
            }
        }

        /// <summary>
        /// Each button both checked and enabled adds its event types. GPS adds two types, the GPS
        /// event and the stop event. An empty list makes Search refuse to run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<Type> GetSelectedFilters()
        {
            List<Type> filters = new List<Type>();

            if (btnAlert.Checked && btnAlert.Enabled)
            {
                filters.Add(typeof(CallAlertHistoryEventV2));
            }

            if (btnAudio.Checked && btnAudio.Enabled)
            {
                filters.Add(typeof(AudioHistoryEventV2));
            }

            if (btnGPS.Checked && btnGPS.Enabled)
            {
                filters.Add(typeof(GPSHistoryEventV2));
                filters.Add(typeof(StopHistoryEvent));
            }

            if (btnEmergency.Checked && btnEmergency.Enabled)
            {
                filters.Add(typeof(EmergencyHistoryEventV2));
            }

            if (btnText.Checked && btnText.Enabled)
            {
                filters.Add(typeof(TextHistoryEventV2));
            }

            if (btnGeoFence.Checked && btnGeoFence.Enabled)
            {
                filters.Add(typeof(GeoFenceConditionHistoryEvent));
            }

            return filters;
        }

        /// <summary>
        /// Moves the pager's selection forward by one, never past MaxNumber.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnNext_Click(object sender, EventArgs e)
        {
            if (pagePanel.SelectedNum < pagePanel.MaxNumber)
            {
                pagePanel.SelectedNum = pagePanel.SelectedNum + 1;
            }
        }

        /// <summary>
        /// Moves the pager's selection back by one, never below page 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnPrevious_Click(object sender, EventArgs e)
        {
            if (pagePanel.SelectedNum > 1)
            {
                pagePanel.SelectedNum--;
            }
        }

        /// <summary>
        /// Any ArgumentException leaving Search is reported to the user as a start time later than
        /// the end time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                Search();
            }
            catch (ArgumentException)
            {
                // The search stopped before its query started, so the spinner is stopped too.
                ResetSearchGUI();
                KryptonMessageBox.Show(this, "Start time must be before end time.", "Invalid Time Range", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Splits the search text into terms. Quoted phrases are kept whole, quotes included;
        /// everything else splits on spaces, and unmatched quotes are dropped. Trace for "a b" c
        /// "d: the quote at 0 opens and the one at 4 closes, so "a b" with its quotes is taken. The
        /// quote at 8 never closes. Removing the phrase leaves  c "d, removing quotes leaves  c d,
        /// and the split gives c and d. The result is "a b", c, d.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private String[] GetUserQuery(String query)
        {
            query = query.Trim();
            // A single search term can be contained within a string or they can be contained in many strings.
            // For example: 
            // term1__term2
            // term1 term2
            // "term1 term2"
            // "term1 term2 term3  term4    __ term5" term6  __  term7

            int startQuote = -1;
            bool withinQuote = false;

            List<String> validSearches = new List<string>();

            // This for loop saved all the full quoted strings found in the search. 
            //if "term1" term2 "term3 term4__term5" term6termerm7
            // then the strings saves after this for loop will be "term1","term3 term4__term5"
            for (int i = 0; i < query.Length; i++)
            {
                if (query[i] == '\"')
                {
                    if (withinQuote)
                    {
                        int rangeLengthPlusEndingQuote = i - startQuote + 1;

                        if (rangeLengthPlusEndingQuote > 0)
                        {
                            validSearches.Add(query.Substring(startQuote, rangeLengthPlusEndingQuote));
                            withinQuote = false;
                            startQuote = -1;
                        }
                    }
                    else
                    {
                        withinQuote = true;
                        startQuote = i;
                    }
                }
            }

            // Removes quoted strings from string
            foreach (String str in validSearches)
            {
                // Every occurrence of each captured phrase is removed, so a phrase repeated in the
                // text is not also split into single words.
                query = query.Replace(str, "");
            }

            // removes all remaining quotes from string
            query = query.Replace("\"", "");

            // Saves whitespace terms into list
            String[] whitespaceTerms = query.Trim().Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            validSearches.AddRange(whitespaceTerms);

            return validSearches.ToArray();
        }

        /// <summary>
        /// Only the word or with a space on each side is rejected, matched without regard to case.
        /// So cat OR dog is refused, while color, or dog and cat or are not. A refusal also stops
        /// the search indicator before warning the user.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool containsInvalidWords(string userquery)
        {
            string[] invalidWords = { " or " };

            foreach (string invalidword in invalidWords)
            {
                if (userquery.ToLower().Contains(invalidword))
                {
                    ResetSearchGUI();
                    KryptonMessageBox.Show(this, "Invalid search term: '" + invalidword.Trim() + "'. Please remove this search term.", "Missing Filters", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts a new query. The steps are to check the database folder, detach and cancel the
        /// previous query, and check the filters and the terms. The chosen range is then computed
        /// and written back into the pickers, converted to UTC, and the query is built, created and
        /// started. The previous query is cancelled before the filter check, so even a refused
        /// search stops it and empties the pager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Search()
        {
            clearSelectedHistoryItems();

            if (!DBManager.IsDatabaseRootDirectory(manager.RootPath))
            {
                KryptonMessageBox.Show(this, "Unable to locate database.", "Missing Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (result != null)
            {
                // Detaching first means late events from the old query no longer reach these
                // handlers; the handlers also compare against result.
                result.OnQueryPageComplete -= result_OnQueryPageComplete;
                result.OnQueryComplete -= queryCompleted;
            }

            pagePanel.MaxNumber = 0;
            
            if (result != null)
            {
                result.CancelQuery();
            }

            startSearch = DateTime.Now;

            List<Type> messageFilters = GetSelectedFilters();

            if (messageFilters.Count == 0)
            {
                ResetSearchGUI();
                KryptonMessageBox.Show(this, "No filters selected. At least one filter must be selected to search.", "Missing Filters", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {

                string userquery = txtSearch.Text;

                bool invalidSearchExists = containsInvalidWords(userquery);

                if (invalidSearchExists)
                {
                    return;
                }

                // The range is computed once, at search time. A custom interval gives the pickers'
                // own values, which are written back unchanged.
                TimeInterval range = timeInterval.GetTimeInterval(DateTime.Now);
                DateTime end = range.End;
                DateTime start = range.Start;
                
                dateTimeEndDate.Value = end.Date;
                dateTimeEndTime.Value = end;
                dateTimeStartDate.Value = start.Date;
                dateTimeStartTime.Value = start;

                lblRecordsSearched.Text = "0";
                // The timer refreshes the found-records count every 250 milliseconds, the designer
                // interval, until completion stops it.
                timerSearch.Enabled = true;
                panelSearchInfo.Visible = true;
                loadingIcon.Active = true;
                lblSearchInactive.Visible = false;

                splitContainer.Panel2Collapsed = true;

                bool allFiltersMustMatch = radAllMustMatch.Checked;
                bool notesOnly = btnNotesOnly.Checked;


                String[] userEntry = GetUserQuery(userquery);
                // The pickers hold local time, and the query receives UTC.
                DateTime sqlStart = start.ToUniversalTime();
                DateTime sqlEnd = end.ToUniversalTime();
                DBManagerLib.SQLiteDatabaseQuery query = new SQLiteDatabaseQuery(sqlStart, sqlEnd, allFiltersMustMatch, notesOnly, userEntry, messageFilters);

                bool errorOcurred = true;

                try
                {
                    // Writes still queued, such as notes just added, are flushed so the new query
                    // can see them.
                    manager.FlushQueue();
                    result = manager.QueryDatabase(query);
                    errorOcurred = false;
                }
                catch (DatabaseUnavailableException)
                {
                    KryptonMessageBox.Show(this, "Database does not exist.", "Database Unavilable", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                if (!errorOcurred)
                {
                    audioPlayer.Stop();
                    lstDatabaseView.Clear();
                    firstPageLoaded = false;
                    // Both handlers are attached before Start, so no page or completion event from
                    // this query is missed.
                    result.OnQueryComplete += queryCompleted;
                    result.OnQueryPageComplete += result_OnQueryPageComplete;
                    result.Start();
                }
            }
        }

        /// <summary>
        /// Handles each finished page. A page from a query that is no longer current cancels that
        /// query. For the current one, the first page event that finds page 1 available shows the
        /// pager with page 1 selected, and every page event sets MaxNumber to the finished page's
        /// index. Completions of pages 1, 2 and 3 give maxima of 1, 2 and 3. Invoke waits for the
        /// UI thread, so firstPageLoaded is already set when the next page event checks it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void result_OnQueryPageComplete(DatabaseQueryResult result, DatabasePage newPage)
        {
            if (this.result != null && this.result == result)
            {
                if (!firstPageLoaded)
                {
                    DatabasePageInfo info = result.GetPage(1);
                    if (info != null)
                    {
                        // Page events arrive off the UI thread, so pager changes are marshalled
                        // through the form's Invoke (the pager has no window of its own while it
                        // is hidden). MaxNumber takes the index of the newest finished page, so it
                        // grows as more pages complete.
                        this.Invoke((MethodInvoker)delegate
                        {
                            pagePanel.MaxNumber = newPage.PageIndex;
                            pagePanel.SelectedNum = 1;
                            pagePanel.Visible = true;
                            List<DBObject> records = info.Records;
                            firstPageLoaded = true;
                        });
                    }
                }

                //update number of pages
                this.Invoke((MethodInvoker)delegate
                {
                    pagePanel.MaxNumber = newPage.PageIndex;
                });
            }
            else
            {
                //newer query already exists, so stop
                result.CancelQuery();
            }
        }

        /// <summary>
        /// Shows one page. The detail pane is closed first, keeping its splitter position, and the
        /// table is emptied. The records are copied and sorted with DBObjectComparer, and only
        /// those holding a HistoryEventV2 are added, each with its notes converted for display.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LoadData(IEnumerable<DBObject> objects)
        {
            ResetHistoryEventControls();
            lstDatabaseView.Table.ClearAllData();

            List<DBObject> records = new List<DBObject>(objects);
            records.Sort(new DBObjectComparer());

            foreach (DBObject record in records)
            {
                if (record.Data is HistoryEventV2)
                {
                    HistoryEventV2 evt = (HistoryEventV2)record.Data;

                    IEnumerable<DBNote> notes = record.GetNotes();
                    List<Note> notesList = new List<Note>();

                    foreach (DBNote dbNote in notes)
                    {
                        notesList.Add(new Note(dbNote.Note, dbNote.Timestamp));
                    }

                    lstDatabaseView.Table.AddEvent(record, evt, notesList);
                }
            }
        }

        /// <summary>
        /// Only the current query updates the UI. The work is marshalled through the loading icon's
        /// Invoke because completion arrives off the UI thread. It stops the spinner and timer,
        /// shows the magnifier again and writes the final count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void queryCompleted(DatabaseQueryResult result)
        {
            if (this.result != null && this.result == result)
            {
                loadingIcon.Invoke((MethodInvoker)delegate
                {
                    loadingIcon.Active = false;
                    lblSearchInactive.Visible = true;
                    timerSearch.Enabled = false;
                    UpdateRecordsSearchedLabel();

                    TimeSpan querytime = DateTime.Now - startSearch;
                });
            }
        }

        /// <summary>
        /// Returns the search area to idle and refreshes the count. With no result, the count reads
        /// 0 and the info panel is hidden.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ResetSearchGUI()
        {
            loadingIcon.Active = false;
            lblSearchInactive.Visible = true;
            timerSearch.Enabled = false;
            UpdateRecordsSearchedLabel();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter searches as the Search button does, with the same check of the time range.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shutdown runs only when didCreateDbManager is set. A manager handed in by the caller
            // is left running. Without a licence the window closes without asking, so it cannot be
            // kept open.
            DialogResult result = licenseSettings == null ? DialogResult.Yes
                : KryptonMessageBox.Show(this, "Do you want to close this window?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                if (manager != null && didCreateDbManager)
                {
                    manager.Shutdown();
                }

                if (this.result != null)
                {
                    this.result.CancelQuery();
                }

                SaveRecentDocs();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// If the enabled buttons all share one state, every button is toggled; if not, every
        /// button is checked. Neighbouring pairs are compared only when both are enabled. With all
        /// six enabled and checked, one click unchecks all and the next checks all. With Alert
        /// checked and Audio unchecked, one click checks all. Disabled buttons are toggled or
        /// checked too, but GetSelectedFilters ignores them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnSelectAll_Click(object sender, EventArgs e)
        {
            bool allSameState = true;
            KryptonRibbonGroupButton[] buttons = new KryptonRibbonGroupButton[] { btnAlert, btnAudio, btnEmergency, btnGPS, btnText, btnGeoFence };

            for(int i = 0; i < (buttons.Length - 1) && allSameState; i++)
            {
                if(buttons[i].Enabled && buttons[i+1].Enabled &&  buttons[i].Checked != buttons[i + 1].Checked)
                {
                    allSameState = false;
                }
            }

            if(allSameState)
            { 
                foreach(KryptonRibbonGroupButton btn in buttons)
                {
                    btn.Checked = !btn.Checked;
                }
            }
            else
            {
                foreach (KryptonRibbonGroupButton btn in buttons)
                {
                    btn.Checked = true;
                }
            }
        }

        /// <summary>
        /// Shows the current query's found-record count, which the timer reads again while the
        /// query runs. With no query, it shows 0 and hides the search info panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateRecordsSearchedLabel()
        {
            if (result != null)
            {

                int val = result.RecordsFound;

                if (val == 0)
                {
                    lblRecordsSearched.Text = "0";
                }
                else
                {
                    lblRecordsSearched.Text = string.Format("{0}", val);
                }
            }
            else
            {
                lblRecordsSearched.Text = "0";
                panelSearchInfo.Visible = false;
            }
        }

        /// <summary>
        /// Keeps letters, digits, whitespace, asterisks and double quotes and drops everything
        /// else. For example, a-b! becomes ab.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private String SanitizeString(String str)
        {
            String clean = "";

            foreach (char c in str)
            {
                if (char.IsLetter(c) || char.IsNumber(c) || char.IsWhiteSpace(c) || c == '*' || c == '\"')
                {
                    clean += c;
                }
            }
            return clean;
        }

        /// <summary>
        /// Fires every 250 milliseconds while a search runs, so the count grows as records are
        /// found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void timerSearch_Tick(object sender, EventArgs e)
        {
            UpdateRecordsSearchedLabel();
        }

        /// <summary>
        /// Strips disallowed characters as they are typed or pasted and moves the caret back by the
        /// number removed. Typing - into abc after b makes ab-c with the caret at 3; the clean text
        /// is abc, one character was removed, and the caret goes to 2. Setting Text raises this
        /// handler again, but the text is already clean then, so it stops.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtSearch_TextChanged(object sender, EventArgs e)
        {
            string text = txtSearch.Text;
            text = SanitizeString(text);

            if (text != txtSearch.Text)
            {
                int diff = Math.Abs(txtSearch.Text.Length - text.Length);
                int prevSelectionStart = txtSearch.SelectionStart - diff;

                txtSearch.Text = text;

                txtSearch.SelectionStart = prevSelectionStart;
            }
        }

        /// <summary>
        /// Stores the current splitter distance under the kind of event last shown: text events and
        /// GPS events each have their own slot. Other kinds leave both slots unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveSplitterPosition()
        {
            if (lastHistoryEvent != null)
            {
                if (lastHistoryEvent is TextHistoryEventV2)
                {
                    textMsgSplitterPos = splitContainer.SplitterDistance;
                }
                else if (lastHistoryEvent is GPSHistoryEventV2)
                {
                    mapsSplitterPos = splitContainer.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// The position is saved before the pane is emptied and collapsed, so the next event of the
        /// same kind opens at the same height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetHistoryEventControls()
        {
            SaveSplitterPosition();
            splitContainer.Panel2.Controls.Clear();
            splitContainer.Panel2Collapsed = true;
        }

        /// <summary>
        /// Fills the detail pane for the selected event. The splitter position of the previous
        /// event's kind is saved first. GPS and geo fence events show the map, audio events the
        /// player and text events the message, and any other kind collapses the pane. The map is
        /// re-added only when it is not already the first control, so moving between two map events
        /// keeps the splitter where it is. A distance not yet remembered becomes 60 percent of the
        /// height: 358 pixels gives 214. lastHistoryEvent is updated last for the next save.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void lstDatabaseView_HistoryEventSelected(HistoryEventWrapper evt)
        {
            SaveSplitterPosition();

            if (evt.HistoryEvent is GPSHistoryEventV2)
            {
                splitContainer.Panel2Collapsed = false;
                splitContainer.IsSplitterFixed = false;
                if (splitContainer.Panel2.Controls.Count == 0 || splitContainer.Panel2.Controls[0] != map)
                {
                    splitContainer.Panel2.Controls.Clear();
                    splitContainer.Panel2.Controls.Add(map);

                    int dist = mapsSplitterPos;

                    if (dist == 0)
                    {
                        dist = (int)(splitContainer.Height * 0.6);
                    }

                    splitContainer.SplitterDistance = dist;
                    splitContainer.Panel2.Size = new Size(splitContainer.Panel2.Size.Width, dist);
                    splitContainer.FixedPanel = FixedPanel.None;
                }
                GPSHistoryEventV2 loc = (GPSHistoryEventV2)evt.HistoryEvent;

                map.Map.ClearUsers();

                List<HistoryEventV2> events = new List<HistoryEventV2>();
                events.Add(loc);

                // The map is cleared and then shows only this one event as an archived track for
                // its user, selected and centred on its coordinates.
                map.DispatchController.GPSController.SubscriberGPSStatusManager.TrackStatus(loc);
                map.Map.AddArchivedUser(loc.user, events);
                map.Map.SelectedUser = loc.user;
                map.Map.Position = new PointLatLng(loc.lat, loc.lon);
            }
            else if (evt.HistoryEvent is AudioHistoryEventV2)
            {
                splitContainer.Panel2.Controls.Clear();

                audioPlayer.ResetPlaybackPosition();
                audioPlayer.Enabled = true;
                splitContainer.Panel2.Controls.Add(audioPlayer);
                splitContainer.Panel2Collapsed = false;
                splitContainer.IsSplitterFixed = true;

                // The audio pane is fixed 75 pixels above the bottom, so a height of 358 puts the
                // splitter at 283. Panel2 is the fixed panel, so resizing the form grows the list
                // instead.
                splitContainer.SplitterDistance = splitContainer.Height - 75;
                splitContainer.Panel2.Size = new Size(splitContainer.Panel2.Size.Width, 200);

                splitContainer.FixedPanel = FixedPanel.Panel2;

                AudioHistoryEventV2 audioHist = (AudioHistoryEventV2)evt.HistoryEvent;
                // The file path comes from the manager and the audio event. If opening it throws,
                // the player is disabled, and the row stays selectable.
                string path = DispatchController.GetDBPathFromAudioEvent(manager, audioHist);


                try
                {
                    audioPlayer.OpenFile(path);
                }
                catch
                {
                    audioPlayer.Enabled = false;
                }
            }
            else if (evt.HistoryEvent is TextHistoryEventV2)
            {
                splitContainer.FixedPanel = FixedPanel.None;
                splitContainer.Panel2Collapsed = false;
                splitContainer.IsSplitterFixed = false;
                splitContainer.Panel2.Controls.Clear();
                splitContainer.Panel2.Controls.Add(txtTextMsg);

                TextHistoryEventV2 textEvt = (TextHistoryEventV2)evt.HistoryEvent;
                // Shows the message prefixed with its timestamp in parentheses.
                txtTextMsg.Text = "(" + textEvt.timestamp.ToString() + ") " + textEvt.text;

                int dist = textMsgSplitterPos;

                if (dist == 0)
                {
                    dist = (int)(splitContainer.Height * 0.6);
                }

                splitContainer.SplitterDistance = dist;
                splitContainer.Panel2.Size = new Size(splitContainer.Panel2.Size.Width, dist);

            }
            else if (evt.HistoryEvent is GeoFenceConditionHistoryEvent)
            {

                splitContainer.Panel2Collapsed = false;
                splitContainer.IsSplitterFixed = false;
                if (splitContainer.Panel2.Controls.Count == 0 || splitContainer.Panel2.Controls[0] != map)
                {
                    splitContainer.Panel2.Controls.Clear();
                    splitContainer.Panel2.Controls.Add(map);

                    int dist = mapsSplitterPos;

                    if (dist == 0)
                    {
                        dist = (int)(splitContainer.Height * 0.6);
                    }

                    splitContainer.SplitterDistance = dist;
                    splitContainer.Panel2.Size = new Size(splitContainer.Panel2.Size.Width, dist);
                    splitContainer.FixedPanel = FixedPanel.None;
                }

                var condEvt = (GeoFenceConditionHistoryEvent) evt.HistoryEvent;

                // The region's first corner is used as the point shown for the condition.
                var regionPos = new PointLatLng(condEvt.Region.Lat1, condEvt.Region.Lng1);
                

                

                map.Map.Position = regionPos;

                double zoom = map.Map.Zoom;

                map.Map.ClearUsers();

                List<HistoryEventV2> events = new List<HistoryEventV2>();
                // Built from the condition's timestamp, user, channel and zone, with the region
                // corner as its coordinates, so the map can draw it as a one-point track like a
                // GPS event.
                events.Add(new GPSHistoryEventV2(condEvt.timestamp, condEvt.user, condEvt.chan, condEvt.zone, 
                    (float)regionPos.Lat, (float)regionPos.Lng, 0));

                map.Map.AddArchivedUser(condEvt.user, events);
                map.Map.SelectedUser = condEvt.user;
                map.Map.Position = regionPos;
            }
            else
            {
                splitContainer.Panel2.Controls.Clear();
                splitContainer.Panel2Collapsed = true;
            }

            lastHistoryEvent = evt.HistoryEvent;
        }

        /// <summary>
        /// Runs once the form is visible. If the database cannot be read, the user is told, the
        /// failure is logged and the form closes. Otherwise, a missing licence is reported and the
        /// form closes. Closing from here sees a null licence as Yes, so no question is asked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DatabaseViewerForm_Shown(object sender, EventArgs e)
        {
            bool closing = false;

            if (DatabaseManager != null)
            {
                try
                {
                    DatabaseManager.TestDatabaseCanRead();
                }
                catch(Exception ex)
                {
                    KryptonMessageBox.Show(this, "Unable to read files from this database location.", "Insufficient Permissions", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    string dbDir = DatabaseManager != null ? DatabaseManager.RootPath : "<null>";
                    FileLogLib.FileLog.Error("Database cannot read from location '" + dbDir + "' : " + ex);
                    Close();
                    closing = true;
                }
            }


            if (!closing)
            { 
                if(licenseSettings == null)
                {
                    KryptonMessageBox.Show(this, "Missing software license. Please launch dispatch and import a software license.", "Missing License", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Clicking the magnifier switches the table between small and large display; any size
        /// other than small becomes small.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lblSearchInactive_MouseClick(object sender, MouseEventArgs e)
        {
            if(lstDatabaseView.Table.DisplaySize == TableDisplaySize.SMALL)
            {
                lstDatabaseView.Table.DisplaySize = TableDisplaySize.LARGE;
            }
            else
            {
                lstDatabaseView.Table.DisplaySize = TableDisplaySize.SMALL;
            }
        }

        /// <summary>
        /// Replaces whatever was stored for that page with the keys checked now.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void storeSelectedHistoryItems(int pageIndex)
        {
            selectedHistoryItems[pageIndex] = lstDatabaseView.AllCheckedPrimaryKeys;
        }

        /// <summary>
        /// A page with no stored entry keeps the state that LoadData gave it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void repopulateSelectedHistoryItems(int pageIndex)
        {
            if (selectedHistoryItems.ContainsKey(pageIndex))
            {
                List<long> keys = null;

                if (selectedHistoryItems.TryGetValue(pageIndex, out keys))
                {
                    lstDatabaseView.AllCheckedPrimaryKeys = keys;
                }
            }
        }

        /// <summary>
        /// Called by each new search and each database change, because page numbers then refer to
        /// different records.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void clearSelectedHistoryItems()
        {
            selectedHistoryItems.Clear();
        }

        #region Time Selector Options

        /// <summary>
        /// Time interval which uses values in the display to the user.
        /// </summary>
        class CustomInterval : AbstractTimeIntervalCalculator, TimeIntervalCalculator
        {

            /// <summary>
            /// The four ribbon pickers are held, not their values, so each range request reads what
            /// they show at that moment.
            /// </summary>
            private KryptonRibbonGroupDateTimePicker startDate;
            private KryptonRibbonGroupDateTimePicker startTime;
            private KryptonRibbonGroupDateTimePicker endDate;
            private KryptonRibbonGroupDateTimePicker endTime;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CustomInterval(KryptonRibbonGroupDateTimePicker startDate, KryptonRibbonGroupDateTimePicker startTime,
                KryptonRibbonGroupDateTimePicker endDate, KryptonRibbonGroupDateTimePicker endTime)
            {
                this.startDate = startDate;
                this.startTime = startTime;
                this.endDate = endDate;
                this.endTime = endTime;
            }

            /// <summary>
            /// Ignores its argument. The date comes from the start date picker and the time of day
            /// from the start time picker: a date D with 14:30:00 in the time picker gives D at
            /// 14:30.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override DateTime getStart(DateTime start)
            {
                start = startDate.Value.Date;
                var time = startTime.Value.TimeOfDay;

                start = start.Add(time);

                return start;
            }

            /// <summary>
            /// Same combination for the end: the end date picker supplies the date and the end time
            /// picker the time of day.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override DateTime getEnd(DateTime end)
            {
                end = endDate.Value.Date;
                var time = endTime.Value.TimeOfDay;

                end = end.Add(time);

                return end;
            }

            /// <summary>
            /// The menu label passes through the translation table.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return MultiLanguageSupportLib.TranslationTable.Translate("Custom Interval");
            }
        }

        partial class ToolStripItemIntervalWrapper : KryptonContextMenuItem
        {
            /// <summary>
            /// The menu item's text is set from this calculator when the item is built and again
            /// each time the time menu opens.
            /// </summary>
            public TimeIntervalCalculator interval;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ToolStripItemIntervalWrapper(TimeIntervalCalculator interval)
            {
                this.interval = interval;
                UpdateText();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void UpdateText()
            {
                // The calculator is asked for the interval at the current moment before its text
                // is read; the returned range itself is not kept.
                interval.GetTimeInterval(DateTime.Now);
                this.Text = ToString();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return interval.ToString();
            }
        }

        #endregion


        /// <summary>
        /// Pairs an event type with a display name; ToString returns the name, so list controls
        /// show it.
        /// </summary>
        class TypeFilterWrapper
        {
            public Type type;
            public string displayName;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public TypeFilterWrapper(Type type, string displayName)
            {
                this.displayName = displayName;
                this.type = type;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            override public string ToString()
            {
                return displayName;
            }
        }

        #region Add Note
        /// <summary>
        /// A menu item labelled Add Note that carries the row it was built for. The click handler
        /// then knows its target even if the selection changes while the menu is open.
        /// </summary>
        class AddNoteItem : ToolStripMenuItem
        {
            public TurboVuiRow row;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AddNoteItem(TurboVuiRow row) : base("Add Note")
            {
                this.row = row;    
            }
        }
        #endregion

        /// <summary>
        /// A recent-list entry carrying the folder path that a click opens. Its text is shorthand,
        /// which this form sets to the same full path.
        /// </summary>
        class RecentDBDocItem : KryptonRibbonRecentDoc
        {
            public string FilePath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public RecentDBDocItem(string path, string shorthand)
            {
                FilePath = path;
                this.Text = shorthand;
            }
        }
    }
}
