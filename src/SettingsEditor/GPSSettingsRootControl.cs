/*
 * Edits a GPSFileSettings object through a map settings panel: the Settings setter pushes values
 * into the controls, and the getter or FormToSettings copies the controls back into the same
 * object. The checked list of map types drives everything else: each check change rebuilds the
 * initially-selected-map combo box and re-runs validation, which shows only the first problem
 * found. Switching to online mode fills the list with the supported map types, while offline mode
 * or an import fills it from the map types in a tile cache database. Importing runs on a
 * background thread behind a modal wait dialog and marshals control updates, dialog closing and
 * message boxes back onto the UI thread.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelvoRix;
using GMap.NET.WindowsForms.Markers;
using GMap.NET;
using System.Diagnostics;
using GMap.NET.CacheProviders;
using System.Threading;

namespace SettingsEditor
{
    public partial class GPSSettingsRootControl : UserControl, ISettingsControl<GPSFileSettings>
    {
        /// <summary>
        /// Modal dialog shown during an import; created on the UI thread before the worker starts
        /// because the worker writes its Info text and closes it.
        /// </summary>
        private LoadingDialog waitDialog;
        /// <summary>
        /// Path chosen in the import file dialog, kept in a field so the worker thread can read it.
        /// </summary>
        private string offlineFilename;
        private Thread thread;
        /// <summary>
        /// The object being edited in place; the access mode handlers write into it immediately,
        /// and null means the control runs on defaults.
        /// </summary>
        private GPSFileSettings settings;
        private DistanceUnit lastSelectedUnits;
        public GPSFileSettings Settings
        {
            // Copies the current control state into the stored object before returning it, so
            // every read reflects the form; returns null when no settings object was given.
            get
            {
                if (settings != null)
                {
                    FormToSettings(settings);
                }
                return settings;
            }
            set
            {
                settings = value;
                if (settings != null)
                {
                    // ShowRoutes false selects the "No Routes" radio button; true selects
                    // straight-line routes.
                    if (settings.ShowRoutes == false)
                    {
                        radShowRoutes.Checked = true;
                    }
                    else
                    {
                        radStraightLineRoutes.Checked = true;
                    }
                    chkShowSelected.Checked = settings.DisplaySelectedUser;
                    checkMapTypes(settings.AllowedMapTypesCopy);
                    // Changing these radio buttons fires their CheckedChanged handlers, so online
                    // mode reloads the supported map types and writes the access mode back into
                    // the object just assigned.
                    radOffline.Checked = (settings.AccessMode == AccessMode.CacheOnly);
                    radOnline.Checked = (settings.AccessMode == AccessMode.ServerAndCache);
                    this.SelectedUnitType = settings.SpeedUnits;

                    // Offline mode replaces the list with the map types stored in the local tile
                    // cache; online mode with the supported types.
                    if (settings.AccessMode == AccessMode.CacheOnly)
                    {
                        QueryLocalDatabase(getLocalDBPath());
                    }
                    else
                    {
                        loadMapTypes();
                    }
                    // Checked a second time because the reload above replaced the list items and
                    // their check states.
                    checkMapTypes(settings.AllowedMapTypesCopy);
                    spnTrackUpdatesMin.Value = (decimal)settings.MinutesToTrackRoutes;
                }
                else
                {
                    // With no settings, three Bing types are listed; loadMapTypes then rebuilds
                    // the list and checks each supported type that was already listed.
                    lstMapType.Items.Add(new MapTypeWrapper(MapType.Bing_Hybrid));
                    lstMapType.Items.Add(new MapTypeWrapper(MapType.Bing_Map));
                    lstMapType.Items.Add(new MapTypeWrapper(MapType.Bing_Satellite));
                    chkShowSelected.Checked = true;
                    spnTrackUpdatesMin.Value = 30;

                    loadMapTypes();
                }
                // Rebuilds the combo box from the final check states before the saved map is
                // selected in it.
                this.updateInitialSelectedMap(-1, false);
                if (settings != null)
                {
                    MapType type = settings.SelectedMapType;
                    // The wrapper is taken from the list, and the combo box holds those same
                    // wrapper instances, so selecting it by reference works; if the saved type is
                    // not checked, the combo box is left without a selection.
                    for (int i = 0; i < lstMapType.Items.Count; ++i)
                    {
                        MapTypeWrapper wrapper = (MapTypeWrapper)lstMapType.Items[i];
                        if (wrapper.type == type)
                        {
                            cmbFirstMap.SelectedItem = wrapper;
                            break;
                        }
                    }
                }
                errorCheck();
            }
        }
        public DistanceUnit SelectedUnitType
        {
            // Maps the combo box text back to a unit; it needs an item to be selected, since index
            // -1 makes the Items indexer throw.
            get
            {
                int index = cmbDistanceUnits.SelectedIndex;
                string item = (string)cmbDistanceUnits.Items[index];

                if (item.Equals("Miles"))
                {
                    return DistanceUnit.Mile;
                }
                else if (item.Equals("Kilometers"))
                {
                    return DistanceUnit.Kilometer;
                }
                else throw new ArgumentException("unhandled type.");
            }
            set
            {
                // The strings here must match those added by loadDistanceTypes, or IndexOf returns
                // -1 and the selection is cleared.
                string item = "";

                switch (value)
                {
                    case DistanceUnit.Mile:
                        item = "Miles";
                        break;
                    case DistanceUnit.Kilometer:
                        item = "Kilometers";
                        break;
                    default:
                        throw new ArgumentException("Unhandled type.");
                }
                
                int index = cmbDistanceUnits.Items.IndexOf(item);
                cmbDistanceUnits.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Returns the map type chosen in the combo box, or null when nothing is selected.
        /// </summary>
        private MapType? getInitiallySelectedMap()
        {
            MapType? retval = null;
            int indx = this.cmbFirstMap.SelectedIndex;

            if (indx > -1)
            {
                retval = ((MapTypeWrapper)this.cmbFirstMap.Items[indx]).type;
            }

            return retval;
        }
        /// <summary>
        /// A type not present in the combo box leaves the current selection unchanged; null clears
        /// it.
        /// </summary>
        private void setInitiallySelectedMap(MapType? mapType)
        {
            if (mapType.HasValue)
            {
                for (int i = 0; i < this.cmbFirstMap.Items.Count; ++i)
                {
                    MapTypeWrapper wrapper = (MapTypeWrapper)this.cmbFirstMap.Items[i];

                    if (wrapper.type == mapType.Value)
                    {
                        this.cmbFirstMap.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                this.cmbFirstMap.SelectedIndex = -1;
            }
        }
        private void uncheckAllMapTypes()
        {
            for (int i = 0; i < this.lstMapType.Items.Count; ++i)
            {
                // Each call fires ItemCheck, which rebuilds the combo box and re-runs validation.
                this.lstMapType.SetItemChecked(i, false);
            }
        }
        /// <summary>
        /// Unchecks everything, then checks each requested type found in the list; requested types
        /// not listed are skipped.
        /// </summary>
        private void checkMapTypes(IEnumerable<MapType> mapTypes)
        {
            this.uncheckAllMapTypes();
            foreach (MapType type in mapTypes)
            {
                int i = 0;
                foreach (object item in this.lstMapType.Items)
                {
                    MapType defined = ((MapTypeWrapper)item).type;
                    if (defined == type)
                    {
                        break;
                    }
                    ++i;
                }
                // The inner loop leaves i equal to the item count when no wrapper matched.
                if (i < this.lstMapType.Items.Count)
                {
                    this.lstMapType.SetItemChecked(i, true);
                }
            }
            this.updateInitialSelectedMap(-1, false);
        }
        /// <summary>
        /// An index of -1 means use the current check states; otherwise the item at index is
        /// treated as having the given state, because the ItemCheck event fires before the list
        /// applies the new state.
        /// </summary>
        private void updateInitialSelectedMap(int index, bool value)
        {
            object prev = cmbFirstMap.SelectedItem;
            bool found = false;

            // Clearing drops the selection, so the previous item is restored below only if it is
            // still checked.
            this.cmbFirstMap.Items.Clear();
            for (int i = 0; i < this.lstMapType.Items.Count; ++i)
            {
                bool check = this.lstMapType.GetItemChecked(i);

                if (i == index)
                {
                    check = value;
                }
                if (check)
                {
                    MapTypeWrapper wrapper = (MapTypeWrapper)this.lstMapType.Items[i];
                    this.cmbFirstMap.Items.Add(wrapper);

                    // Reference comparison works because the combo box is always filled with the
                    // wrapper instances held by the list.
                    if (prev == wrapper)
                    {
                        found = true;
                    }
                }
            }
            if (found)
            {
                this.cmbFirstMap.SelectedItem = prev;
            }
            // Disabled when no map type is checked, since there is nothing to choose.
            this.cmbFirstMap.Enabled = (this.cmbFirstMap.Items.Count > 0);
        }
        private void errorCheck()
        {
            errorCheck(-1, false);
        }
        /// <summary>
        /// Shows only the first failing rule: empty list, then no checked map, then no initially
        /// selected map. Example: with three listed types and only item 1 checked, unchecking item
        /// 1 gives index 1 and state false, so nothing is found and the second message appears.
        /// </summary>
        private void errorCheck(int index, bool state)
        {
            // Called from a worker thread, the check re-enters itself on the UI thread through
            // Invoke.
            if (InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => { errorCheck(index, state); }));
                    return;
                }
                catch
                {
                    // if invoking fails, the check is run directly.
                }
            }

            string errorMsg = "";

            if (string.IsNullOrEmpty(errorMsg))
            {
                if (this.lstMapType.Items.Count == 0)
                {
                    errorMsg = "No offline maps found in database.";
                }
            }

            if (string.IsNullOrEmpty(errorMsg))
            {
                bool found = false;

                for (int i = 0; !found && i < this.lstMapType.Items.Count; ++i)
                {
                    bool check = this.lstMapType.GetItemChecked(i);

                    // Applies the pending state from ItemCheck in place of the list's not yet
                    // updated value.
                    if (i == index)
                    {
                        check = state;
                    }
                    if (!found)
                    {
                        found = check;
                    }
                }
                if (!found)
                {
                    errorMsg = "At least one map type must be selected.";
                }
            }
            if (string.IsNullOrEmpty(errorMsg))
            {
                if (this.cmbFirstMap.SelectedIndex < 0)
                {
                    errorMsg = "Please choose an initially selected map.";
                }
            }

            if (!string.IsNullOrEmpty(errorMsg))
            {
                this.lblError.Text = errorMsg;
                this.lblError.Visible = true;
            }
            else
            {
                this.lblError.Visible = false;
            }
        }
        /// <summary>
        /// Builds visibility flags; only the show-selected flag is ever added, so the result is
        /// NONE or SHOW_SELECTED.
        /// </summary>
        private UserVisibility getVisibility()
        {
            UserVisibility retval = UserVisibility.NONE;

            if (chkShowSelected.Checked)
            {
                retval |= UserVisibility.SHOW_SELECTED;
            }

            return retval;
        }
        /// <summary>
        /// Only the checked map types, in list order.
        /// </summary>
        public List<MapType> SelectedMapTypes
        {
            get 
            {
                List<MapType> retval = new List<MapType>();

                for (int i = 0; i < lstMapType.Items.Count; ++i)
                {
                    MapTypeWrapper wrapper = (MapTypeWrapper)lstMapType.Items[i];
                    MapType type = wrapper.type;

                    if (lstMapType.GetItemChecked(i))
                    {
                        retval.Add(type);
                    }
                }

                return retval;
            }
        }
        /// <summary>
        /// Every listed map type, checked or not.
        /// </summary>
        public List<MapType> MapTypes
        {
            get
            {
                List<MapType> retval = new List<MapType>();

                for (int i = 0; i < lstMapType.Items.Count; ++i)
                {
                    MapTypeWrapper wrapper = (MapTypeWrapper)lstMapType.Items[i];
                    MapType type = wrapper.type;

                    retval.Add(type);
                }

                return retval;
            }
        }
        /// <summary>
        /// Replaces the list with the supported map types; each type that was listed before,
        /// checked or not, comes back checked.
        /// </summary>
        private void loadMapTypes()
        {
            List<MapType> checkedMaps = MapTypes;
            // load default maps...
            lstMapType.Items.Clear();

            IEnumerable<MapType> supported = MapTypeUtil.GetSupportedMapTypes();
            foreach (MapType type in supported)
            {
                MapTypeWrapper wrapper = new MapTypeWrapper(type);
                lstMapType.Items.Add(wrapper);

                if (checkedMaps.Contains(type))
                {
                    lstMapType.SetItemChecked(lstMapType.Items.Count - 1, true);
                }
            }
        }
        public GPSSettingsRootControl()
            : this(null)
        {
        }
        /// <summary>
        /// Distance units are loaded before Settings is assigned, because the setter selects a unit
        /// by its text; MinimumSize takes the designed size.
        /// </summary>
        public GPSSettingsRootControl(GPSFileSettings settings)
        {
            InitializeComponent();

            this.lastSelectedUnits = DistanceUnit.Mile;

            this.MinimumSize = this.Size;

            loadMapTypes();
            loadDistanceTypes();

            Settings = settings;
        }
        private void loadDistanceTypes()
        {
            cmbDistanceUnits.Items.Add("Miles");
            cmbDistanceUnits.Items.Add("Kilometers");
        }
        private void chkShowAvailable_CheckedChanged(object sender, EventArgs e)
        {
            errorCheck();
        }
        private void chkShowUnavailable_CheckedChanged(object sender, EventArgs e)
        {
            errorCheck();
        }
        private void chkShowSelected_CheckedChanged(object sender, EventArgs e)
        {
            errorCheck();
        }
        /// <summary>
        /// Passes the pending check state on, since the list still reports the old state while this
        /// event runs.
        /// </summary>
        private void lstMapType_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            updateInitialSelectedMap(e.Index, (e.NewValue == CheckState.Checked));
            errorCheck(e.Index, (e.NewValue == CheckState.Checked));
        }
        private void cmbFirstMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            errorCheck();
        }
        private void kryptonLinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            // Reading Settings here first copies the form into the settings object, so the dialog
            // starts from the current choices.
            OfflineMapSelectorDialog dialog = new OfflineMapSelectorDialog(this.Settings);
            DialogResult res = dialog.ShowDialog(this);
            StringBuilder sb = new StringBuilder();

            if (res == DialogResult.OK)
            {
                MapType[] defaultMapTypes = dialog.MapTypes;

                // Percent-encoded line feeds separate the mail body's parts; MailTo swaps them for
                // CRLF if the text is shown in a dialog instead.
                string delineator = "%0A%0A";
                sb.Append("Center: " + dialog.MapPosition.ToString() + delineator);
                sb.Append("View: " + dialog.MapView.ToString() + delineator);
                sb.Append("Zoom: " + dialog.MapZoom.ToString() + delineator);

                List<string> layerList = new List<string>();
                foreach (MapType mType in defaultMapTypes)
                {
                    layerList.Add(mType.ToString());
                }

                // Map types are joined with commas into one line, e.g. "Bing_Map,Bing_Satellite".
                string layers = String.Join(",", layerList.ToArray());

                sb.Append(layers + delineator);
            
                this.MailTo("support@mapvendor.example", "Offline Map Request", sb.ToString(), delineator);
            }
        }
        /// <summary>
        /// Builds a mailto URI with subject and body inserted as given and hands it to the shell;
        /// if starting it throws, the body is shown in a dialog with each delineator replaced by a
        /// line break.
        /// </summary>
        public void MailTo(string toMail, string subject, string body, string delineator)
        {
            string mailto = String.Format("mailto:{0}?subject={1}&body={2}", toMail, subject, body);
            bool showInBox = false;
            try
            {
                Process.Start(mailto);
            }
            catch
            {
                //couldn't start up with default email client...
                showInBox = true;
            }
            
            if (showInBox)
            {
                body = body.Replace(delineator, "\r\n");
                OfflineMapSelectionDisplay display = new OfflineMapSelectionDisplay(body);

                display.ShowDialog(this);
            }
        }
        /// <summary>
        /// Returns whether GMap.NET imported the given cache file into its own tile database.
        /// </summary>
        public bool ImportOfflineMap(string offlineSQLiteCachePath)
        {
            bool imported = GMaps.Instance.ImportFromGMDB(offlineSQLiteCachePath);
            return imported;
        }
        /// <summary>
        /// Stops tile caching, empties the memory cache and deletes every tile stored before now
        /// from both caches; a cache that is null is skipped.
        /// </summary>
        public void ClearDB()
        {
            // clear db
            GMaps.Instance.CancelTileCaching();
            GMaps.Instance.MemoryCache.Clear();
            PureImageCache mainCache = GMaps.Instance.PrimaryCache;
            PureImageCache cacheA = GMaps.Instance.SecondaryCache;

            DateTime now = DateTime.Now;
            if (mainCache != null)
            {
                mainCache.DeleteOlderThan(now, null);
            }
            if (cacheA != null)
            {
                cacheA.DeleteOlderThan(now, null);
            }
        }
        private void btnImportOfflineMap_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            DialogResult res = dlg.ShowDialog(this);

            if (res == DialogResult.OK)
            {
                string offlineFilename = dlg.FileName;

                this.offlineFilename = offlineFilename;

                // Selecting offline mode here fires its handler, which enables the import button
                // and sets the settings' access mode to cache-only.
                this.radOffline.Checked = true;

                this.waitDialog = new LoadingDialog();
                this.waitDialog.Info = "Begining to import offline map...";
                // A background thread does not keep the process alive; ShowDialog below blocks the
                // UI until the worker closes the wait dialog.
                this.thread = new Thread(asyncImportOfflineMap);
                this.thread.IsBackground = true;
                this.thread.Start();

                this.waitDialog.ShowDialog(this);
            }
        }
        /// <summary>
        /// Runs on the worker thread: clear the cache, import, then an integrity check only when
        /// the import worked. A failed import takes precedence over a failed check when choosing
        /// the error text.
        /// </summary>
        private void asyncImportOfflineMap()
        {
            string error = "";

            this.waitDialog.Info = "Clearing current cache...";
            this.ClearDB();
            this.waitDialog.Info = "Importing offline map...";

            bool imported = this.ImportOfflineMap(offlineFilename);

            bool integrityCheckSuccess = false;
            if (imported)
            {
                this.waitDialog.Info = "Checking database integrity...";
                integrityCheckSuccess = GPSHandler.GMapQuery.UpgradeDatabase(this.getLocalDBPath());
            }
            if (!imported)
            {
                error = "Failed to import database. Please try again.";
            }
            else if (!integrityCheckSuccess)
            {
                    error = "Failed to perform integrity check. Please try again.";
            }

            if (string.IsNullOrEmpty(error))
            {
                this.waitDialog.Info = "Clean up...";
                // Clears the memory cache again so tiles held in memory from before the import are
                // not shown.
                GMap.NET.Singleton<GMap.NET.GMaps>.Instance.MemoryCache.Clear();

                try
                {
                    // The list and combo box must be updated on the UI thread; an exception here
                    // is only written to the console and the success path continues.
                    this.Invoke(new MethodInvoker(() => { this.QueryLocalDatabase(this.offlineFilename); }));
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
                this.waitDialog.Info = "Complete.";
                this.closeWaitDialog();
                this.showDialog("Offline import complete.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                this.closeWaitDialog();
                this.showDialog(error, "IO Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Re-enters itself on the UI thread when called from the worker; an Invoke failure is
        /// swallowed and the dialog stays as it is.
        /// </summary>
        private void closeWaitDialog()
        {
            if (this.waitDialog != null)
            {
                if (this.InvokeRequired)
                {
                    try
                    {
                        this.Invoke(new MethodInvoker(() => { this.closeWaitDialog(); }));
                    }
                    catch
                    {
                        // occasionally invoke can fail...
                    }
                }
                else
                {
                    // CanClose is set before Close is called.
                    this.waitDialog.CanClose = true;
                    this.waitDialog.Close();
                }
            }
        }
        /// <summary>
        /// Marshals to the UI thread like closeWaitDialog, so the message box is owned by this
        /// control.
        /// </summary>
        private void showDialog(string msg, string caption, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => { this.showDialog(msg, caption, btn, icon); }));
                }
                catch
                {
                    // occasionally invoke can fail...
                }
            }
            else
            {
                ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(this, msg, caption, btn, icon);
            }
        }
        /// <summary>
        /// Returns the GMap.NET cache file path, e.g.
        /// &lt;LocalApplicationData&gt;\GMap.NET\TileDBv5\en\Data.gmdb.
        /// </summary>
        private string getLocalDBPath()
        {
            // get local appdata
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            local = System.IO.Path.Combine(local, "GMap.NET");
            string cachePath = System.IO.Path.Combine(System.IO.Path.Combine("TileDBv5", "en"), "Data.gmdb");
            cachePath = System.IO.Path.Combine(local, cachePath);

            return cachePath;
        }
        /// <summary>
        /// Opens a GMapQuery on the given cache file and returns its statistics; QueryLocalDatabase
        /// treats a null result as no data.
        /// </summary>
        private GMapCacheStats RunQuery(string cacheLocation)
        {
            bool fileExists = File.Exists(cacheLocation);
            GPSHandler.GMapQuery queryObj = new GPSHandler.GMapQuery(cacheLocation);
            GMapCacheStats result = queryObj.RunQuery(cacheLocation);

            return result;
        }
        /// <summary>
        /// Reads the current selection before the list is rebuilt, because adding checked items
        /// fires ItemCheck and rebuilds the combo box.
        /// </summary>
        private void QueryLocalDatabase(string dbFile)
        {
            MapType? selected = this.getInitiallySelectedMap();
            GMapCacheStats results = this.RunQuery(dbFile);
            if (results != null)
            {
                if (this.settings != null)
                {
                    // The statistics are stored on the settings object so they go out with it.
                    this.settings.CacheStats = results;
                }

                this.lstMapType.Items.Clear();
                foreach (MapType t in results.MapTypes)
                {
                    this.lstMapType.Items.Add(new MapTypeWrapper(t));
                    // Every map type found in the cache starts checked.
                    this.lstMapType.SetItemChecked(this.lstMapType.Items.Count - 1, true);
                }
                // attempt to re-select selected map, otherwise just use the first element...
                if (selected.HasValue)
                {
                    bool found = false;

                    for (int i = 0; !found && i < results.MapTypes.Length; ++i)
                    {
                        MapType type = results.MapTypes[i];

                        found = (type == selected);
                    }
                    // Falls back to the first cache type when the previous choice is absent.
                    // Example: previous Bing_Map with cache types Bing_Hybrid and Bing_Satellite
                    // selects Bing_Hybrid.
                    if (!found && results.MapTypes.Length != 0)
                    {
                        selected = results.MapTypes[0];
                    }
                }
                else if (results.MapTypes.Length != 0)
                {
                    selected = results.MapTypes[0];
                }

                this.setInitiallySelectedMap(selected);
            }
            else
            {
                // Without results the list keeps its items but all are unchecked, so validation
                // reports that a map type must be selected.
                this.uncheckAllMapTypes();
            }
        }
        /// <summary>
        /// Acts only when the button becomes checked; the list is not reloaded here.
        /// </summary>
        private void radOffline_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radOffline.Checked)
            {
                this.btnImportOfflineMap.Enabled = true;
                if (this.settings != null)
                {
                    this.settings.AccessMode = AccessMode.CacheOnly;
                }
                
                errorCheck();
            }
        }
        /// <summary>
        /// Saves the checked types and the initial map, reloads the supported types, then re-checks
        /// only the saved ones, since loadMapTypes would otherwise check every type that was
        /// listed.
        /// </summary>
        private void radOnline_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radOnline.Checked)
            {
                MapType? initialSelection = this.getInitiallySelectedMap();

                List<MapType> previouslyChecked = this.SelectedMapTypes;
                this.loadMapTypes();

                this.uncheckAllMapTypes();

                for (int i = 0; i < lstMapType.Items.Count; ++i)
                {
                    MapTypeWrapper wrapper = (MapTypeWrapper)lstMapType.Items[i];

                    if (previouslyChecked.Contains(wrapper.type))
                    {
                        this.lstMapType.SetItemChecked(i, true);
                    }
                }

                // Restores the initial map if it is still in the rebuilt combo box.
                this.setInitiallySelectedMap(initialSelection);


                this.btnImportOfflineMap.Enabled = false;
                this.lstMapType.Enabled = true;
                if (this.settings != null)
                {
                    this.settings.AccessMode = AccessMode.ServerAndCache;
                }
                
                errorCheck();
            }
        }
        /// <summary>
        /// Writes through to the settings object only when one is present.
        /// </summary>
        private void setShowEvents(bool value)
        {
            if (this.settings != null)
            {
                this.settings.ShowEvents = value;
            }
        }
        private void setShowRoutes(bool value)
        {
            if (this.settings != null)
            {
                this.settings.ShowRoutes = value;
            }
        }
        public void SettingsToForm(GPSFileSettings settingsObject)
        {
            this.Settings = settingsObject;
        }

        /// <summary>
        /// Copies the controls into the given object; it must not be null.
        /// </summary>
        public void FormToSettings(GPSFileSettings settingsObject)
        {
            List<MapType> selectedMaps = new List<MapType>();

            foreach (object item in this.lstMapType.CheckedItems)
            {
                MapTypeWrapper wrapper = (MapTypeWrapper)item;
                MapType curType = wrapper.type;
                selectedMaps.Add(curType);
            }
            settingsObject.SetAllowedMapTypes(selectedMaps);
            settingsObject.SpeedUnits = this.SelectedUnitType;
            settingsObject.UserVisibility = this.getVisibility();

            settingsObject.ShowRoutes = this.radStraightLineRoutes.Checked;

            // Events are shown exactly when routes are shown.
            settingsObject.ShowEvents = settingsObject.ShowRoutes;

            MapType? selectedMapType = this.getInitiallySelectedMap();
            // With no initial map chosen, the object keeps its previous SelectedMapType.
            if (selectedMapType.HasValue)
            {
                settingsObject.SelectedMapType = selectedMapType.Value;
            }
            
            AccessMode mode = this.radOffline.Checked ? AccessMode.CacheOnly : AccessMode.ServerAndCache;
            settingsObject.AccessMode = mode;

            // The spinner holds one decimal place up to 2880 minutes, so e.g. 30.5 is stored as
            // 30.5.
            settingsObject.MinutesToTrackRoutes = (double)this.spnTrackUpdatesMin.Value;
        }
        
        /// <summary>
        /// Limits value to the range from min to max; note the argument order. Example: clamp(0,
        /// 2880, 3000) gives 2880 and clamp(0, 10, -5) gives 0.
        /// </summary>
        private double clamp(double min, double max, double value)
        {
            return Math.Min(Math.Max(min, value), max);
        }
    }
}
