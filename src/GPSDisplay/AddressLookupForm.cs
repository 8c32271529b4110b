/*
 * Looks up an address on a background pool and lists visible subscribers by their distance from
 * it. A search starts from the four text fields and the country box (FindLocationForAddress) or
 * from a point (FindAddressForLocation). Each search is queued as a task on the single-thread
 * pool, and its callback routes control updates through UIHandler.Instance. The distance table is
 * rebuilt whenever a location resolves or visibility changes, and rows are updated in place on GPS
 * status reports. The form raises OnAddressLocationChange after each resolution, clear, selection
 * change or relevant update. The last searched address lives in static fields, so a new instance
 * of the form starts with it filled in.
 */
using FileLogLib;
using GPSHandler;
using Selravel.GUI;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TurboVUi;
using XPTable.Models;
using XPTable.Sorting;
using SelvoRix;
using ComponentFactory.Krypton.Toolkit;
using UtilitySource;

namespace GPSDisplay
{
    public partial class AddressLookupForm : Form
    {
        /// <summary>
        /// User has changed address in AddressLookupForm
        /// </summary>
        public event Action OnAddressLocationChange;

        /// <summary>
        /// The injected collaborators are checked for null in the constructor. The form subscribes
        /// to the two managers and must unsubscribe from them when it closes.
        /// </summary>
        private readonly IReverseGeocoder iReverseGeocoder;
        private readonly SubscriberGPSStatusManager gpsStatusManager;
        private readonly IDistanceConvert distanceConverter;
        private readonly IThreadPool threadPool;
        private readonly SubscriberGPSVisibilityManager visibilityManager;

        /// <summary>
        /// Static fields, so they are shared by every instance of the form and outlive it.
        /// SetFieldsLastValue writes them and GetFieldsLastValue copies them back into the
        /// controls.
        /// </summary>
        private static string LastStreet = "";
        private static string LastState = "";
        private static string LastCity = "";
        private static string LastZip = "";
        private static CountryEnum LastCountry = CountryEnum.US;

        /// <summary>
        /// For the design mode viewer...
        /// </summary>
        public AddressLookupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent has already created
        /// columnModel, cmbCountry and loadingCircle1 before any line here uses them.
        /// </summary>
        public AddressLookupForm(IReverseGeocoder iReverseGeocoder,
            SubscriberGPSStatusManager gpsStatusManager, IDistanceConvert distanceConverter,
            SubscriberGPSVisibilityManager visibilityManager) : this()
        {
            if(iReverseGeocoder == null) throw new ArgumentNullException("iReverseGeocoder");
            if(gpsStatusManager == null) throw new ArgumentNullException("gpsStatusManager");
            if(distanceConverter == null) throw new ArgumentNullException("distanceConverter");
            if(visibilityManager == null) throw new ArgumentNullException("visibilityManager");

            // Column 1 holds the distance text, so DistanceCompare decides the order whenever the
            // table is sorted on that column.
            columnModel.Columns[1].Comparer = typeof(DistanceCompare);
            columnModel.Columns[1].Sortable = true;

            // Each form gets its own pool, which is disposed in AddressLookupForm_FormClosed.
            threadPool = new SingleThreadPool();

            this.distanceConverter = distanceConverter;
            this.iReverseGeocoder = iReverseGeocoder;
            this.gpsStatusManager = gpsStatusManager;
            // subscribe to status updates
            gpsStatusManager.OnStatusChanged += gpsStatusManager_OnStatusChanged;

            this.visibilityManager = visibilityManager;
            visibilityManager.OnGPSVisibilityChanged += visibilityManager_OnGPSVisibilityChanged;

            // The items must exist before GetFieldsLastValue, because the CountryEnumUI setter
            // searches these items for the saved country. Index 0 (USA) stays selected if no item
            // matches.
            cmbCountry.Items.Add(new CountryItem("USA", CountryEnum.US));
            cmbCountry.Items.Add(new CountryItem("Canada", CountryEnum.Canada));
            cmbCountry.SelectedIndex = 0;

            GetFieldsLastValue();

            // These values replace the spinner sizes set by the designer.
            loadingCircle1.InnerCircleRadius = 18;
            loadingCircle1.OuterCircleRadius = 20;
            loadingCircle1.RotationSpeed = 20;
            loadingCircle1.NumberSpoke = 50;

            // Closing is handled twice: FormClosing clears the form, then FormClosed detaches the
            // manager handlers and disposes the pool.
            FormClosed += new FormClosedEventHandler(AddressLookupForm_FormClosed);
        }

