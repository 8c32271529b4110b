/*
 * Fills the gateway settings form from a settings response, reads the form back into a new
 * settings request, and sends that request to the gateway after asking for a password.
 * DisplayICUSettings rebuilds the tab set from the response's option flags and radio type. It also
 * stores lastDisplayedSettings, radioType and exportedLicenseKey for later use.
 * GetICUSettingsFromForm reads radioType back, so a display has to happen before any write.
 * refreshScreen wraps the display and turns the write menu item on or off depending on the
 * outcome. The mouse-move handlers show a description of the control under the pointer in a status
 * label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ICU.Properties;
using IPAddressControlLib;
using Shared;
using TurboVUi;

namespace ICU
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Pushes every field of resp into the form's controls and decides which tabs exist. Any
        /// exception that escapes (for example a null NetworkInfo, RadioAliases or SoftwareVersion)
        /// stops the method part way; refreshScreen catches it and disables writing. Numeric
        /// controls are set inside their own empty catch blocks. A NumericUpDown throws when Value
        /// is outside its Minimum/Maximum, so an out-of-range value leaves that control showing its
        /// previous value and the rest of the display still runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisplayICUSettings(ICUGetSettingsResponse resp)
        {
            // Stored before anything that can throw, so a display that fails part way still keeps
            // the response it was given.
            lastDisplayedSettings = resp;
            // Tabs are rebuilt from scratch on every display. The order of the Add calls below is
            // the order the tabs appear, so reordering these blocks reorders the screen. The focus
            // leaves the pages first: Mono's tab control fails when a focused page is removed.
            tabControl.Focus();
            tabControl.TabPages.Clear();
            tabControl.TabPages.Add(generalTab);
            // The license tab is shown only when the key holds non-whitespace text; a null or
            // blank key hides it.
            if (!string.IsNullOrWhiteSpace(resp.LicenseKey))
            {
                tabControl.TabPages.Add(licenseKeyTab);
            }
            if (resp.WUServiceEnabled)
            {
                tabControl.TabPages.Add(osUpdatesTab);
                wuStatus.Text = resp.WUState;
                // These values and the status lines above are filled only when the tab is shown;
                // otherwise the labels keep whatever they held before.
                wuLastInstall.Text = resp.WULastInstallationSuccessDate.ToString();
                wuLastSearch.Text = resp.WULastSearchSuccessDate.ToString();
                wuAvailUpdates.Text = resp.WUAvailableUpdates.ToString();
                // The download/install button is usable only when at least one update is reported;
                // zero or a negative count disables it.
                wuDownloadInstall.Enabled = (resp.WUAvailableUpdates > 0);
            }
            windowsProductName.Text = resp.OsProductName;
            windowsVersionNumber.Text = resp.OsVersion;
            windowsLicenseStatus.Text = resp.OsLicenseStatus;
            // A null or empty account list hides the tab and skips ClearAccounts. accountsCtrl
            // then keeps its earlier entries, and GetICUSettingsFromForm sends those entries back.
            if ((resp.Accounts != null) && (resp.Accounts.Length != 0))
            {
                tabControl.TabPages.Add(accountsTab);
                accountsCtrl.ClearAccounts();
                foreach (var account in resp.Accounts)
                {
                    // Each account is added on its own, so one rejected entry is dropped without
                    // stopping the others.
                    try
                    {
                        accountsCtrl.AddAccount(account.User, account.Pass);
                    }
                    catch
                    {
                    }
                }
            }
            tabControl.TabPages.Add(networkTab);
            if (resp.CanConfigRadioAliases)
            {
                tabControl.TabPages.Add(radioAliasesTab);
                radioAliasesCtrl.ClearAliases();
                // Aliases are listed in ascending AppId order, whatever order the gateway sent
                // them in. A null alias list throws here instead of being skipped.
                foreach (var alias in resp.RadioAliases.OrderBy(alias => alias.AppId))
                {
                    try
                    {
                        radioAliasesCtrl.AddAlias(alias);
                    }
                    catch
                    {
                    }
                }
            }

            // The mobile tab is shown whenever the option exists. Without a license the group is
            // disabled but still shows the stored mode.
            if (resp.mobileMappingOptionAvailable)
            {
                tabControl.TabPages.Add(talkMobileApp);
                if (resp.mobileMappingLicensed)
                {
                    mobileMappingGroup.Enabled = true;
                    mobileMappingGroup.Text = "Enable Mobile Mapping";
                }
                else
                {
                    mobileMappingGroup.Enabled = false;
                    mobileMappingGroup.Text = "Option Not Licensed";
                }
                // Only the two listed modes check a button. Any other mode leaves both unchecked,
                // and GetICUSettingsFromForm then reads that as OnAlert.
                mobileHighAccuracy.Checked = (resp.MobileMappingMode == MobileMappingMode.Always);
                mobileLowAccuracy.Checked = (resp.MobileMappingMode == MobileMappingMode.OnAlert);
            }

            if (resp.HasRTPOption)
            {
                tabControl.TabPages.Add(RTPTab);
            }

            if (resp.HasMultiSpeakOption)
            {
                tabControl.TabPages.Add(multiSpeakTab);
            }

            if (resp.HasPermPatchFeature)
            {
                tabControl.TabPages.Add(patchPage);
            }


            // Takes the text before the first dot, so "2.5.1" gives "2" and "12.0" gives "12".
            // Only a major version of exactly 2 with no radio type is switched to the first radio
            // type handled by the tab chain below.
            string versNumber = resp.SoftwareVersion.Split('.')[0];
            if ((resp.RadioType == RadioConnectionType.RadioConnectionNone) && (versNumber == "2"))
                resp.RadioType = RadioConnectionType.RadioConnection_MOTOTRBO;
            // Stored separately because GetICUSettingsFromForm sends this value back. It is
            // captured after the version check, so the settings written and exported are those of
            // the tabs shown.
            radioType = resp.RadioType;
            // The enum name is shown as is. The ToString text is not translated into a display
            // name.
            radioTypeLbl.Text = resp.RadioType.ToString();
            if (String.IsNullOrEmpty(resp.GatewaySerialNumber))
            {
                serialNumberLbl.Text = "Not Available";
            }
            else
            {
                serialNumberLbl.Text = resp.GatewaySerialNumber;
            }

            // Each radio type adds its own tabs after the shared ones. A type not listed here,
            // including none, adds no radio tabs at all. Two of the branches share
            // hyteraGPSSettingsTab.
            if (resp.RadioType == RadioConnectionType.RadioConnection_MOTOTRBO)
            {
                tabControl.TabPages.Add(mototrboRadioTab);
                tabControl.TabPages.Add(mototrboZoneChanTab);
                tabControl.TabPages.Add(gpsTab);
            }
            else if (resp.RadioType == RadioConnectionType.RadioConnection_NEXEDGE)
            {
                tabControl.TabPages.Add(nexedgeRadioTab);
                tabControl.TabPages.Add(kenwoodGPSTab);
            }
            else if (resp.RadioType == RadioConnectionType.RadioConnection_ICS)
            {
                tabControl.TabPages.Add(analog4WireTab);
            }
            else if (resp.RadioType == RadioConnectionType.RadioConnection_HyteraRepeater)
            {
                tabControl.TabPages.Add(hyteraRepeaterSettingsTab);
                tabControl.TabPages.Add(hyteraGPSSettingsTab);
            }
            else if (resp.RadioType == RadioConnectionType.RadioConnection_HyteraMobile)
            {
                tabControl.TabPages.Add(tabHyteraMobileSettings);
                tabControl.TabPages.Add(hyteraGPSSettingsTab);
            }

            // Hidden on every display; WriteSettingsToGateway also hides it after a successful
            // write.
            importLicenseLbl.Visible = false;

            versLabel.Text = resp.SoftwareVersion;
            operatingSystemLbl.Text = resp.OsProductName;

            textBox1.Text = resp.Name;
            dispatchPasswordTxt.Text = resp.UserPassword;
            // Assumes NetworkInfo is present; a null one throws and ends the display here.
            ipaddressTxt.Text = resp.NetworkInfo.IpAddress;
            subnetTxt.Text = resp.NetworkInfo.Subnet;
            gatewayTxt.Text = resp.NetworkInfo.Gateway;
            dhcpCheckBox.Checked = resp.NetworkInfo.DHCP;
            dnsServerTxt.Text = resp.NetworkInfo.DNSServer;
            ntpTextBox.Text = resp.NTPServer;
            try
            {
                serverPort.Value = resp.ServerPort;
            }
            catch
            {

            }
            try
            {
                minPollRate.Value = resp.GPSMinPollRate;
            }
            catch
            {

            }
            try
            {
                numericUpDown2.Value = resp.CAINetwork;
            }
            catch
            {

            }
            try
            {
                numericUpDown1.Value = resp.CAIGroupNetwork;
            }
            catch
            {

            }

            try
            {
                numericUpDown4.Value = resp.ARSPort;
            }
            catch
            {

            }

            try
            {
                numericUpDown3.Value = resp.TMSPort;
            }
            catch
            {

            }

            try
            {
                // The gateway time is treated as UTC and shown in local time.
                // GetICUSettingsFromForm converts it back with ToUniversalTime. If the value is
                // outside the pickers' allowed range, both pickers keep their old values.
                timePicker.Value = resp.time.ToLocalTime();
                datePicker.Value = resp.time.ToLocalTime();
            }
            catch
            {

            }
            // A non-empty NTP server selects NTP mode; otherwise manual time entry is selected.
            // GetICUSettingsFromForm reads this choice to decide whether to send a server or a
            // time.
            if (!String.IsNullOrEmpty(resp.NTPServer))
            {
                radioButton1.Checked = true;
            }
            else
            {
                radioButton2.Checked = true;
            }

            // The tree is cleared first, so nodes from an earlier display never remain.
            treeView1.Nodes.Clear();
            if ((resp.Zones == null) || (resp.Zones.Length == 0))
            {
                // When there is no zone data the tree is disabled and holds only a plain TreeNode
                // message. GetICUSettingsFromForm skips a disabled tree, so that node is never
                // cast to TreeNodeZone.
                treeView1.Enabled = false;
                treeView1.Nodes.Add(new TreeNode("No Zone Channel Data Available (v2.5 Radio Firmware or Higher Needed)"));
            }
            else
            {
                treeView1.Enabled = true;
                foreach (var zone in resp.Zones)
                {
                    // Each zone and channel node keeps the object it was built from.
                    // GetICUSettingsFromForm reads those objects back, so renames made through the
                    // nodes travel with them.
                    var zoneNode = new TreeNodeZone(zone);
                    treeView1.Nodes.Add(zoneNode);
                    foreach (var chan in zone.channels)
                    {
                        var chanNode = new TreeNodeChan(chan);
                        zoneNode.Nodes.Add(chanNode);
                    }
                }
                treeView1.ExpandAll();
            }

            // Only these two error codes put text in the status bar. Every other code, NO_ERROR
            // included, clears it.
            if (resp.error == ICU_ERROR.SettingsReadOnly)
            {
                toolStripStatusLabel1.Text = "Current user has readonly access.  Please login as an administrator to change settings";
            }
            else if (resp.error == ICU_ERROR.DebugCaiError)
            {
                toolStripStatusLabel1.Text = "ICU measured CAI command response time was less than 50 ms, unable to load settings.  Please install ICU at one hop from the radio.";
            }
            else
            {
                toolStripStatusLabel1.Text = "";
            }

            GPSEnabled.Checked = resp.GPSEnabled;
            try
            {
                // The gateway stores twice the displayed value. A stored 10 shows as 5, and
                // GetICUSettingsFromForm multiplies by 2 to get 10 back.
                ARSRefreshRate.Value = resp.ARSRefreshRate / 2m;
            }
            catch
            {
            }

            try
            {
                ownAnalogFleet.Value = resp.OwnAnalogFleet;
            }
            catch
            {
            }

            try
            {
                ownAnalogId.Value = resp.OwnAnalogId;
            }
            catch
            {
            }

            try
            {
                ownDigitalId.Value = resp.OwnDigitalId;
            }
            catch
            {
            }

            try
            {
                fleetsyncResetTimer.Value = resp.FleetsyncResetTimer;
            }
            catch
            {
            }

            try
            {
                nxdnResetTimer.Value = resp.NxdnResetTimer;
            }
            catch
            {
            }
            try
            {
                receivePttIdWaitTimeoutMs.Value = resp.ReceivePttIdWaitTimeoutMs;
            }
            catch
            {
            }

            try
            {
                analogOnlineStatus.Value = resp.AnalogOnlineStatus;
            }
            catch
            {
            }

            try
            {
                analogOfflineStatus.Value = resp.AnalogOfflineStatus;
            }
            catch
            {
            }

            try
            {
                digitalOnlineStatus.Value = resp.DigitalOnlineStatus;
            }
            catch
            {
            }

            try
            {
                digitalOfflineStatus.Value = resp.DigitalOfflineStatus;
            }
            catch
            {
            }

            try
            {
                digitalHornAlertStatus.Value = resp.DigitalHornAlertStatus;
            }
            catch
            {
            }

            // The same GPS values feed both the checkbox/poll-rate pair and nexedgeGPS.
            // GetICUSettingsFromForm picks which one to read back by radio type.
            nexedgeZoneChanCtrl1.SetZones(resp.NexedgeZones);
            nexedgeGPS.GPSEnabled = resp.GPSEnabled;
            nexedgeGPS.GPSPollInterval = resp.GPSMinPollRate;

            // Kept in a field. Writes send importedLicenseKey instead of this value.
            exportedLicenseKey = resp.LicenseKey;

            // Both lists are filled from IOActiveState's descriptions. The transmit side is always
            // set to "Push to Talk" whatever the gateway reports, while the receive side follows
            // the response.
            txActiveState.DataSource = EnumHelper.ToStringList(typeof(IOActiveState));
            rxActiveState.DataSource = EnumHelper.ToStringList(typeof(IOActiveState));
            txActiveState.Text = "Push to Talk";
            rxActiveState.Text = resp.RxActiveState.EnumToDescription();

            transmitInterupt.Checked = resp.BasicRxTx_TransmitInterrupt;

            // When the option is missing, the checkbox is disabled but still shows the stored
            // value. That value is sent back on write.
            enableVOX.Enabled = resp.HasVOXOption;
            enableVOX.Checked = resp.EnableVOX;

            try
            {
                voxLevel.Value = resp.VOXActicationLevel;
            }
            catch
            {
            }

            try
            {
                voxHangtime.Value = resp.VOXDeactivationHangtime;
            }
            catch
            {
            }

            // Only the PTT timeout is offered here; the COR timer and its fields stay hidden in
            // both branches.
            if (resp.SupportsTimeoutTimerSettings)
            {
                transmitTimeout.Visible = true;
                transmitTimeout.Enabled = true;
                transmitTimeoutLabel.Visible = true;
                transmitTimeoutLabel2.Visible = true;
                transmitTimeoutNotification.Visible = true;

                enablePttTimeoutTimer.Visible = true;
                enablePttTimeoutTimer.Enabled = true;
                enableCorTimeoutTimer.Visible = false;
                enableCorTimeoutTimer.Enabled = false;
                pttTimeoutSeconds.Visible = true;
                corTimeoutSeconds.Visible = false;
                pttTimeoutLabel.Visible = true;
                corTimeoutLabel.Visible = false;

                // A stored value of zero or less is replaced by 180 seconds, the same default
                // GetICUSettingsFromForm uses.
                if (resp.TransmitTimeout > 0)
                {
                    try
                    {
                        transmitTimeout.Value = resp.TransmitTimeout;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    transmitTimeout.Value = 180;
                }

                enablePttTimeoutTimer.Checked = resp.PttTimeoutTimerEnabled;
                // The seconds box and its notification follow the stored enabled flag at display
                // time.
                pttTimeoutSeconds.Enabled = resp.PttTimeoutTimerEnabled;
                pttTimeoutNotification.Visible = resp.PttTimeoutTimerEnabled;

                // Zero or less falls back to 60 seconds, matching the default used on write.
                if (resp.PttTimeoutTimerSeconds > 0)
                {
                    try
                    {
                        pttTimeoutSeconds.Value = resp.PttTimeoutTimerSeconds;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    pttTimeoutSeconds.Value = 60;
                }

                // The COR timer is always shown as off with 60 seconds, so those are the values
                // GetICUSettingsFromForm sends.
                enableCorTimeoutTimer.Checked = false;
                corTimeoutSeconds.Value = 60;
            }
            else
            {
                transmitTimeout.Visible = false;
                transmitTimeout.Enabled = false;
                transmitTimeoutLabel.Visible = false;
                transmitTimeoutLabel2.Visible = false;
                transmitTimeoutNotification.Visible = false;

                enablePttTimeoutTimer.Visible = false;
                enablePttTimeoutTimer.Enabled = false;
                enableCorTimeoutTimer.Visible = false;
                enableCorTimeoutTimer.Enabled = false;
                pttTimeoutSeconds.Visible = false;
                pttTimeoutNotification.Visible = false;
                corTimeoutSeconds.Visible = false;
                pttTimeoutLabel.Visible = false;
                corTimeoutLabel.Visible = false;
            }

            // The license count and its message appear only when the response carries the field.
            if (resp.hasSoloLicensesParam)
            {
                clientLicenses.Visible = true;
                clientLicensesMsg.Visible = true;
                clientLicenses.Text = resp.SoloLicenses.ToString();
            }
            else
            {
                clientLicenses.Visible = false;
                clientLicensesMsg.Visible = false;
            }

            // Only the first destination is shown, split on ':' into host and port. A destination
            // "host:5004" gives host "host" and port 5004. An empty list (null first item), a
            // missing port, or an unparsable port throws, and the catch turns RTP off on screen.
            try
            {
                rtpEnabled.Checked = resp.RTPSettings.RTPEnabled;
                var defaultDest = resp.RTPSettings.Desintations.FirstOrDefault();
                var address = defaultDest.DestinationIPAndPort.Split(':');
                rtpAddress.Text = address[0];
                rtpPort.Value = decimal.Parse(address[1]);
                // The format list is searched for a matching encoding. If none matches, the
                // previous selection stays.
                foreach (RTPFormat item in rtpFormat.Items)
                {
                    if (item.Format == defaultDest.EncodingType)
                    {
                        rtpFormat.SelectedItem = item;
                        break;
                    }
                }
            }
            catch
            {
                rtpEnabled.Checked = false;
            }

            // The on/off flag, URL, user ID, password and version are handed straight to
            // multiSpeakCtrl. The version-4.1 choice is allowed only when the response has that
            // feature.
            multiSpeakCtrl.EnableMultiSpeak = resp.MultiSpeakEnabled;
            multiSpeakCtrl.Url = resp.MultiSpeakUrl;
            multiSpeakCtrl.UserId = resp.MultiSpeakUserId;
            multiSpeakCtrl.Password = resp.MultiSpeakPass;
            multiSpeakCtrl.Version = resp.MultiSpeakVersion;
            multiSpeakCtrl.AllowVersion41 = resp.HasMultiSpeakV4Feature;

            // Both the patch connections and their current statuses go to patchCtrl1; only the
            // connections are read back on write.
            patchCtrl1.PatchConnections = resp.PermPatchConnections;
            patchCtrl1.SetPatchStatuses(resp.PermPatchStatuses);
        }

        /// <summary>
        /// Runs validation once the form first appears, so problem markers show before the user
        /// edits anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SettingsForm_Shown(object sender, EventArgs e)
        {
            controls_Validating(null, null);
        }

        /// <summary>
        /// When the user clears a node's name, that node and its children are removed. A null Label
        /// means the edit produced no new text, so the node's existing text is tested instead. A
        /// non-null blank label removes the node as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (((e.Label == null) && (e.Node.Text.Trim() == "")) ||
                ((e.Label != null) && (e.Label.Trim() == "")))
            {
                e.Node.Remove();
            }

            // Validation runs again after every edit, since a removal can change the error state.
            controls_Validating(null, null);
        }

        /// <summary>
        /// Builds a fresh settings request only from the controls and from fields set during
        /// display. Some values are fixed here whatever is on screen: analog 4-wire off with 60,
        /// poll GPS mode with an empty list, aliases marked configurable, timeout support on, and
        /// no zones for the second radio type. Decimal-to-integer casts drop the fractional part;
        /// Convert.ToByte and Convert.ToUInt16 round to the nearest value and throw when the result
        /// is out of range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ICUSetSettings GetICUSettingsFromForm()
        {
            ICUSetSettings newSettings = new ICUSetSettings();

            // Comes from the last display, after any version-based switch, not from a control. A
            // form that was never displayed sends the field's default.
            newSettings.RadioType = radioType;

            newSettings.Name = textBox1.Text;
            newSettings.AdminPassword = accountsCtrl.AdminPassword;
            newSettings.UserPassword = dispatchPasswordTxt.Text;
            newSettings.NetworkInfo = new NetworkInfo(dhcpCheckBox.Checked, ipaddressTxt.Text, subnetTxt.Text, gatewayTxt.Text, dnsServerTxt.Text);
            newSettings.CAINetwork = Convert.ToByte(numericUpDown2.Value);
            newSettings.CAIGroupNetwork = Convert.ToByte(numericUpDown1.Value);
            newSettings.ARSPort = Convert.ToUInt16(numericUpDown4.Value);
            newSettings.TMSPort = Convert.ToUInt16(numericUpDown3.Value);
            newSettings.Analog4WireMode = false;
            newSettings.Analog4WireTOT = 60;
            // Reverses the halving from display. A shown 5 becomes 10, and a shown 2.5 becomes 5.
            newSettings.ARSRefreshRate = (byte)(ARSRefreshRate.Value * 2);
            newSettings.ServerPort = (ushort)serverPort.Value;

            // In NTP mode no time is assigned. In manual mode the server is cleared and the date
            // from datePicker is combined with the time of day from timePicker, then converted to
            // UTC.
            if (radioButton1.Checked)
            {
                newSettings.NTPServer = ntpTextBox.Text;
            }
            else
            {
                newSettings.NTPServer = "";
                newSettings.time = ((datePicker.Value.Date) + timePicker.Value.TimeOfDay).ToUniversalTime();
            }

            newSettings.CanConfigRadioAliases = true;
            newSettings.RadioAliases = radioAliasesCtrl.GetAllAliases().ToArray();

            // Zones are rebuilt from the tree's current shape. Removed nodes drop out and the
            // remaining order becomes the sent order. A disabled tree (no zone data) sends null.
            if (treeView1.Enabled)
            {
                List<TurboVUi.Zone> zoneList = new List<Zone>();
                // The loops count from 1 and index with x - 1 and y - 1, so they visit every node
                // in order from 0 up to Count - 1.
                for (ushort x = 1; x <= treeView1.Nodes.Count; x++)
                {
                    var zone = ((TreeNodeZone)treeView1.Nodes[x - 1]);

                    List<Channel> chanlist = new List<Channel>();
                    for (ushort y = 1; y <= zone.Nodes.Count; y++)
                    {
                        var chan = ((TreeNodeChan)zone.Nodes[y - 1]).chan;
                        chanlist.Add(chan);
                    }
                    // The zone object stored on the node carries its renames and visibility; its
                    // channels are those still under the node.
                    zone.zone.channels = chanlist.ToArray();
                    zoneList.Add(zone.zone);
                }
                newSettings.Zones = zoneList.ToArray();
            }
            else
            {
                newSettings.Zones = null;
            }

            newSettings.GPSMode = GPS_MODE.Poll;
            newSettings.GPSPollList = new uint[0];

            // GPS values come from the controls of the matching radio type only. Other radio types
            // do not assign GPSEnabled or GPSMinPollRate here.
            if (newSettings.RadioType == RadioConnectionType.RadioConnection_MOTOTRBO)
            {
                newSettings.GPSEnabled = GPSEnabled.Checked;
                newSettings.GPSMinPollRate = (ushort)minPollRate.Value;
            }
            else if (newSettings.RadioType == RadioConnectionType.RadioConnection_NEXEDGE)
            {
                newSettings.GPSEnabled = nexedgeGPS.GPSEnabled;
                newSettings.GPSMinPollRate = (ushort)nexedgeGPS.GPSPollInterval;
            }

            newSettings.OwnAnalogFleet = (int)ownAnalogFleet.Value;
            newSettings.OwnAnalogId = (int)ownAnalogId.Value;
            newSettings.OwnDigitalId = (int)ownDigitalId.Value;

            newSettings.FleetsyncResetTimer = (int)fleetsyncResetTimer.Value;
            newSettings.NxdnResetTimer = (int)nxdnResetTimer.Value;
            newSettings.ReceivePttIdWaitTimeoutMs = (int)receivePttIdWaitTimeoutMs.Value;

            newSettings.AnalogOnlineStatus = (int)analogOnlineStatus.Value;
            newSettings.AnalogOfflineStatus = (int)analogOfflineStatus.Value;

            newSettings.DigitalOnlineStatus = (int)digitalOnlineStatus.Value;
            newSettings.DigitalOfflineStatus = (int)digitalOfflineStatus.Value;
            newSettings.DigitalHornAlertStatus = (int)digitalHornAlertStatus.Value;

            newSettings.NexedgeZones = new GenericZone[0];

            // The key sent is importedLicenseKey, not the exportedLicenseKey captured during
            // display.
            newSettings.LicenseKey = importedLicenseKey;

            newSettings.Accounts = accountsCtrl.GetAllAcounts().Select(al => al.ToICUUserAccount()).ToArray();

            // The combo texts are turned back into enum values through their descriptions. This
            // mirrors EnumToDescription at display.
            newSettings.TxActiveState = EnumHelper.DescriptionToEnum<IOActiveState>(txActiveState.Text);
            newSettings.RxActiveState = EnumHelper.DescriptionToEnum<IOActiveState>(rxActiveState.Text);

            newSettings.BasicRxTx_TransmitInterrupt = transmitInterupt.Checked;

            newSettings.EnableVOX = enableVOX.Checked;
            newSettings.VOXActicationLevel = (int)voxLevel.Value;
            newSettings.VOXDeactivationHangtime = (int)voxHangtime.Value;

            newSettings.SupportsTimeoutTimerSettings = true;

            // The same fallbacks as the display side: zero or less becomes 180 seconds here and 60
            // for the two timers below. These fields are read even when the timeout controls are
            // hidden.
            if (transmitTimeout.Value > 0)
            {
                newSettings.TransmitTimeout = (int)transmitTimeout.Value;
            }
            else
            {
                newSettings.TransmitTimeout = 180;
            }

            newSettings.PttTimeoutTimerEnabled = enablePttTimeoutTimer.Checked;

            if (pttTimeoutSeconds.Value > 0)
            {
                newSettings.PttTimeoutTimerSeconds = (int)pttTimeoutSeconds.Value;
            }
            else
            {
                newSettings.PttTimeoutTimerSeconds = 60;
            }

            newSettings.CorTimeoutTimerEnabled = enableCorTimeoutTimer.Checked;

            if (corTimeoutSeconds.Value > 0)
            {
                newSettings.CorTimeoutTimerSeconds = (int)corTimeoutSeconds.Value;
            }
            else
            {
                newSettings.CorTimeoutTimerSeconds = 60;
            }

            newSettings.RTPSettings.RTPEnabled = rtpEnabled.Checked;
            // The host text and port are joined with ':' into the form that DisplayICUSettings
            // splits apart. Only one destination is ever sent.
            var destStr = rtpAddress.Text + ":" + rtpPort.Value.ToString();
            // With no format selected, the destination defaults to MuLaw encoding.
            if (rtpFormat.SelectedItem != null)
            {
                newSettings.RTPSettings.Desintations =
                    new RTPDestination[] { new RTPDestination(destStr, ((RTPFormat)rtpFormat.SelectedItem).Format) };
            }
            else
            {
                newSettings.RTPSettings.Desintations =
                    new RTPDestination[] { new RTPDestination(destStr, RTPEncodingType.MuLaw) };
            }

            newSettings.MultiSpeakEnabled = multiSpeakCtrl.EnableMultiSpeak;
            newSettings.MultiSpeakUrl = multiSpeakCtrl.Url;
            newSettings.MultiSpeakUserId = multiSpeakCtrl.UserId;
            newSettings.MultiSpeakPass = multiSpeakCtrl.Password;
            newSettings.MultiSpeakVersion = multiSpeakCtrl.Version;
            newSettings.PermPatchConnections = patchCtrl1.PatchConnections;
            // Any state other than the high-accuracy button being checked is sent as OnAlert.
            newSettings.MobileMappingMode = mobileHighAccuracy.Checked ? MobileMappingMode.Always : MobileMappingMode.OnAlert;

            return newSettings;
        }

        /// <summary>
        /// The reboot prompt depends only on _rebootRequired, not on the outcome of the write just
        /// made. A cancelled or failed write can still lead to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void writeToGatewayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteSettingsToGateway(GetICUSettingsFromForm());
            if (_rebootRequired)
            {
                var response = MessageBox.Show("Reboot gateway for changes to take effect?", "?", MessageBoxButtons.YesNo);
                if (response == DialogResult.Yes)
                {
                    RestartGatewayAfterPassword();
                }
            }
        }

        /// <summary>
        /// Runs validation first and stops with a message if any control has an error. Otherwise it
        /// asks for a password; cancelling the dialog sends nothing. Each known error code gets its
        /// own message. A null response is reported as no reply from the gateway.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteSettingsToGateway(ICUSetSettings settings)
        {
            controls_Validating(null, null);
            if (!errorProvider1.HasErrors())
            {
                LoginPasswordForm loginPasswordForm = new LoginPasswordForm();

                if (loginPasswordForm.ShowDialog() == DialogResult.OK)
                {
                    // The password is sent with the request itself; this method does not check it
                    // beforehand.
                    ICUSetSettingsResponse resp = StaticIcuProtocol.Instance.SetSettings(targetIp, targetMac, loginPasswordForm.Password, settings);

                    if (resp != null)
                    {
                        if (resp.error == ICU_ERROR.BadLogin)
                        {
                            MessageBox.Show("Current user has readonly access.  Please login as an administrator to change settings", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (resp.error == ICU_ERROR.BadBridgeIp)
                        {
                            MessageBox.Show("Gateway IP must not be the same as the Radio IP", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (resp.error == ICU_ERROR.CaiResponseTimeError)
                        {
                            MessageBox.Show("ICU measured CAI command response time was less than 50 ms.  Please install ICU at one hop from the radio.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (resp.error == ICU_ERROR.NO_ERROR)
                        {
                            // Hidden only after a successful write.
                            importLicenseLbl.Visible = false;
                            MessageBox.Show("Settings written to gateway", "Error", MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                        else
                        {
                            MessageBox.Show("ICU update error: " + resp.error.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("ICU update error: No Response from Gateway (Timer Error)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                DisplayError("Unable to write settings.  Please fix problems on multiple tabs");
            }

        }

        /// <summary>
        /// Asks for a password and queries the gateway again, but only updates the three
        /// operating-system labels. The tab set and all other controls stay as they are. A
        /// cancelled dialog does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadLicenseSettings()
        {

            LoginPasswordForm loginPasswordForm = new LoginPasswordForm();

            if (loginPasswordForm.ShowDialog() == DialogResult.OK)
            {
                string password = loginPasswordForm.Password;
                ICUGetSettingsResponse resp = StaticIcuProtocol.Instance.GetSettings(targetIp, targetMac, password, true);

                if (resp == null)
                {
                    DisplayError("No Response from Gateway");
                }
                else if (resp.error == ICU_ERROR.BadLogin)
                {
                    DisplayError("Incorrect Password");
                }
                else
                {
                    windowsProductName.Text = resp.OsProductName;
                    windowsVersionNumber.Text = resp.OsVersion;
                    windowsLicenseStatus.Text = resp.OsLicenseStatus;
                }
            }
        }

        /// <summary>
        /// Clears the status text first so an old message never stays next to new data. This
        /// overload passes no password.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = "";
            ICUGetSettingsResponse response = StaticIcuProtocol.Instance.GetSettings(targetIp, targetMac, true);
            refreshScreen(response);
        }

        /// <summary>
        /// A null response reports an error and disables writing. A bad login reports an error but
        /// leaves the write item as it was. Otherwise writing is enabled only if the display
        /// finishes without throwing. Validation runs after the display attempt, successful or not,
        /// but not on the two error paths.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void refreshScreen(ICUGetSettingsResponse resp)
        {
            if (resp == null)
            {
                DisplayError("General Error while querying gateway settings.  Not all settings were able to be queried\n You will only be able to change the displayed settings");
                writeSettingsToolStripMenuItem1.Enabled = false;
            }
            else if (resp.error == ICU_ERROR.BadLogin)
            {
                DisplayError("Incorrect Password");
            }
            else
            {
                try
                {
                    DisplayICUSettings(resp);
                    writeSettingsToolStripMenuItem1.Enabled = true;
                }
                catch
                {
                    DisplayError("General Error while querying gateway settings.  Not all settings were able to be queried\n You will only be able to change the displayed settings");
                    writeSettingsToolStripMenuItem1.Enabled = false;
                }

                controls_Validating(null, null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the description stored for the control under the pointer. The label is updated
        /// only when the pointer moves onto a different described control. A control with no stored
        /// description clears both the label and the remembered control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            var ctrl = (Control)sender;

            if (ctrl != null && descriptionHash.ContainsKey(ctrl))
            {
                if (lastControlDescription != ctrl)
                {
                    lastControlDescription = ctrl;
                    label16.Text = descriptionHash[ctrl];
                }
            }
            else
            {
                lastControlDescription = null;
                label16.Text = "";
            }
        }

        /// <summary>
        /// Forwards a child control's mouse movement to panel1_MouseMove with the child as sender,
        /// so the lookup uses the child's own description. The coordinates are shifted by the
        /// child's Left and Top into its parent's space, though panel1_MouseMove does not read
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void control_MouseMove(object sender, MouseEventArgs e)
        {
            var ctrl = (Control)sender;
            panel1_MouseMove(ctrl, new MouseEventArgs(e.Button, e.Clicks, e.X + ctrl.Left, e.Y + ctrl.Top, e.Delta));
        }
    }
}
