/*
 * Edits callbox settings: three checkboxes, a short-call threshold in milliseconds, and a table
 * with one CallboxRow per callbox. SettingsToForm fills the controls and rebuilds the rows sorted
 * by radio id. FormToSettings writes the controls back and replaces the whole Callboxes array with
 * new objects built from the rows. UpdateUI recomputes the license label and the button states
 * after every row or selection change. Clicking a GPS cell opens a location picker and updates the
 * row only on OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UiCommon.Settings;
using XPTable.Renderers;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    public partial class CallboxSettingsControl : UserControl, ISettingsControl<CallboxSettings>
    {
        /// <summary>
        /// With the parameterless constructor this stays 0, so Add is disabled because 0 &lt; 0 is
        /// false.
        /// </summary>
        private int licensedCallboxes = 0;

        public CallboxSettingsControl()
        {
            InitializeComponent();

            // The design-time size becomes the minimum, so the anchored table and buttons cannot
            // be squeezed into overlap.
            MinimumSize = Size;
            callboxList.CellClick += CallboxList_CellClick;

            UpdateUI();
        }

        /// <summary>
        /// this() runs first, so its UpdateUI sees a limit of 0; the label and Add button show this
        /// limit at the next UpdateUI, such as from SettingsToForm.
        /// </summary>
        public CallboxSettingsControl(int licensedCallboxes) : this()
        {
            this.licensedCallboxes = licensedCallboxes;
        }

        private void UpdateUI()
        {
            int configuredCallboxes = callboxList.TableModel.Rows.Count;

            // For example, 3 rows with 5 licensed gives "3 out of 5 callboxes configured." and Add
            // enabled; at 5 of 5 Add is disabled.
            licenseLbl.Text = string.Format("{0} out of {1} callboxes configured.", configuredCallboxes, licensedCallboxes);
            addButton.Enabled = configuredCallboxes < licensedCallboxes;
            removeButton.Enabled = (callboxList.SelectedItems.Count() > 0);
        }

        #region ISettingsControl<CallboxSettings> Members

        public void SettingsToForm(CallboxSettings settingsObject)
        {
            ignoreShortCalls.Checked = settingsObject.IgnoreShortCalls;
            showOnNewWindow.Checked = settingsObject.ShowOnNewMap;
            showOnTabPages.Checked = settingsObject.ShowOnGpsTabPages;
            // The control accepts 250 to 20000; any exception from the setter, such as a stored
            // value outside that range, is swallowed and the previous value stays.
            try
            {
                ignoreCallTime.Value = settingsObject.IgnoreCallTime;
            }
            catch { }

            // Clearing first keeps repeated loads from duplicating rows.
            tableModel1.Rows.Clear();
            foreach (var callbox in settingsObject.Callboxes.OrderBy(c => c.RadioId))
            {
                var row = new CallboxRow(callbox);
                tableModel1.Rows.Add(row);
            }

            UpdateUI();
        }

        public void FormToSettings(CallboxSettings settingsObject)
        {
            settingsObject.IgnoreShortCalls = ignoreShortCalls.Checked;
            settingsObject.IgnoreCallTime = (int)ignoreCallTime.Value;
            settingsObject.ShowOnNewMap = showOnNewWindow.Checked;
            settingsObject.ShowOnGpsTabPages = showOnTabPages.Checked;

            // Building new objects means a row removed in the table drops out of the saved
            // settings.
            List<Callbox> newCallboxes = new List<Callbox>();
            foreach (CallboxRow row in callboxList.TableModel.Rows)
            {
                Callbox callbox = new Callbox();
                // Coordinates are narrowed from double to float here.
                callbox.Location.Lat = (float)row.Position.Lat;
                callbox.Location.Lon = (float)row.Position.Lng;
                callbox.Location.Zoom = row.Zoom;
                callbox.RadioId = row.RadioId;
                callbox.AvigilonAlarmName = row.AvigilonAlarmName;
                callbox.AvigilonAlarmNote = row.AvigilonAlarmNote;
                newCallboxes.Add(callbox);
            }
            settingsObject.Callboxes = newCallboxes.ToArray();
        }

        #endregion

        private void addButton_Click(object sender, System.EventArgs e)
        {
            tableModel1.Rows.Add(new CallboxRow());
            UpdateUI();
        }

        private void CallboxList_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            // Only the GPS column reacts; clicks on other columns are left to the table.
            XPTable.Models.Column col = this.columnModel1.Columns[e.Column];
            if (col == gpsCol)
            {
                CallboxRow row = this.tableModel1.Rows[e.Row] as CallboxRow;
                GpsLocationSelectForm selectForm = new GpsLocationSelectForm();
                // A zero position counts as unset, so the picker keeps its own starting view
                // instead of being sent to 0,0.
                if (!row.Position.IsZero)
                {
                    selectForm.Position = row.Position;
                    selectForm.Zoom = row.Zoom;
                }

                var result = selectForm.ShowDialog(this);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    row.Position = selectForm.Position;
                    row.Zoom = selectForm.Zoom;
                }
            }
        }

        private void removeButton_Click(object sender, System.EventArgs e)
        {
            // Only the first selected row is removed.
            if (callboxList.SelectedItems.Length > 0)
            {
                CallboxRow row = callboxList.SelectedItems[0] as CallboxRow;
                tableModel1.Rows.Remove(row);
            }

            UpdateUI();
        }

        private void callboxList_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            UpdateUI();
        }
    }

    /// <summary>
    /// Position and zoom live outside the cells; the GPS cell shows only "Set" or "Not Set".
    /// </summary>
    class CallboxRow : XPTable.Models.Row
    {
        private XPTable.Models.Cell radioId = new XPTable.Models.Cell();
        private XPTable.Models.Cell gps = new XPTable.Models.Cell();
        private XPTable.Models.Cell alarm = new XPTable.Models.Cell();
        private XPTable.Models.Cell alarmNote = new XPTable.Models.Cell();
        private GMap.NET.PointLatLng position = new GMap.NET.PointLatLng(0, 0);
        private double zoom = 0;

        public CallboxRow()
        {
            // Cells are added in the same order as the columns: radio id, GPS, alarm name, alarm
            // note.
            Cells.Add(radioId);
            Cells.Add(gps);
            Cells.Add(alarm);
            Cells.Add(alarmNote);

            RadioId = 1;
            AvigilonAlarmName = "";
            AvigilonAlarmNote = "";
            // Going through the setter gives the GPS cell its "Not Set" text.
            Position = new GMap.NET.PointLatLng(0, 0);
        }

        public CallboxRow(Callbox callbox) : this()
        {
            RadioId = callbox.RadioId;
            Position = new GMap.NET.PointLatLng(callbox.Location.Lat, callbox.Location.Lon);
            Zoom = callbox.Location.Zoom;

            AvigilonAlarmName = callbox.AvigilonAlarmName;
            AvigilonAlarmNote = callbox.AvigilonAlarmNote;
        }

        public uint RadioId
        {
            get
            {
                // The cell may hold a uint from the setter or a value written by the number
                // column, which keeps ids between 1 and 16777215; Convert handles either.
                return Convert.ToUInt32(radioId.Data);
            }

            set
            {
                radioId.Data = value;
            }
        }

        public string AvigilonAlarmName
        {
            get
            {
                return alarm.Text;
            }

            set
            {
                alarm.Text = value;
            }
        }

        public string AvigilonAlarmNote
        {
            get
            {
                return alarmNote.Text;
            }

            set
            {
                alarmNote.Text = value;
            }
        }

        public GMap.NET.PointLatLng Position
        {
            get
            {
                return position;
            }

            set
            {
                position = value;
                // A location at exactly 0,0 is therefore shown as "Not Set".
                if (position.IsZero)
                {
                    gps.Text = "Not Set";
                }
                else
                {
                    gps.Text = "Set";
                }
            }
        }

        public double Zoom
        {
            get;
            set;
        }
    }
}