        /// <summary>
        /// Receives a position report and runs the whole body through UIHandler.Instance.Invoke,
        /// because it changes table rows and may raise the form's event.
        /// </summary>
        private void gpsStatusManager_OnStatusChanged(SubscriberGPSStatusEventArgs result)
        {
            UIHandler.Instance.Invoke((MethodInvoker)delegate
            {
                bool hasSortChanged = false;
                bool needsEvent = false;

                // Each row belonging to the reporting user recomputes its distance from the new
                // latitude and longitude.
                foreach (SubscriberDistanceRow row in tableModel.Rows)
                {
                    if (row.ToUser.IsEqualTo(result.User))
                    {
                        row.UpdateDistance(result.Lat, result.Lon);
                        hasSortChanged = true;
                    }

                    // This depends only on the report and the current selection, so needsEvent is
                    // true whenever the reporting user is selected and the table has at least one
                    // row.
                    if (result.User.IsEqualTo(SelectedUser))
                    {
                        needsEvent = true;
                    }
                }

                // the distance rows need to be sorted again
                if (hasSortChanged)
                {
                    // A changed distance can move a row, so the table is sorted again on the
                    // distance column in ascending order.
                    table1.Sort(1, SortOrder.Ascending, true);
                }

                if (needsEvent)
                {
                    RaiseEvent();
                }
            });
        }

        /// <summary>
        /// Visibility changes add or remove rows, so the table is rebuilt from scratch. With no
        /// resolved address there is nothing to measure from, so only the event is raised.
        /// </summary>
        private void visibilityManager_OnGPSVisibilityChanged(object sender, GPSVisibleChangedEvent e)
        {
            // add or remove a row for this vehicle
            // based on item status
            if (AddressLocation != null)
            {
                ReCreateDistanceRows(AddressLocation);
            }
            RaiseEvent();
        }
        /// <summary>
        /// Detaches both handlers, so the managers stop calling back into this closed form.
        /// </summary>
        private void AddressLookupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            gpsStatusManager.OnStatusChanged -= gpsStatusManager_OnStatusChanged;
            visibilityManager.OnGPSVisibilityChanged -= visibilityManager_OnGPSVisibilityChanged;
            threadPool.Dispose();
        }

        /// <summary>
        /// Completion callback for AddressToPointTask. It touches controls only through
        /// UIHandler.Instance or UpdateUIForLocation.
        /// </summary>
        private void OnAddressToPointFinished(TaskResult item)
        {
            UIHandler.Instance.Invoke((MethodInvoker)delegate
            {
                loadingCircle1.Visible = false;
            });

            Location location = null;

            try
            {
                // Any exception thrown here, including a failed cast, is logged and leaves
                // location null. UpdateUIForLocation then shows the "could not get location"
                // message.
                var task = (AddressToPointTask)item.Finish();
                location = task.Location;

                // When the geocoder altered the address, its corrected fields are written back to
                // the text boxes. This uses BeginInvoke rather than Invoke.
                if (task.Address_Has_Changed)
                {
                    UIHandler.Instance.BeginInvoke((MethodInvoker)delegate
                    {
                        Street = task.Street_Change;
                        City = task.City_Change;
                        State = task.State_Change;
                        Zipcode = task.Zipcode_Change;
                    });
                }
            }
            catch (Exception ex)
            {
                FileLog.Error("Exception resolving Address to Point: " + ex);
            }

            // Runs after the try in every case, so the spinner is hidden and the result, null or
            // not, reaches the UI.
            UpdateUIForLocation(location);
        }

