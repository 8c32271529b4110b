/*
 * Edits a single geofence condition. The constructor fills the hit-test and condition combo boxes
 * and lists subscriber radios from a DispatchSubscriberList, keeps listening for new ones, and
 * then applies an optional starting condition. The Condition property connects the controls and
 * the settings in both directions. Its setter pushes a FenceConditionFileSettings into the
 * controls and keeps it in fileSettings. Its getter builds a new settings object, passes
 * fileSettings to copy, and then overwrites the edited fields. Most control changes call
 * fireRename, which rebuilds Condition and reports its generated name, and SettingsToForm and
 * FormToSettings route through Condition for ISettingsControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DispatchCore.UserManager;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor
{
    public partial class FenceConditionEditorControl : UserControl, ISettingsControl<FenceConditionFileSettings>
    {
        /// <summary>
        /// Raised with the generated name of the current condition whenever fireRename runs;
        /// nothing is raised while no handler is attached.
        /// </summary>
        public event Rename OnRename;

        /// <summary>
        /// Used by WinForm designer. Don't call this from other constructors, due to a bug in WinForms.
        /// </summary>
        public FenceConditionEditorControl()
            : this(null, null, null, new DispatchSubscriberList(new GatewaySubscriberList(true)), null)
        {
        }

        /// <summary>
        /// The fence this condition belongs to; the Condition getter throws while it is null, which
        /// is the case on the designer constructor path.
        /// </summary>
        private readonly GeoFenceData fenceData;
        /// <summary>
        /// The settings last given to the Condition setter; null until the setter first runs, and
        /// handed to copy by the getter.
        /// </summary>
        private FenceConditionFileSettings fileSettings;
        private ContactSettings contactSettings;
        private GPSFileSettings gpsFileSettings;
        /// <summary>
        /// Used by the Condition getter to convert spnSpeed, which is shown in
        /// gpsFileSettings.SpeedUnits.
        /// </summary>
        private MileUnitConverter mphConverter;

        /// <summary>
        /// Setting SelectedIndex here raises change events that call fireRename, but no OnRename
        /// handler can be attached yet, so the Condition getter does not run before fenceData is
        /// assigned.
        /// </summary>
        public FenceConditionEditorControl(GPSFileSettings settings, ContactSettings contactSettings, FenceConditionFileSettings condition, DispatchSubscriberList subscriberList, GeoFenceData fence)
        {
            InitializeComponent();

            this.contactSettings = contactSettings;
            mphConverter = new MileUnitConverter();
            gpsFileSettings = settings;

            // Keeps the designed size as the minimum, so the control can grow but never shrinks
            // below the designer layout.
            this.MinimumSize = this.Size;

            cmbHitTest.Items.Add(new HitTestWrapper(HitTestType.INSIDE));
            cmbHitTest.Items.Add(new HitTestWrapper(HitTestType.OUTSIDE));

            // A GlobalGeoFenceData fence hides the hit-test combo and the "and" label and leaves
            // it on INSIDE. Any other fence also gets a (blank) HIT_TEST item as the first
            // condition, so the default at index 0 is HIT_TEST there and STOP for a global fence.
            if (fence is SelvoRix.GlobalGeoFenceData)
            {
                cmbHitTest.SelectedIndex = 0;
                this.cmbHitTest.Enabled = false;
                this.cmbHitTest.Visible = false;
                this.lblAnd.Visible = false;
            }
            else
            {
                cmbCondition.Items.Add(new FenceTypeWrapper(FenceType.HIT_TEST, NumberCheck.LESS_THAN, "(blank)"));

            }
            cmbHitTest.SelectedIndex = 0;

            cmbCondition.Items.Add(new FenceTypeWrapper(FenceType.STOP, NumberCheck.GREATER_THAN, "stopped"));
            // The two speed items carry spnSpeed and lblSpeed, which
            // cmbCondition_SelectedIndexChanged moves into the flow panel and makes visible when
            // either item is chosen.
            cmbCondition.Items.Add(new FenceTypeWrapper(FenceType.SPEED, NumberCheck.LESS_THAN, "speed less than", spnSpeed, lblSpeed));
            cmbCondition.Items.Add(new FenceTypeWrapper(FenceType.SPEED, NumberCheck.GREATER_THAN, "speed greater than", spnSpeed, lblSpeed));

            cmbCondition.SelectedIndex = 0;

            loadUsers(subscriberList);

            fenceData = fence;
            if (condition != null)
            {
                this.Condition = condition;
            }
        }

        /// <summary>
        /// Adds the subscribers known now, then subscribes to OnStatusChange so later reports add
        /// more; the handler is removed on Disposed, so the list stops calling into a disposed
        /// control.
        /// </summary>
        private void loadUsers(DispatchSubscriberList subscriberList)
        {
            IEnumerable<DispatchSubscriberStatus> users = subscriberList.GetAllUserStatuses();
            foreach (DispatchSubscriberStatus gw in users)
            {
                addRadio(gw.User);
            }
            // Subscribers the gateways report after the panel is made are added as they come.
            OnSubscriberStatusChangeDel reported = status => addRadio(status.User);
            subscriberList.OnStatusChange += reported;
            Disposed += (sender, e) => subscriberList.OnStatusChange -= reported;
        }

        /// <summary>
        /// Only users that are isMototrboRadio and are not groups get listed.
        /// </summary>
        private void addRadio(TurboVUi.User user)
        {
            if (user.isMototrboRadio && !user.isGroup)
            {
                addUser(user);
            }
        }

        /// <summary>
        /// The duplicate check compares with IsEqualTo against every existing item, so repeated
        /// status reports for one user add it only once.
        /// </summary>
        private void addUser(TurboVUi.User user)
        {
            if (!lstUsers.Items.Cast<TurboVUi.User>().Any(u => u.IsEqualTo(user)))
            {
                lstUsers.Items.Add(user);
            }
        }

        /// <summary>
        /// Returns an empty list while All Subscribers is checked, whatever is ticked in lstUsers;
        /// otherwise it returns the ticked items in list order.
        /// </summary>
        private List<TurboVUi.User> getSelectedUsers()
        {
            List<TurboVUi.User> users = new List<TurboVUi.User>();
            if (!radAllUsers.Checked)
            {
                for (int i = 0; i < lstUsers.CheckedItems.Count; i++)
                {
                    users.Add((TurboVUi.User)lstUsers.CheckedItems[i]);
                }
            }
            return users;
        }

        /// <summary>
        /// The getter throws when no condition is selected. The setter matches STOP and HIT_TEST by
        /// fence type alone, and other types by type and NumberCheck, because the two SPEED items
        /// differ only in NumberCheck. For example, SPEED with GREATER_THAN selects "speed greater
        /// than". When nothing matches, such as HIT_TEST on a global fence, the selection stays as
        /// it was.
        /// </summary>
        public FenceTypeWrapper GUIFenceType
        {
            get
            {
                int id = cmbCondition.SelectedIndex;
                if (id > -1)
                {
                    return (FenceTypeWrapper)cmbCondition.Items[id];
                }
                else
                {
                    throw new ArgumentException("Should always have a condition type.");
                }
            }
            set
            {
                for (int i = 0; i < cmbCondition.Items.Count; i++)
                {
                    FenceTypeWrapper wrapper = (FenceTypeWrapper)cmbCondition.Items[i];
                    if (value.FenceType == FenceType.STOP || value.FenceType == FenceType.HIT_TEST)
                    {
                        if (wrapper.FenceType == value.FenceType)
                        {
                            cmbCondition.SelectedIndex = i;
                            return;
                        }
                    }
                    else
                    {
                        if (wrapper.FenceType == value.FenceType && wrapper.NumberCheck == value.NumberCheck)
                        {
                            cmbCondition.SelectedIndex = i;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The getter throws when nothing is selected; the setter leaves the selection unchanged
        /// for a value that is not in the combo.
        /// </summary>
        public HitTestType GUIHitTestType
        {
            get
            {
                int id = cmbHitTest.SelectedIndex;
                if (id > -1)
                {
                    HitTestWrapper wrapper = (HitTestWrapper)cmbHitTest.Items[id];
                    return wrapper.HitTest;
                }
                else
                {
                    throw new ArgumentException("A hit test type should always be selected.");
                }
            }
            set
            {
                for (int i = 0; i < cmbHitTest.Items.Count; i++)
                {
                    HitTestWrapper wrapper = (HitTestWrapper)cmbHitTest.Items[i];
                    if (wrapper.HitTest == value)
                    {
                        cmbHitTest.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        public FenceConditionFileSettings Condition
        {
            get
            {
                if (fenceData == null)
                {
                    throw new ArgumentNullException("Don't know what fence object this condition belongs to.");
                }

                string name = txtDescription.Text;
				// Minutes from the spinner become milliseconds, for example 2.5 minutes gives
				// 150000; the spinner maximum of 1440 minutes gives 86,400,000, which fits in an
				// int.
				int persistMS = (int)TimeSpan.FromMinutes((double)spnTimeInState.Value).TotalMilliseconds;
                bool allUsers = radAllUsers.Checked;
                List<TurboVUi.User> users = getSelectedUsers();
                HitTestType hitType = GUIHitTestType;
                int numberCongested = 0;
                // spnSpeed is shown in gpsFileSettings.SpeedUnits and passes through mphConverter
                // with that unit before it is stored in speed; the setter reads it back through
                // convertSpeed.
                double converteedSpeed = mphConverter.Convert((double)spnSpeed.Value, gpsFileSettings.SpeedUnits);
                FenceTypeWrapper type = GUIFenceType;

                FenceConditionFileSettings settings = new FenceConditionFileSettings(persistMS, users.ToArray(), name, type.FenceType, hitType);
                // Every edited field is assigned again after copy, so the values from the controls
                // win over whatever fileSettings held.
                settings.copy(fileSettings);
                settings.ApplyToAllUsers = allUsers;
                settings.fenceType = type.FenceType;
                settings.HitTest = hitType;
                settings.persistenceMS = persistMS;
                settings.ApplyToAllUsers = allUsers;
                settings.speed = converteedSpeed;
                settings.SetName(txtDescription.Text);
                settings.users = users.ToArray();
                settings.IsAlertCondition = this.chkIsAlert.Checked;
                
                // numberCheck is set only for SPEED; other types keep what the constructor or copy
                // left there.
                if (settings.fenceType == FenceType.SPEED)
                {
                    settings.numberCheck = type.NumberCheck;
                }

                if (settings.fenceType == FenceType.CONGEST)
                {
                    settings.congestedCount = numberCongested;
                }

                // Contact groups are read from whatever is checked in lstContactGroups, which
                // SettingsToForm fills.
                settings.contactGroupUIDs = new List<int>(lstContactGroups.GetCheckedContactGroups().Select(s => s.contactGroupUID));

                return settings;
            }
            set
            {
                // This wrapper serves only as a lookup key for GUIFenceType; its display text is
                // never shown.
                FenceTypeWrapper wrapper = new FenceTypeWrapper(value.fenceType, value.numberCheck, value.GetName(gpsFileSettings.SpeedUnits));
                wrapper.FenceType = value.fenceType;
                spnSpeed.Value = (decimal)convertSpeed(value.speed);
                GUIFenceType = wrapper;

                List<TurboVUi.User> users = new List<TurboVUi.User>();
                foreach (TurboVUi.User user in value.User)
                {
                    users.Add(user);
                }

                // A generated name clears the text box, so no earlier text is kept.
                if (!value.HasGeneratedName(gpsFileSettings.SpeedUnits))
                {
                    txtDescription.Text = value.userDefinedName;
                }
                else
                {
                    txtDescription.Text = String.Empty;
                }

                // The stored time is clamped to the spinner range. For example, 90000 ms shows as
                // 1.5 minutes, and 100,000,000 ms (about 1666.7 minutes) shows as 1440, so reading
                // Condition back then stores 86,400,000.
                decimal Minutes = (decimal)TimeSpan.FromMilliseconds(value.persistenceMS).TotalMinutes;
                Minutes = Math.Min(Math.Max(spnTimeInState.Minimum, Minutes), spnTimeInState.Maximum);
                spnTimeInState.Value = Minutes;
                this.chkIsAlert.Checked = value.IsAlertCondition;



                // Checking either radio raises its CheckedChanged handler, which sets
                // lstUsers.Enabled and fires a rename.
                if (value.ApplyToAllUsers)
                {
                    radAllUsers.Checked = value.ApplyToAllUsers;
                }
                else
                {
                    radSpecificUsers.Checked = true;

                }


                // Matching uses IsEqualTo, not reference equality. Stored users that no gateway
                // has reported (yet) are added to the list, so the next read of Condition keeps
                // them.
                users.ForEach(addUser);
                // Every item is explicitly checked or unchecked, so ticks left from an earlier
                // condition are cleared.
                for (int i = 0; i < lstUsers.Items.Count; i++)
                {
                    Object item = lstUsers.Items[i];
                    bool isPresent = false;

                    foreach (TurboVUi.User u in users)
                    {
                        if (u.IsEqualTo((TurboVUi.User)item))
                        {
                            isPresent = true;
                            break;
                        }
                    }

                    lstUsers.SetItemChecked(i, isPresent);
                }


                GUIHitTestType = value.HitTest;
                lblSpeed.Text = DistanceConvertUtil.GetPerHourAbberviation(gpsFileSettings.SpeedUnits);

                // fileSettings is replaced only at the end, so any renames raised by the control
                // changes above are built on the previous value.
                this.fileSettings = value;
            }
        }

        /// <summary>
        /// Turns a stored speed, taken as MPH, into the display unit; any unit other than Kilometer
        /// or Mile throws NotImplementedException.
        /// </summary>
        private double convertSpeed(double speedMPH)
        {
            switch (gpsFileSettings.SpeedUnits)
            {
                case DistanceUnit.Kilometer:
                    // convert MPH to KPH
                    return (new KilometerUnitConverter()).Convert(speedMPH, DistanceUnit.Mile);
                case DistanceUnit.Mile:
                    return (new MileUnitConverter()).Convert(speedMPH, DistanceUnit.Mile);
                default:
                    throw new NotImplementedException("Unsupported speed type " + gpsFileSettings.SpeedUnits.ToString());
            }
        }

        /// <summary>
        /// CheckedChanged fires both when this radio becomes checked and when it becomes unchecked;
        /// this handler disables lstUsers and reports the new name.
        /// </summary>
        private void radAllUsers_CheckedChanged(object sender, EventArgs e)
        {
            lstUsers.Enabled = false;

            fireRename();
        }

        private void radSpecificUsers_CheckedChanged(object sender, EventArgs e)
        {
            lstUsers.Enabled = true;

            fireRename();
        }

        /// <summary>
        /// Builds a whole Condition on each call, so with a handler attached and fenceData null,
        /// any control change throws from the getter.
        /// </summary>
        private void fireRename()
        {
            if (OnRename != null)
            {
                String name = Condition.GetName(gpsFileSettings.SpeedUnits);
                OnRename(name);
            }
        }

        private void spnTimeInState_ValueChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        private void radInsideFence_CheckedChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        private void radOutsideFence_CheckedChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        private void cmbCongestedComparison_SelectedIndexChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        private void spnCongestedNumUsers_ValueChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        private void cmbNumberCheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        private void spnSpeed_ValueChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        /// <summary>
        /// The item type of cmbCondition: ToString supplies the displayed text, and Controls holds
        /// extra inputs shown with that choice, an empty array when none were passed.
        /// </summary>
        public class FenceTypeWrapper
        {
            public FenceType FenceType { get; set; }
            public NumberCheck NumberCheck { get; set; }
            public Control[] Controls { get; private set; }
            private String message;

            public FenceTypeWrapper(FenceType type, NumberCheck numCheck, String message, params Control[] controls)
            {
                this.Controls = controls;
                this.FenceType = type;
                this.NumberCheck = numCheck;
                this.message = message;
            }

            public override string ToString()
            {
                return message;
            }
        }

        private FenceTypeWrapper lastSelectedWrapper;

        /// <summary>
        /// Removes the extra controls of the previous choice from the flow panel and adds the new
        /// choice's controls ahead of the "for … minutes" group, so that group stays last. For
        /// example, switching from "speed less than" to "stopped" takes spnSpeed and lblSpeed out
        /// of the panel.
        /// </summary>
        private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assumes an item is selected; an index of -1 would fail on the Items lookup.
            int id = cmbCondition.SelectedIndex;
            FenceTypeWrapper wrapper = (FenceTypeWrapper)cmbCondition.Items[id];

            if (this.lastSelectedWrapper != null && this.lastSelectedWrapper.Controls != null)
            {
                foreach (Control c in lastSelectedWrapper.Controls)
                {
                    this.flowLayoutPanel1.Controls.Remove(c);
                }
            }
            // params yields an empty array rather than null when no controls are passed, so this
            // branch runs for every item; for such items it only removes and re-adds the time
            // controls.
            if (wrapper.Controls != null)
            {
                this.flowLayoutPanel1.Controls.Remove(this.spnTimeInState);
                this.flowLayoutPanel1.Controls.Remove(this.lblTimeInState1);
                this.flowLayoutPanel1.Controls.Remove(lblTimeInState2);
                foreach (Control c in wrapper.Controls)
                {
                    c.Visible = true;
                    this.flowLayoutPanel1.Controls.Add(c);
                }
                this.flowLayoutPanel1.Controls.Add(this.lblTimeInState1);
                this.flowLayoutPanel1.Controls.Add(this.spnTimeInState);
                this.flowLayoutPanel1.Controls.Add(this.lblTimeInState2);

            }

            this.lastSelectedWrapper = wrapper;
            fireRename();
        }

        /// <summary>
        /// Display text for a hit test: INSIDE is "inside fence" and OUTSIDE is "outside fence".
        /// </summary>
        public class HitTestWrapper
        {
            public HitTestType HitTest { get; set; }

            public HitTestWrapper(HitTestType type)
            {
                this.HitTest = type;
            }

            public override string ToString()
            {
                switch (this.HitTest)
                {
                    case HitTestType.INSIDE:
                        return "inside fence";
                    case HitTestType.OUTSIDE:
                        return "outside fence";
                    default:
                        // Any other HitTestType throws, so only INSIDE and OUTSIDE can be added to
                        // cmbHitTest.
                        throw new ArgumentException("Unhandled type " + this.HitTest.ToString());

                }
            }
        }

        private void cmbHitTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            fireRename();
        }

        /// <summary>
        /// Fills lstContactGroups from contactSettings.contactGroups, then checks the given UIDs;
        /// contactSettings must not be null here.
        /// </summary>
        private void loadContactSettings(List<int> contactGroupNames)
        {
            lstContactGroups.SetContactGroups(this.contactSettings.contactGroups);
            lstContactGroups.SetChecked(contactGroupNames);

        }

        /// <summary>
        /// The Condition setter alone does not touch contact groups, so this also loads them, which
        /// is what the getter later reads back.
        /// </summary>
        public void SettingsToForm(FenceConditionFileSettings settingsObject)
        {
            this.Condition = settingsObject;
            this.loadContactSettings(settingsObject.contactGroupUIDs);
        }

        /// <summary>
        /// Builds a new settings object from the controls and passes it to copy on the caller's
        /// object; this throws when the control was made without a fence.
        /// </summary>
        public void FormToSettings(FenceConditionFileSettings settingsObject)
        {
            settingsObject.copy(this.Condition);
        }
    }
}
