/*
 * Two WinForms user controls with identical bodies let a user edit a telemetry device's gateway
 * endpoint and radio ID, both stored under spriteboxSettings. The three-argument constructor fills
 * the gateway drop-down from the given endpoints and the radio drop-down from the subscriber list.
 * SettingsToForm then copies a settings object into the two combo boxes, and FormToSettings parses
 * their text back into that object. The subscriber list is kept in a field because every
 * SettingsToForm call rebuilds the radio list from it, so the control must come from the
 * three-argument constructor before SettingsToForm runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using Shared;

namespace SettingsEditor
{
    /// <summary>
    /// Settings editor for the gateway and radio ID of a telemetry device; its designer code names
    /// it SpriteBoxSettingsControl, the same name as the second class below.
    /// </summary>
    public class RadioTelemetrySettingsControl : UserControl, ISettingsControl<SelvoRix.TelemetryDeviceSettings>
    {
        /// <summary>
        /// Source for the radio list; it stays null when only the parameterless constructor runs,
        /// and updateUsers would then fail.
        /// </summary>
        DispatchCore.UserManager.DispatchSubscriberList subscriberList = null;

        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbGatewayIP;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbRadioID;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblError;

        /// <summary>
        /// Designer container that Dispose releases when it has been assigned.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only; the combo boxes stay empty and subscriberList stays null.
        /// </summary>
        public RadioTelemetrySettingsControl()
        {
            InitializeComponent();
        }


        public RadioTelemetrySettingsControl(
            SelvoRix.DispatchFileSettings settings,
            DispatchCore.UserManager.DispatchSubscriberList subscriberList,
            TurboVUi.TurboVUiEndPoint[] endpoints)
            : this()
        {
            List<SelvoRix.GatewayConnectionSettings> gateways = settings.gateways;
            if (endpoints != null)
            {
                // Each endpoint is wrapped so the drop-down shows the endpoint's own ToString text
                // and keeps the endpoint object for matching later.
                foreach (TurboVUi.TurboVUiEndPoint endpoint in endpoints)
                    cmbGatewayIP.Items.Add(new GatewayItem(endpoint));
            }

            // A gateway combo with no items is disabled and the error label is shown, so saving
            // then leaves ip unchanged, because parsing the empty text is expected to fail.
            this.cmbGatewayIP.Enabled = (cmbGatewayIP.Items.Count > 0);
            if (cmbGatewayIP.Items.Count == 0)
            {
                lblError.Visible = true;
                lblError.Text = "At least one gateway must be configured.";
            }
            // Stored before updateUsers, which reads this field.
            this.subscriberList = subscriberList;
            updateUsers();
        }

        /// <summary>
        /// Clears and refills the radio drop-down, keeping only users that are individual radios
        /// rather than groups; null statuses and statuses without a user are skipped.
        /// </summary>
        private void updateUsers()
        {
            cmbRadioID.Items.Clear();

            IEnumerable<DispatchCore.UserManager.DispatchSubscriberStatus> userStatuses = subscriberList.GetAllUserStatuses();

            // A null status collection leaves the list empty rather than throwing.
            if (userStatuses != null)
            {
                foreach (DispatchCore.UserManager.DispatchSubscriberStatus us in userStatuses)
                {
                    if (us != null && us.User != null)
                    {
                        if (us.User.isMototrboRadio && !us.User.isGroup)
                        {
                            cmbRadioID.Items.Add(new UserItem(us.User));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the form's contol's value to reflect the properties of the passed object.
        /// </summary>
        /// <param name="settingsObject"></param>
        public void SettingsToForm(SelvoRix.TelemetryDeviceSettings settingsObject)
        {
            // Refreshes the radio list first so it reflects the current subscribers before the
            // stored ID is shown.
            updateUsers();
            // The ID is written as text, not as a selection, so an ID with no matching user still
            // shows and can be saved back unchanged.
            cmbRadioID.Text = settingsObject.spriteboxSettings.radioID + "";

            IPEndPoint ep = null;
            // The stored ip may include a port; parsing it lets the bare address part be compared
            // below, and the same port value is passed as in FormToSettings.
            IPEndPointParser.TryParse(settingsObject.spriteboxSettings.ip, 48222, ref ep);

            string ip = "";
            if (ep != null)
            {
                // If parsing failed, ip stays empty and only the raw stored string can match.
                ip = ep.Address?.ToString() ?? "";
            }

            // Selects the first gateway whose address equals either the raw stored string or its
            // parsed address; for a stored value with a port suffix only the second test can
            // succeed. With no match, the previous selection is kept.
            for (int i = 0; i < cmbGatewayIP.Items.Count; i++)
            {
                object item = cmbGatewayIP.Items[i];
                GatewayItem gwItem = (GatewayItem)item;
                if (gwItem.GatewaySettings.Address.ToString() == settingsObject.spriteboxSettings.ip || gwItem.GatewaySettings.Address.ToString() == ip)
                {
                    this.cmbGatewayIP.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the passed object's properties based on the values in the form's controls.
        /// </summary>
        /// <param name="settingsObject"></param>
        public void FormToSettings(SelvoRix.TelemetryDeviceSettings settingsObject)
        {
            IPEndPoint ipaddress = null;
            uint id = 0;

            // The gateway combo is a DropDownList, so its Text is the selected endpoint's ToString
            // output, which is parsed back into an endpoint here.
            bool isIpOK = IPEndPointParser.TryParse(this.cmbGatewayIP.Text, 48222, ref ipaddress);
            bool isIdOk = uint.TryParse(this.cmbRadioID.Text, out id);

            // Each field is written only when its own parse succeeds, so invalid text in one box
            // leaves that setting as it was without blocking the other.
            if (isIdOk) settingsObject.spriteboxSettings.radioID = id;

            // The saved ip is the parsed endpoint's string form, so it may differ in format from
            // the displayed text.
            if (isIpOK) settingsObject.spriteboxSettings.ip = ipaddress.ToString();
        }


        /// <summary>
        /// Replaces the combo text with the chosen user's numeric ID, so FormToSettings can parse
        /// it as a uint; an index of -1, meaning no selection, leaves the typed text alone.
        /// </summary>
        private void cmbRadioID_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = this.cmbRadioID.SelectedIndex;
            if (idx > -1)
            {
                object item = cmbRadioID.Items[idx];
                UserItem user = (UserItem)item;
                this.cmbRadioID.Text = user.User.id + "";
            }
        }

        /// <summary>
        /// List entry pairing a gateway endpoint with its display text.
        /// </summary>
        private class GatewayItem
        {
            public TurboVUi.TurboVUiEndPoint GatewaySettings { get; set; }

            public GatewayItem(TurboVUi.TurboVUiEndPoint endpoint)
            {
                GatewaySettings = endpoint;
            }

            public override string ToString()
            {
                return GatewaySettings.ToString();
            }
        }

        /// <summary>
        /// List entry whose display text is just the user's ID, so the drop-down shows the same
        /// value that is saved.
        /// </summary>
        private class UserItem
        {
            public TurboVUi.User User { get; set; }

            public UserItem(TurboVUi.User user)
            {
                User = user;
            }

            public override string ToString()
            {
                return User.id + "";
            }
        }

        /// <summary>
        /// Selecting with the mouse or keyboard runs the same ID update as an index change.
        /// </summary>
        private void cmbRadioID_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmbRadioID_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Releases designer components before the base control's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbGatewayIP = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cmbRadioID = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblError = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGatewayIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRadioID)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbGatewayIP
            // 
            this.cmbGatewayIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGatewayIP.DropDownWidth = 304;
            this.cmbGatewayIP.Location = new System.Drawing.Point(21, 24);
            this.cmbGatewayIP.Name = "cmbGatewayIP";
            this.cmbGatewayIP.Size = new System.Drawing.Size(306, 23);
            this.cmbGatewayIP.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbGatewayIP.StateCommon.ComboBox.Border.Rounding = 3;
            this.cmbGatewayIP.TabIndex = 0;
            // 
            // cmbRadioID
            // 
            this.cmbRadioID.DropDownWidth = 121;
            this.cmbRadioID.Location = new System.Drawing.Point(21, 77);
            this.cmbRadioID.Name = "cmbRadioID";
            this.cmbRadioID.Size = new System.Drawing.Size(306, 23);
            this.cmbRadioID.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbRadioID.StateCommon.ComboBox.Border.Rounding = 3;
            this.cmbRadioID.TabIndex = 0;
            this.cmbRadioID.SelectedIndexChanged += new System.EventHandler(this.cmbRadioID_SelectedIndexChanged);
            this.cmbRadioID.SelectionChangeCommitted += new System.EventHandler(this.cmbRadioID_SelectionChangeCommitted);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(21, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel1.TabIndex = 1;
            this.kryptonLabel1.Values.Text = "Gateway:";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(21, 51);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel2.TabIndex = 1;
            this.kryptonLabel2.Values.Text = "Radio ID:";
            // 
            // lblError
            // 
            this.lblError.Location = new System.Drawing.Point(21, 106);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(81, 34);
            this.lblError.TabIndex = 2;
            this.lblError.Values.Image = global::SettingsEditor.Properties.Resources.exit;
            this.lblError.Values.Text = "ERROR";
            this.lblError.Visible = false;
            // 
            // SpriteBoxSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.cmbRadioID);
            this.Controls.Add(this.cmbGatewayIP);
            this.Name = "SpriteBoxSettingsControl";
            this.Size = new System.Drawing.Size(340, 153);
            ((System.ComponentModel.ISupportInitialize)(this.cmbGatewayIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRadioID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    } 

    /// <summary>
    /// Second settings editor whose members and behavior match the class above line for line,
    /// including the shared designer name.
    /// </summary>
    public class SpriteBoxSettingsControl : UserControl, ISettingsControl<SelvoRix.TelemetryDeviceSettings>
    {
        /// <summary>
        /// Read by updateUsers; only the three-argument constructor sets it.
        /// </summary>
        DispatchCore.UserManager.DispatchSubscriberList subscriberList = null;

        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbGatewayIP;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbRadioID;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblError;

        private System.ComponentModel.IContainer components = null;

        public SpriteBoxSettingsControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Fills the gateway drop-down from endpoints, shows the error label when none exist, then
        /// loads the radio list.
        /// </summary>
        public SpriteBoxSettingsControl(
            SelvoRix.DispatchFileSettings settings,
            DispatchCore.UserManager.DispatchSubscriberList subscriberList,
            TurboVUi.TurboVUiEndPoint[] endpoints)
            : this()
        {
            List<SelvoRix.GatewayConnectionSettings> gateways = settings.gateways;
            if (endpoints != null)
            {
                foreach (TurboVUi.TurboVUiEndPoint endpoint in endpoints)
                    cmbGatewayIP.Items.Add(new GatewayItem(endpoint));
            }

            // With zero endpoints the gateway combo is disabled and its empty text cannot be
            // saved.
            this.cmbGatewayIP.Enabled = (cmbGatewayIP.Items.Count > 0);
            if (cmbGatewayIP.Items.Count == 0)
            {
                lblError.Visible = true;
                lblError.Text = "At least one gateway must be configured.";
            }
            this.subscriberList = subscriberList;
            updateUsers();
        }

        /// <summary>
        /// Rebuilds the radio drop-down with individual radios only, skipping group entries, null
        /// statuses and statuses without a user.
        /// </summary>
        private void updateUsers()
        {
            cmbRadioID.Items.Clear();

            IEnumerable<DispatchCore.UserManager.DispatchSubscriberStatus> userStatuses = subscriberList.GetAllUserStatuses();

            if (userStatuses != null)
            {
                foreach (DispatchCore.UserManager.DispatchSubscriberStatus us in userStatuses)
                {
                    if (us != null && us.User != null)
                    {
                        if (us.User.isMototrboRadio && !us.User.isGroup)
                        {
                            cmbRadioID.Items.Add(new UserItem(us.User));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the form's contol's value to reflect the properties of the passed object.
        /// </summary>
        /// <param name="settingsObject"></param>
        public void SettingsToForm(SelvoRix.TelemetryDeviceSettings settingsObject)
        {
            // The list is rebuilt on every load, so subscriber changes since construction appear.
            updateUsers();
            cmbRadioID.Text = settingsObject.spriteboxSettings.radioID+"";

            IPEndPoint ep = null;
            // The raw stored ip and its parsed address are both tried when matching gateways
            // below.
            IPEndPointParser.TryParse(settingsObject.spriteboxSettings.ip, 48222, ref ep);

            string ip = "";
            if (ep != null)
            {
                ip = ep.Address?.ToString() ?? "";
            }

            // The first matching gateway wins and the loop returns; when none match, the gateway
            // selection is left as it was.
            for (int i = 0; i < cmbGatewayIP.Items.Count; i++)
            {
                object item = cmbGatewayIP.Items[i];
                GatewayItem gwItem = (GatewayItem)item;
                if (gwItem.GatewaySettings.Address.ToString() == settingsObject.spriteboxSettings.ip || gwItem.GatewaySettings.Address.ToString() == ip)
                {
                    this.cmbGatewayIP.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the passed object's properties based on the values in the form's controls.
        /// </summary>
        /// <param name="settingsObject"></param>
        public void FormToSettings(SelvoRix.TelemetryDeviceSettings settingsObject)
        {
            IPEndPoint ipaddress = null;
            uint id=0;

            // The text comes from the selected endpoint's ToString, and the port value matches the
            // one used when loading.
            bool isIpOK = IPEndPointParser.TryParse(this.cmbGatewayIP.Text, 48222, ref ipaddress);
            bool isIdOk = uint.TryParse(this.cmbRadioID.Text, out id);
            
            // A radio ID that is not a valid unsigned integer keeps the old stored value.
            if(isIdOk) settingsObject.spriteboxSettings.radioID = id;

            if (isIpOK) settingsObject.spriteboxSettings.ip = ipaddress.ToString();
        }


        /// <summary>
        /// Copies the selected user's ID into the editable text; SelectedIndex -1 means nothing is
        /// selected.
        /// </summary>
        private void cmbRadioID_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = this.cmbRadioID.SelectedIndex;
            if(idx > -1)
            {
                object item = cmbRadioID.Items[idx];
                UserItem user = (UserItem)item;
                this.cmbRadioID.Text = user.User.id+"";
            }
        }

        /// <summary>
        /// Wraps an endpoint so both the display text and the address used for matching come from
        /// the same object.
        /// </summary>
        private class GatewayItem
        {
            public TurboVUi.TurboVUiEndPoint GatewaySettings { get; set; }

            public GatewayItem(TurboVUi.TurboVUiEndPoint endpoint)
            {
                GatewaySettings = endpoint;
            }

            public override string ToString()
            {
                return GatewaySettings.ToString();
            }
        }

        /// <summary>
        /// Displays only the user ID, matching what FormToSettings reads.
        /// </summary>
        private class UserItem
        {
            public TurboVUi.User User { get; set; }

            public UserItem(TurboVUi.User user)
            {
                User = user;
            }

            public override string ToString()
            {
                return User.id +"";
            }
        }

        /// <summary>
        /// Forwards committed selections to the same handler as index changes.
        /// </summary>
        private void cmbRadioID_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmbRadioID_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Disposes designer components when disposing is true, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbGatewayIP = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cmbRadioID = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblError = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGatewayIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRadioID)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbGatewayIP
            // 
            this.cmbGatewayIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGatewayIP.DropDownWidth = 304;
            this.cmbGatewayIP.Location = new System.Drawing.Point(21, 24);
            this.cmbGatewayIP.Name = "cmbGatewayIP";
            this.cmbGatewayIP.Size = new System.Drawing.Size(306, 23);
            this.cmbGatewayIP.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbGatewayIP.StateCommon.ComboBox.Border.Rounding = 3;
            this.cmbGatewayIP.TabIndex = 0;
            // 
            // cmbRadioID
            // 
            this.cmbRadioID.DropDownWidth = 121;
            this.cmbRadioID.Location = new System.Drawing.Point(21, 77);
            this.cmbRadioID.Name = "cmbRadioID";
            this.cmbRadioID.Size = new System.Drawing.Size(306, 23);
            this.cmbRadioID.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbRadioID.StateCommon.ComboBox.Border.Rounding = 3;
            this.cmbRadioID.TabIndex = 0;
            this.cmbRadioID.SelectedIndexChanged += new System.EventHandler(this.cmbRadioID_SelectedIndexChanged);
            this.cmbRadioID.SelectionChangeCommitted += new System.EventHandler(this.cmbRadioID_SelectionChangeCommitted);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(21, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel1.TabIndex = 1;
            this.kryptonLabel1.Values.Text = "Gateway:";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(21, 51);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel2.TabIndex = 1;
            this.kryptonLabel2.Values.Text = "Radio ID:";
            // 
            // lblError
            // 
            this.lblError.Location = new System.Drawing.Point(21, 106);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(81, 34);
            this.lblError.TabIndex = 2;
            this.lblError.Values.Image = global::SettingsEditor.Properties.Resources.exit;
            this.lblError.Values.Text = "ERROR";
            this.lblError.Visible = false;
            // 
            // SpriteBoxSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.cmbRadioID);
            this.Controls.Add(this.cmbGatewayIP);
            this.Name = "SpriteBoxSettingsControl";
            this.Size = new System.Drawing.Size(340, 153);
            ((System.ComponentModel.ISupportInitialize)(this.cmbGatewayIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRadioID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