        /// <summary>
        /// Completion callback for PointToAddressTask. It mirrors OnAddressToPointFinished, but its
        /// result is an Address rather than a Location.
        /// </summary>
        private void OnPointToAddressResolved(TaskResult item)
        {
            UIHandler.Instance.Invoke((MethodInvoker)delegate
            {
                loadingCircle1.Visible = false;
            });

            Address address = null;

            try
            {
                // Finish returns the completed task. A null Address, from a GeocodingException
                // inside the task or from an exception here, leads to the failure message.
                var task = (PointToAddressTask)item.Finish();

                address = task.Address;
            }
            catch (Exception ex)
            {
                FileLog.Error("Exception resolving Point to Address : " + ex);
            }

            UpdateUIForAddress(address);
        }

        /// <summary>
        /// If called off the UI thread, it re-enters itself through UIHandler.Instance.Invoke and
        /// returns. Only the inner call changes controls.
        /// </summary>
        private void UpdateUIForAddress(Address address)
        {
            if (this.InvokeRequired)
            {
                UIHandler.Instance.Invoke((MethodInvoker)delegate
                {
                    UpdateUIForAddress(address);
                });

                return;
            }

            if (address == null)
            {
                KryptonMessageBox.Show(this, "Could not get address at the specified location.",
                    "Address Lookup", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Street = address.Street;
                City = address.City;
                // Prefers the full state name and falls back to the abbreviation when the full
                // name is null or empty.
                State = !string.IsNullOrEmpty(address.State) ? address.State : address.StateAbbreviated;
                Zipcode = address.PostalCode;
                // A country named "UnitedStates" or coded "US" is the US; any other maps to
                // Canada, because those are the only two choices.
                CountryEnumUI = address.Country.Contains("UnitedStates") || address.Country == "US" ? CountryEnum.US : CountryEnum.Canada;
                // The location comes from the geocoder's result, not from the point that was
                // requested. Rows are measured from it, and the filled fields are saved as the
                // last values for the next form.
                AddressLocation = new Location(address.Latitude, address.Longitude);
                ReCreateDistanceRows(AddressLocation);
                SetFieldsLastValue();
            }

            RaiseEvent();
        }
        /// <summary>
        /// Same thread re-entry as UpdateUIForAddress. AddressLocation is set even when null, so a
        /// failed lookup clears the previous location.
        /// </summary>
        private void UpdateUIForLocation(Location location)
        {
            if(this.InvokeRequired)
            {
                UIHandler.Instance.Invoke((MethodInvoker)delegate
                {
                    UpdateUIForLocation(location);
                });

                return;
            }

            AddressLocation = location;

            if(AddressLocation == null)
            {
                KryptonMessageBox.Show(this, "Could not get location of address.",
                    "Address Lookup", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                ReCreateDistanceRows(AddressLocation);
            }

            RaiseEvent();
        }

        #region Public Properties

        public string Street
        {
            get
            {
                return this.streetTxt.Text;
            }
            set
            {
                this.streetTxt.Text = value;
            }
        }
        public string City
        {
            get
            {
                return this.cityTxt.Text;
            }
            set
            {
                this.cityTxt.Text = value;
            }
        }
        public string State
        {
            get
            {
                return this.stateTxt.Text;
            }
            set
            {
                this.stateTxt.Text = value;
            }
        }
        /// <summary>
        /// Read-only. Returns "USA" or "Canada" from the selected CountryItem, or "" when nothing
        /// is selected. This string is what the address search passes to the geocoder.
        /// </summary>
        public string Country
        {
            get
            {
                if (cmbCountry.SelectedIndex > -1)
                {
                    var item = cmbCountry.Items[cmbCountry.SelectedIndex] as CountryItem;

                    if (item.Country == CountryEnum.US)
                        return "USA";
                    else
                        return "Canada";
                }
                else
                    return "";
            }
        }
        public string Zipcode
        {
            get
            {
                return this.zipTxt.Text;
            }
            set
            {
                this.zipTxt.Text = value;
            }
        }
        public Location AddressLocation { get; private set; }
        /// <summary>
        /// Getter: the user of the first selected row, or null with no selection. Setter: selects
        /// the row whose user matches, or clears the selection on null.
        /// </summary>
        public User SelectedUser
        {
            get
            {
                if (table1.SelectedItems.Length > 0)
                {
                    SubscriberDistanceRow row = table1.SelectedItems[0] as SubscriberDistanceRow;

                    return row.ToUser;
                }
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    // The selection is cleared before each match, so at most one row ends up
                    // selected. If several rows match, the last one wins.
                    foreach (SubscriberDistanceRow row in tableModel.Rows)
                    {
                        if (row.ToUser.IsEqualTo(value))
                        {
                            tableModel.Selections.Clear();
                            // Selects cells 0 through 2 of the matched row's index.
                            tableModel.Selections.AddCells(row.Index, 0, row.Index, 2);
                        }
                    }
                }
                else
                {
                    tableModel.Selections.Clear();
                }
            }
        }
        /// <summary>
        /// The distance cell text of the first selected row, as shown in the table, or "" with no
        /// selection.
        /// </summary>
        public string SelectedDistance
        {
            get
            {
                if (table1.SelectedItems.Length > 0)
                {
                    SubscriberDistanceRow row = table1.SelectedItems[0] as SubscriberDistanceRow;

                    return row.Cells[1].Text;
                }
                else
                    return "";
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike ClearUI, this also forgets the resolved location and notifies listeners. It
        /// leaves the country box and the static last values unchanged.
        /// </summary>
        public void ClearForm()
        {
            ClearUI();
            AddressLocation = null;
            RaiseEvent();
        }
        /// <summary>
        /// Copies the current field values, including the selected country, into the static fields
        /// shared by all instances.
        /// </summary>
        private void SetFieldsLastValue()
        {
            LastStreet = Street;
            LastCity = City;
            LastState = State;
            LastZip = Zipcode;
            LastCountry = CountryEnumUI;
        }

        /// <summary>
        /// Getter assumes an item is selected and reads its CountryEnum. Setter selects the first
        /// item with that value and leaves the selection unchanged if none matches.
        /// </summary>
        private CountryEnum CountryEnumUI
        {
            get
            {
                var item = (CountryItem)cmbCountry.Items[cmbCountry.SelectedIndex];
                return item.Country;
            }
            set
            {
                for (int i = 0; i < cmbCountry.Items.Count; i++)
                {
                    var item = (CountryItem)cmbCountry.Items[i];
                    if (item.Country == value)
                    {
                        cmbCountry.SelectedIndex = i;
                        return;
                    }
                }

            }
        }
        /// <summary>
        /// Restores the values saved by the last search or lookup. The constructor calls it after
        /// the country items are added.
        /// </summary>
        private void GetFieldsLastValue()
        {
            Street = LastStreet;
            City = LastCity;
            State = LastState;
            Zipcode = LastZip;
            CountryEnumUI = LastCountry;
        }
        /// <summary>
        /// Saves the fields before searching, so the next form opens with this query even if the
        /// lookup fails.
        /// </summary>
        private void findAddressBtn_Click(object sender, EventArgs e)
        {
            SetFieldsLastValue();
            FindLocationForAddress();
        }
        /// <summary>
        /// Shows the spinner and queues a task built from the current field values.
        /// OnAddressToPointFinished receives the result and hides the spinner again.
        /// </summary>
        private void FindLocationForAddress()
        {
            loadingCircle1.Visible = true;

            var task = new AddressToPointTask(iReverseGeocoder, this.Street, this.City,
                this.Zipcode, this.State, this.Country);

            threadPool.QueueUserWorkItem(task, OnAddressToPointFinished);
        }
        /// <summary>
        /// Reverse lookup entry point: clears the form (which raises the event once), then queues
        /// PointToAddressTask. UpdateUIForAddress fills the fields when it resolves.
        /// </summary>
        public void FindAddressForLocation(double lat, double lon)
        {
            ClearForm();

            loadingCircle1.Visible = true;

            var task = new PointToAddressTask(iReverseGeocoder, lat, lon);

            threadPool.QueueUserWorkItem(task, OnPointToAddressResolved);
        }
        #endregion

        #region Private
        
        /// <summary>
        /// Rebuilds the table on the UI thread. Rows are replaced rather than updated, so a
        /// subscriber whose visibility changed appears or disappears.
        /// </summary>
        private void ReCreateDistanceRows(Location location)
        {
            UIHandler.Instance.Invoke((MethodInvoker)delegate
            {
                // Starting empty means rows for hidden subscribers, or ones no longer reported, do
                // not linger.
                tableModel.Rows.Clear();

                var statusList = gpsStatusManager.GetAllGPSStatus();

                foreach (var status in statusList)
                {
                    // show rows only for visible subscribers
                    if (visibilityManager.IsVisible(status.User))
                    {
                        var subscriberRow = new SubscriberDistanceRow(location, distanceConverter,
                            status.User, status.Lat, status.Lon);

                        tableModel.Rows.Add(subscriberRow);
                    }
                }

                // Sorts ascending by distance, so the nearest visible subscriber is listed first.
                table1.Sort(1, SortOrder.Ascending, true);
            });
        }
        /// <summary>
        /// Marshals to the UI thread in the same way as the UpdateUI methods, so handlers of
        /// OnAddressLocationChange always run there. Having no subscribers is allowed.
        /// </summary>
        private void RaiseEvent()
        {
            if (this.InvokeRequired)
            {
                UIHandler.Instance.Invoke((MethodInvoker)delegate
                {
                    RaiseEvent();
                });

                return;
            }

            Console.WriteLine("OnAddressLocationChange");
            if (OnAddressLocationChange != null)
            {
                OnAddressLocationChange();
            }
        }
        /// <summary>
        /// Enter in any of the four address text boxes starts the same search as the button. Other
        /// keys are ignored.
        /// </summary>
        private void HandleKeyEvent(KeyEventArgs args)
        {
            if (args.KeyCode == Keys.Return)
            {
                FindLocationForAddress();
            }
        }
        #endregion

        #region Event Handlers
        private void streetTxt_KeyUp(object sender, KeyEventArgs e)
        {
            HandleKeyEvent(e);
        }
        private void stateTxt_KeyUp(object sender, KeyEventArgs e)
        {
            HandleKeyEvent(e);
        }
        private void cityTxt_KeyUp(object sender, KeyEventArgs e)
        {
            HandleKeyEvent(e);
        }
        private void zipTxt_KeyUp(object sender, KeyEventArgs e)
        {
            HandleKeyEvent(e);
        }
        /// <summary>
        /// Clearing on close empties the fields and raises the event, so listeners see a null
        /// AddressLocation. The static last values are left intact.
        /// </summary>
        private void AddressLookupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearForm();
        }
        /// <summary>
        /// Empties the four text fields and the table, and puts focus back on the street field. It
        /// does not change AddressLocation or raise the event.
        /// </summary>
        private void ClearUI()
        {
            this.cityTxt.Text = "";
            this.stateTxt.Text = "";
            this.streetTxt.Text = "";
            this.zipTxt.Text = "";

            tableModel.Rows.Clear();
            streetTxt.Focus();
        }
        #endregion

        /// <summary>
        /// The Clear button uses ClearUI only, so the resolved location and listeners are left as
        /// they were.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearUI();
        }

        /// <summary>
        /// Splits the table width, minus a fixed margin, equally between the two columns. Integer
        /// division drops any odd pixel.
        /// </summary>
        private void table1_Resize(object sender, EventArgs e)
        {
            // split the available width between both columns
            int m = 30;
            // For example, a width of 470 gives 470 - 30 = 440, so each column is set to 220. A
            // width of 471 gives 441, which also yields 220 each.
            var width = table1.Width - m;
            table1.ColumnModel.Columns[0].Width = width / 2;
            table1.ColumnModel.Columns[1].Width = width / 2;

        }

        private void table1_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            RaiseEvent();
        }

