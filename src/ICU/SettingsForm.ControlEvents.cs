/*
 * Event handlers for the settings form. They keep dependent controls enabled or disabled in step
 * with their checkboxes and radio buttons, and funnel most changes into controls_Validating. That
 * method marks problems with error and warning icons but never blocks input. It is also called
 * from a timer, tree edits and tree selection with null arguments, so it never reads its sender or
 * event args. Other handlers move license keys and settings files to and from disk, and send the
 * form's settings to the gateway with one-shot request flags. After a password prompt, others
 * restart the gateway, show its logs or start a firmware upgrade. The _rebootRequired flag is
 * shared: PTT timer edits set it and a successful restart clears it.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using TurboVUi;

namespace ICU
{
    public partial class SettingsForm : System.Windows.Forms.Form
    {
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The static address fields can be edited only while DHCP is off.
            this.ipaddressTxt.Enabled = !this.dhcpCheckBox.Checked;
            this.subnetTxt.Enabled = !this.dhcpCheckBox.Checked;
            this.gatewayTxt.Enabled = !this.dhcpCheckBox.Checked;
            this.dnsServerTxt.Enabled = !this.dhcpCheckBox.Checked;
            if (this.dhcpCheckBox.Checked)
            {
                // This goes to warningProvider rather than errorProvider1, so the DHCP notice is
                // shown as advice and is kept apart from the validation errors.
                warningProvider.SetError(this.dhcpCheckBox, "A randomly generated fallback address will be used if no DHCP server responds.");
            }
            else
            {
                // Setting an empty string removes the icon.
                warningProvider.SetError(this.dhcpCheckBox, "");
            }

            // Revalidate at once. Errors on the address fields are cleared when DHCP turns on, and
            // checked again when it turns off, without waiting for the timer.
            controls_Validating(null, null);
        }
        private void controls_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Icons stay steady instead of blinking each time this method sets them again.
            this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            // A name made only of spaces counts as empty.
            if (this.textBox1.Text.Trim() == "")
            {
                this.errorProvider1.SetError(textBox1, "You must enter a Gateway Name");
            }
            else
            {
                this.errorProvider1.SetError(textBox1, "");
            }
            // radioButton1 selects the NTP time source (it is what enables ntpTextBox), so a
            // server is required only in that mode.
            if(radioButton1.Checked && String.IsNullOrEmpty(ntpTextBox.Text.Trim()))
            {
                errorProvider1.SetError(ntpTextBox, "You must enter a NTP server");
            }
            else
            {
                this.errorProvider1.SetError(ntpTextBox, "");
            }
            if (!this.dhcpCheckBox.Checked)
            {
                // The && chain stops at the first invalid field, so later fields keep whatever
                // icon they last had. The empty body means only the icons matter. The address and
                // mask are required, while the gateway and DNS may be blank. The mask skips the
                // first-octet check because masks start with bytes such as 255.
                if       (this.ValidateIPAddressCtrl(this.ipaddressTxt, false, true) 
                        && this.ValidateIPAddressCtrl(this.subnetTxt, false, false) 
                        && this.ValidateIPAddressCtrl(this.gatewayTxt, true, true) 
                        && this.ValidateIPAddressCtrl(this.dnsServerTxt, true, true))
                {
                }
            }
            else
            {
                // With DHCP on, these fields are disabled, so any earlier errors on them are
                // removed.
                this.errorProvider1.SetError(this.ipaddressTxt, "");
                this.errorProvider1.SetError(this.subnetTxt, "");
                this.errorProvider1.SetError(this.gatewayTxt, "");
                this.errorProvider1.SetError(this.dnsServerTxt, "");
            }
            // These are the recommended poll intervals in seconds. Any other value only gets a
            // warning and is still accepted; for example, 90 warns and 120 clears.
            List<int> intervals = new List<int>(new int[] { 30, 60, 120, 240, 480 });
            // The cast drops the fraction of the decimal Value, so 30.5 becomes 30 and passes.
            if(intervals.Contains((int)minPollRate.Value))
            {
                warningProvider.SetError(minPollRate, "");
            }
            else
            {
                warningProvider.SetError(minPollRate, "ICU is designed to upload GPS data every 30 seconds. Any other interval will not update on the CCM map view unless the ICU is transmitting.");
            }
        }
        private bool ValidateIPAddressCtrl(IPAddressControlLib.IPAddressControl ipctrl, bool isAllowedNull, bool checkFirstOctetRange)
        {
            string text = "";
            if ((ipctrl.Text == null || ipctrl.Text == "" || ipctrl.Text == "IPAddressControl") || ipctrl.Text == "0.0.0.0")
            {
                if (!isAllowedNull)
                    text = "Invalid IP Address";
            }
            else
            {
                try
                {
                    // Text that cannot be parsed throws, and the catch below turns that into the
                    // generic message.
                    IPAddress iPAddress = IPAddress.Parse(ipctrl.Text);
                    byte[] addressBytes = iPAddress.GetAddressBytes();
                    // Allowing only 1 to 223 excludes 0 and the 224 and above multicast and
                    // reserved ranges.
                    if (checkFirstOctetRange && (addressBytes[0] < 1 || addressBytes[0] > 223))
                        text = "Invalid IP Address. First octet must be greater than 0 and less than 224.";
                }
                catch
                {
                    text = "Invalid IP Address";
                }
            }
            // The icon is always set, so a now-valid value clears an earlier error.
            this.errorProvider1.SetError(ipctrl, text);
            return text == "";
        }

        /// <summary>
        /// e.Label is null when the user cancels the edit, and then nothing is renamed. The new
        /// label is copied into the Name of channel and zone nodes; other node types are left
        /// unchanged.
        /// </summary>
        private void treeView1_AfterLabelEdit_1(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if (e.Node is TreeNodeChan)
                {
                    ((TreeNodeChan)e.Node).Name = e.Label;
                }
                else if (e.Node is TreeNodeZone)
                {
                    ((TreeNodeZone)e.Node).Name = e.Label;

                }
            }

            this.controls_Validating(null, null);
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Renaming is offered only when a node is selected.
            renameToolStripMenuItem.Enabled = e.Node != null;

            // For node types other than channel or zone, the checkbox keeps its previous Enabled
            // and Checked state.
            if (e.Node == null)
            {
                visibleCheckBox.Enabled = false; //nothing selected
                visibleCheckBox.Checked = false;
            }
            else if (e.Node is TreeNodeChan)
            {
                visibleCheckBox.Enabled = true;
                // Setting Checked raises visibleCheckBox_CheckedChanged. That handler writes this
                // same value back to the newly selected node, so the node does not change.
                visibleCheckBox.Checked = ((TreeNodeChan)e.Node).Visible;
            }
            else if (e.Node is TreeNodeZone)
            {
                visibleCheckBox.Enabled = true;
                visibleCheckBox.Checked = ((TreeNodeZone)e.Node).Visible;
            }   

            this.controls_Validating(null, null);
        }

        private void GPSEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The whole GPS panel follows the checkbox, including every control inside it.
            GPSEnablePanel.Enabled = GPSEnabled.Checked;
        }

        /// <summary>
        /// Copies the checkbox into the Visible flag of the selected channel or zone node. This
        /// runs for user clicks and also when treeView1_AfterSelect sets Checked.
        /// </summary>
        private void visibleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode is TreeNodeChan)
                {
                    ((TreeNodeChan)treeView1.SelectedNode).Visible = visibleCheckBox.Checked;
                }
                else if (treeView1.SelectedNode is TreeNodeZone)
                {
                    ((TreeNodeZone)treeView1.SelectedNode).Visible = visibleCheckBox.Checked;
                }
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // The NTP server and the manual date and time pickers exclude each other. Both states
            // follow radioButton1 whichever radio raised the event.
            ntpTextBox.Enabled = radioButton1.Checked;
            datePicker.Enabled = !radioButton1.Checked;
            timePicker.Enabled = !radioButton1.Checked; 
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // This starts in-place editing; the result is applied in
                // treeView1_AfterLabelEdit_1.
                treeView1.SelectedNode.BeginEdit();
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GPSConfigHelp f = new GPSConfigHelp();
            f.ShowDialog();
        }

        private void validateTimer_Tick(object sender, EventArgs e)
        {
            // Periodic revalidation also covers changes that raise no handled event.
            controls_Validating(null, null);
        }

        private void exportLicense_Click(object sender, EventArgs e)
        {
            // The key text is written as it stands. AddExtension appends the default extension
            // when the user types a name without one.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "olkys";
            saveFileDialog.FileName = "ExportedLicense";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Title = "View \"license.txt\" for help generating active gateway license.";

            if(saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.File.WriteAllText(saveFileDialog.FileName, exportedLicenseKey);
                }
                catch
                {
                    // Any exception, such as a locked file or denied access, shows this generic
                    // message instead of its details.
                    MessageBox.Show("A file error occurred while saving.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        private void importLicense_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The whole file becomes the pending key with no check on its content here.
                    importedLicenseKey = System.IO.File.ReadAllText(openFileDialog.FileName);
                    // The label appears only after the read succeeds, so a failed read leaves no
                    // sign of a pending import.
                    importLicenseLbl.Visible = true;
                }
                catch
                {
                    MessageBox.Show("A file error occurred while reading license file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
        }

        private void rtpEnabled_CheckedChanged(object sender, EventArgs e)
        {
            rtpGroup.Enabled = rtpEnabled.Checked;
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any exception, including one from reading the form, is shown as its message and
            // nothing is saved.
            try
            {
                ICUSetSettings cfg = GetICUSettingsFromForm();

                string sFileName = string.Format("{0}_{1}.tvs", cfg.Name, cfg.NetworkInfo.IpAddress);

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = sFileName;
                saveFileDialog.DefaultExt = "tvs";
                saveFileDialog.Filter = "TurboV Settings files (*.tvs)|*.tvs|All files (*.*)|*.*";

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    CustomSerializer.FileSettingsSerializer.SaveSettings(cfg, saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.DefaultExt = "tvs";
            dlgOpenFile.Filter = "TurboV Settings files (*.tvs)|*.tvs|All files (*.*)|*.*";

            if (dlgOpenFile.ShowDialog(this) == DialogResult.OK)
            {
                //create a settings object to load the settings into
                ICUSetSettings settings = new ICUSetSettings();
                // Loading into a fresh object leaves lastDisplayedSettings untouched until the
                // preview is accepted.
                CustomSerializer.FileSettingsSerializer.LoadSettings(dlgOpenFile.FileName, settings);
                if (settings.RadioType != lastDisplayedSettings.RadioType)
                {
                    // attempting to import settings with unmatched radio types
                    string displayText =
                        string.Format("*** WARNING *** Radio Type Mismatch.  Import file contains different radio type");
                    MessageBox.Show(this, displayText);
                    // A mismatched radio type ends the import here, and the form keeps its current
                    // values.
                    return; //RadioType mismatch
                }
                //the import form is a preview of imported settings
                //only if the user accepts the change will the import take place
                ImportForm importForm = new ImportForm(settings, lastDisplayedSettings);
                if (DialogResult.OK == importForm.ShowDialog(this))
                {
                    // The form redisplays lastDisplayedSettings, the same object passed to
                    // ImportForm, so any changes that form made to it appear on screen.
                    DisplayICUSettings(lastDisplayedSettings);
                }
            }

        }

        private void wuDownloadInstall_Click(object sender, EventArgs e)
        {
            // The settings are built from the form's current values, so unsaved edits are written
            // together with the update request.
            ICUSetSettings cfg = GetICUSettingsFromForm();
            cfg.WUDownloadAndInstallUpdates = true;

            WriteSettingsToGateway(cfg);
        }

        private void restartGateway_Click(object sender, EventArgs e)
        {
            // As with the update request, the form's current values are sent along with the
            // restart flag.
            ICUSetSettings cfg = GetICUSettingsFromForm();
            cfg.RestartGateway = true;

            WriteSettingsToGateway(cfg);
        }

        private void refreshLicenseStatus_Click(object sender, EventArgs e)
        {
            ReadLicenseSettings();
        }

        private void enableVOX_CheckedChanged(object sender, EventArgs e)
        {
            // With VOX on, the level and hang time are used and the receive-active state setting
            // is disabled; with VOX off it is the other way round.
            rxActiveState.Enabled = !enableVOX.Checked;
            voxLevel.Enabled = enableVOX.Checked;
            voxHangtime.Enabled = enableVOX.Checked;
        }

        private void restartGatewayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestartGatewayAfterPassword();
        }

        /// <summary>
        /// After a password prompt, asks the gateway at targetIp and targetMac to reset. Any false
        /// result is reported to the user as a wrong password.
        /// </summary>
        private void RestartGatewayAfterPassword()
        {
            LoginPasswordForm loginPasswordForm = new LoginPasswordForm();
            if (loginPasswordForm.ShowDialog() == DialogResult.OK)
            {
                bool success = ICU.StaticIcuProtocol.Instance.ResetGateway(targetIp, targetMac, loginPasswordForm.Password);

                if (success)
                {
                    // A successful restart clears the pending-reboot flag set by PTT timer edits.
                    _rebootRequired = false;
                    MessageBox.Show(this, "Gateway Restarted!");
                }
                else
                {
                    MessageBox.Show(this, "Gateway did NOT Restart.  Incorrect Password.");
                }

            }
        }

        private void openLogFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lastDisplayedSettings.SystemType == SystemType.ICS)
            {
                LoginPasswordForm loginPasswordForm = new LoginPasswordForm();
                if (loginPasswordForm.ShowDialog() == DialogResult.OK)
                {
                    string filter = "\\TVAlarm" + targetIp + ".txt";
                    ShowLogsForm showLogs = new ShowLogsForm(targetIp, targetMac, loginPasswordForm.Password, filter);
                    showLogs.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(this, "This command is intended for iC-S Series gateways ONLY!");
            }
        }

        private void upgradeFirmware_Click(object sender, EventArgs e)
        {
            LoginPasswordForm loginPasswordForm = new LoginPasswordForm();

            if (loginPasswordForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string targetPassword = loginPasswordForm.Password;


                System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();

                // For system types other than ICU and ICS, no filter is set, so the dialog uses
                // its default.
                if (lastDisplayedSettings.SystemType == SystemType.ICU)
                {
                    openFileDialog.Filter =
                        "ICU Firmware (*.olf)|*.olf|" +
                        "All Firmware Files (*.olk;*.pkey)|*.olk;*.pkey|" +
                        "All files (*.*)|*.*";
                }
                else if (lastDisplayedSettings.SystemType == SystemType.ICS)
                {
                    openFileDialog.Filter = "iC-S Firmware (*.pkey)|*.pkey|All files (*.*)|*.*";
                }

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string upgradePath = openFileDialog.FileName;

                    // The connection uses the last displayed address and server port, not
                    // targetIp, so it reflects the settings loaded into the form.
                    var siteInfo = new TurboVUiEndPoint(IPAddress.Parse(lastDisplayedSettings.NetworkInfo.IpAddress), (int)lastDisplayedSettings.ServerPort);

                    using (var site = new TurboVUi_Gateway_Client(LICENSE_TYPE.Public, siteInfo, "", targetPassword, null, new TurboVUiAudioLib.WindowsAudioAdapter(), null))
                    {
                        site.DispatchLicenseIdInst = "YOUR_DISPATCH_LICENSE_ID";
                        site.override_ignoreVersion = true;
                        site.Connect();

                        // The fixed two-second wait gives Connect time to log in. A login that
                        // takes longer is reported below as a failure.
                        Thread.Sleep(2000);
                        if (site.IsConnected())
                        {
                            // The upgrade form is modal, so the client stays connected until the
                            // form closes, and then the using block disposes it.
                            var upgradeForm = new SelvoRix.UpgradeGatewayForm(new TurboVUi_Gateway_Client[] { site }, targetPassword, upgradePath);
                            upgradeForm.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show(this, "Gateway Login Failure: " + site.LoginReply.response);
                        }
                    }
                }
            }
        }

        private void enablePttTimeoutTimer_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to the PTT timer marks the gateway as needing a restart, and the seconds
            // field is editable only while the timer is enabled.
            _rebootRequired = true;
            pttTimeoutSeconds.Enabled = enablePttTimeoutTimer.Checked;
            validatePttTimeoutTimer();
        }

        private void pttTimeoutSeconds_ValueChanged(object sender, EventArgs e)
        {
            _rebootRequired = true;
            validatePttTimeoutTimer();
        }

        private void validatePttTimeoutTimer()
        {
            pttTimeoutNotification.Visible = enablePttTimeoutTimer.Checked;
            // The warning applies only while the timer is enabled; for example, 45 seconds warns
            // when enabled and clears when disabled.
            if (enablePttTimeoutTimer.Checked == true && pttTimeoutSeconds.Value < 60)
            {
                warningProvider.SetError(this.pttTimeoutSeconds, "PTT Preemption Timer should be at least 60 seconds to prevent dropped radio transmissions.");
            }
            else
            {
                warningProvider.SetError(this.pttTimeoutSeconds, "");
            }
        }

        private void transmitTimeout_ValueChanged(object sender, EventArgs e)
        {
            // This check ignores any enable state; for example, 59 warns and 60 clears.
            if (transmitTimeout.Value < 60)
            {
                warningProvider.SetError(this.transmitTimeout, "Transmit Timeout should be at least 60 seconds to prevent dropped radio transmissions");
            }
            else
            {
                warningProvider.SetError(this.transmitTimeout, "");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on explicit disposal, not from a
            // finalizer, and before the base form cleans up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