        /// <summary>
        /// A pool task for the reverse lookup. It stores the point and exposes the resolved Address
        /// once the task has run.
        /// </summary>
        private class PointToAddressTask : ITaskItem
        {
            private readonly IReverseGeocoder geocoder;
            private readonly double lat;
            private readonly double lon;

            public Address Address { get; private set; }

            /// <summary>
            /// Only the geocoder is checked for null. Any latitude and longitude values are
            /// accepted.
            /// </summary>
            public PointToAddressTask(IReverseGeocoder geocoder, double lat, double lon)
            {
                if (geocoder == null) throw new ArgumentNullException("Geocoder cannot be null");

                this.geocoder = geocoder;
                this.lat = lat;
                this.lon = lon;
            }

            public void Cancel() { }
            /// <summary>
            /// A geocoding error yields a null Address, so the caller shows the failure message.
            /// Other exceptions are not caught here.
            /// </summary>
            public void AsyncProcessTask()
            {
                try
                {
                    Address address = geocoder.LocationToAddress(GeocodeAccuracyHint.Address, new Location(lat, lon));
                    Address = address;
                }
                catch (GeocodingException)
                {
                    Address = null;
                }
            }
        }
        /// <summary>
        /// A pool task for the forward lookup. It resolves the stored address fields to a Location
        /// and records any corrections the geocoder reports.
        /// </summary>
        private class AddressToPointTask : ITaskItem
        {
            private readonly IReverseGeocoder geocoder;
            private readonly string Street;
            private readonly string City;
            private readonly string Zipcode;
            private readonly string State;
            private readonly string Country;

            public AddressToPointTask(IReverseGeocoder geocoder, string street, string city,
                    string zipcode, string state, string country)
            {
                if (geocoder == null) throw new ArgumentNullException("Geocoder cannot be null");

                this.geocoder = geocoder;

                // Null inputs become empty strings, so the Address built in FindAddress never
                // carries null fields.
                this.Street = street ?? "";
                this.State = state ?? "";
                this.City = city ?? "";
                this.Zipcode = zipcode ?? "";
                this.Country = country ?? "";
            }

            public void AsyncProcessTask()
            {
                FindAddress();
            }
            public void Cancel() { }

            /// <summary>
            /// Builds an Address from the stored fields and asks the geocoder for its coordinates.
            /// Exceptions from the geocoder are not caught here.
            /// </summary>
            public void FindAddress()
            {
                Address address = new Address();
                address.Street = this.Street;
                address.City = this.City;
                address.State = this.State;
                address.PostalCode = this.Zipcode;
                address.Country = this.Country;

                var hasChanged = false;

                // hasChanged starts false and is passed by reference. A true value back means the
                // geocoder altered the address.
                var resultAddress = geocoder.AddressToLocation(address, ref hasChanged);

                Location = new Location(resultAddress.Latitude, resultAddress.Longitude);

                Address_Has_Changed = hasChanged;

                // The *_Change properties are set only when the geocoder reports a change, and
                // stay null otherwise. OnAddressToPointFinished reads them only in that case.
                if (hasChanged)
                {
                    Street_Change = resultAddress.Street;
                    City_Change = resultAddress.City;
                    State_Change = resultAddress.State;
                    Zipcode_Change = resultAddress.PostalCode;
                }
            }
            public Location Location { get; private set; }
            public bool Address_Has_Changed { get; private set; }
            public string Street_Change { get; private set; }
            public string City_Change { get; private set; }
            public string Zipcode_Change { get; private set; }
            public string State_Change { get; private set; }

        }

        /// <summary>
        /// The two countries the combo box offers. Any reverse-geocoded country other than the US
        /// maps to Canada.
        /// </summary>
        private enum CountryEnum
        {
            US,Canada
        }
        /// <summary>
        /// A combo box entry that pairs a display name with its CountryEnum value.
        /// </summary>
        private class CountryItem
        {
            public string Name { get; private set; }
            public CountryEnum Country { get; private set; }

            public CountryItem(string name, CountryEnum country)
            {
                Name = name;
                Country = country;
            }

            /// <summary>
            /// The ComboBox shows each item's ToString, so this name is the text the user sees.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
    }
}
