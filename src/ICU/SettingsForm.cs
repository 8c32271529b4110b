/*
 * Partial Windows Forms class for the settings window of one gateway, named by its IP address and
 * MAC address. The parameterless constructor builds the designer controls, removes the designer's
 * tab pages, records a hover description for a set of controls in a shared dictionary, and fills
 * the RTP encoding drop-down. The two-argument constructor runs that setup first, then records the
 * target, sets the window title and shows the received settings. If showing them throws,
 * DisplayError reports it and the write-settings menu item is disabled.
 */
using Shared;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TurboVUi;
using TurboVUi.Properties;

namespace ICU
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Source IP of the gateway; stays empty unless the two-argument constructor is used, which
        /// also places it at the start of the window title.
        /// </summary>
        private string targetIp = "";
        /// <summary>
        /// MAC address copied from the settings response's network info; empty until the
        /// two-argument constructor sets it, and it ends the window title.
        /// </summary>
        private string targetMac = "";
        /// <summary>
        /// Maps a control to its description text and is filled only through AddControlDesc.
        /// Registering the same control again replaces its text rather than adding a second entry.
        /// </summary>
        private Dictionary<Control, string> descriptionHash = new Dictionary<Control, string>();
        /// <summary>
        /// Connection type the form starts with, before anything else changes it.
        /// </summary>
        private RadioConnectionType radioType = RadioConnectionType.CommunicationsSystemMobile;

        /// <summary>
        /// Both license key fields start as empty strings rather than null.
        /// </summary>
        private string exportedLicenseKey = "";
        private string importedLicenseKey = "";
        /// <summary>
        /// Starts as null, so code reading it must allow for no settings having been recorded yet.
        /// </summary>
        private ICUGetSettingsResponse lastDisplayedSettings = null;
        /// <summary>
        /// Starts as null, meaning no control has yet been recorded here.
        /// </summary>
        private Control lastControlDescription = null;

        /// <summary>
        /// Starts false when the form is created.
        /// </summary>
        private bool _rebootRequired = false;

        /// <summary>
        /// Component container for designer-created components; it stays null unless the designer
        /// code assigns it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The fields from here on hold the form's designer-created controls: tab pages, their
        /// inputs and labels, menus and status-bar items.
        /// </summary>
        private Label label1;
        private Panel panel1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripMenuItem writeToGatewayToolStripMenuItem;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        /// <summary>
        /// The error provider and warningProvider share the ErrorProviderEx type; the two-argument
        /// constructor gives warningProvider a warning icon.
        /// </summary>
        private ErrorProviderEx errorProvider1;
        private ErrorProviderEx warningProvider;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem1;
        private ToolStripMenuItem gatewayToolStripMenuItem;
        private ToolStripMenuItem readToolStripMenuItem;
        private ToolStripMenuItem writeToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem2;
        private ToolStripMenuItem loadToolStripMenuItem1;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem2;
        private ToolStripMenuItem gatewayToolStripMenuItem1;
        private ToolStripMenuItem readSettingsToolStripMenuItem;
        private ToolStripMenuItem fileToolStripMenuItem3;
        private ToolStripMenuItem closeToolStripMenuItem3;
        private ToolStripMenuItem gatewayToolStripMenuItem2;
        private ToolStripMenuItem readSettingsToolStripMenuItem1;
        private ToolStripMenuItem writeSettingsToolStripMenuItem1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Label label16;
        private ContextMenuStrip renameContextMenuStrip1;
        private ToolStripMenuItem renameToolStripMenuItem;
        private Timer validateTimer;
        private TabControl tabControl;
        private TabPage generalTab;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private DateTimePicker datePicker;
        private Label versLabel;
        private DateTimePicker timePicker;
        private Label label17;
        private TextBox ntpTextBox;
        private TextBox textBox1;
        private Label label2;
        private TabPage licenseKeyTab;
        private Label clientLicenses;
        private Label clientLicensesMsg;
        private Label importLicenseLbl;
        private Button exportLicense;
        private Button importLicense;
        private TabPage networkTab;
        private NumericUpDown serverPort;
        /// <summary>
        /// IP address entry controls from IPAddressControlLib, used for the network address,
        /// subnet, gateway and DNS server and for the RTP address.
        /// </summary>
        private IPAddressControlLib.IPAddressControl dnsServerTxt;
        private IPAddressControlLib.IPAddressControl gatewayTxt;
        private IPAddressControlLib.IPAddressControl subnetTxt;
        private IPAddressControlLib.IPAddressControl ipaddressTxt;
        private Label label3;
        private Label label18;
        private Label label4;
        private Label label5;
        private CheckBox dhcpCheckBox;
        private TabPage accountsTab;
        private TextBox dispatchPasswordTxt;
        private Label label10;
        private AccountsCtrl accountsCtrl;
        private TabPage radioAliasesTab;
        private TabPage mototrboRadioTab;
        private Label label20;
        private NumericUpDown ARSRefreshRate;
        private Label label19;
        private Label label8;
        private Label label9;
        private Label label7;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown3;
        private Label label6;
        private NumericUpDown numericUpDown4;
        private NumericUpDown numericUpDown2;
        private TabPage mototrboZoneChanTab;
        private CheckBox visibleCheckBox;
        private Label label13;
        private TreeView treeView1;
        private TabPage gpsTab;
        private LinkLabel linkLabel1;
        private Panel GPSEnablePanel;
        private Label label14;
        private Label label22;
        private NumericUpDown minPollRate;
        private Label pollRateLabel;
        private CheckBox GPSEnabled;
        private TabPage nexedgeRadioTab;
        private GroupBox groupNxdnExtras;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox checkUseCallAckTrunked;
        private CheckBox checkUseCallAckConventional;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel2;
        private NumericUpDown analogOnlineStatus;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label lbl;
        private Label label30;
        private NumericUpDown analogOfflineStatus;
        private NumericUpDown digitalOnlineStatus;
        private NumericUpDown digitalOfflineStatus;
        private NumericUpDown digitalHornAlertStatus;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel1;
        private NumericUpDown ownAnalogFleet;
        private Label label15;
        private Label label21;
        private Label label23;
        private Label label24;
        private Label label25;
        private NumericUpDown ownAnalogId;
        private NumericUpDown ownDigitalId;
        private NumericUpDown fleetsyncResetTimer;
        private NumericUpDown nxdnResetTimer;
        private TabPage nexedgeZoneChan;
        private NexedgeZoneCtrl nexedgeZoneChanCtrl1;
        private TabPage analog4WireTab;
        private ComboBox rxActiveState;
        private ComboBox txActiveState;
        private Label label12;
        private Label label11;
        private TabPage RTPTab;
        private GroupBox rtpGroup;
        private Label label31;
        private Label label29;
        private NumericUpDown rtpPort;
        private IPAddressControlLib.IPAddressControl rtpAddress;
        private CheckBox rtpEnabled;
        private TabPage hyteraRepeaterSettingsTab;
        private TabPage hyteraGPSSettingsTab;
        private Label label32;
        private AliasesCtrl radioAliasesCtrl;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panel2;
        private Label label33;
        private Label radioTypeLbl;
        private GroupBox groupBox4;
        private GroupBox groupBox1;
        private TabPage tabHyteraMobileSettings;
        private TabPage tabHyteraZonesAndChannels;
        private TabPage kenwoodGPSTab;
        private ICU.Nexedge.NexedgeGPS nexedgeGPS;
        private TabPage multiSpeakTab;
        private MultiSpeakCtrl multiSpeakCtrl;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private CheckBox transmitInterupt;
        private Label label34;
        private Label serialNumberLbl;
        private TabPage patchPage;
        private PatchCtrl patchCtrl1;
        private TabPage talkMobileApp;
        private GroupBox mobileMappingGroup;
        private RadioButton mobileLowAccuracy;
        private RadioButton mobileHighAccuracy;
        private Label label36;
        private Label label35;
        private Label label37;
        private NumericUpDown receivePttIdWaitTimeoutMs;
        private TabPage osUpdatesTab;
        private TableLayoutPanel tableLayoutPanel5;
        private Label label38;
        private Label label40;
        private Label label41;
        private Label wuLastSearch;
        private Label label43;
        private Label wuStatus;
        private Button wuDownloadInstall;
        private Label wuLastInstall;
        private Label wuAvailUpdates;
        private Button restartGateway;
        private GroupBox groupBox6;
        private TableLayoutPanel tableLayoutPanel7;
        private NumericUpDown voxLevel;
        private CheckBox enableVOX;
        private Label label39;
        private GroupBox groupBox5;
        private TableLayoutPanel tableLayoutPanel6;
        private Label label42;
        private NumericUpDown voxHangtime;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label windowsProductName;
        private Label windowsVersionNumber;
        private Label windowsLicenseStatus;
        private Button refreshLicenseStatus;
        /// <summary>
        /// Filled by the parameterless constructor with six encoding choices, so item order follows
        /// the order of the Add calls there.
        /// </summary>
        private ComboBox rtpFormat;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem restartGatewayToolStripMenuItem;
        private ToolStripMenuItem openLogFolderToolStripMenuItem;
        private Button upgradeFirmware;
        private Label label47;
        private Label operatingSystemLbl;
        private CheckBox enablePttTimeoutTimer;
        private Label pttTimeoutLabel;
        private Label corTimeoutLabel;
        private CheckBox enableCorTimeoutTimer;
        private NumericUpDown corTimeoutSeconds;
        private NumericUpDown pttTimeoutSeconds;
        private Label transmitTimeoutLabel2;
        private NumericUpDown transmitTimeout;
        private Label transmitTimeoutLabel;
        private Label pttTimeoutNotification;
        private Label transmitTimeoutNotification;

        public SettingsForm()
        {
            // Must run first: every control used below is created by InitializeComponent, and
            // touching them earlier would throw NullReferenceException.
            InitializeComponent();

            try
            {
                int test = TurboVUi.TurboVUi_Gateway_Client.BuildVersion;
            }
            catch
            {
            }

            // Removes every tab page added by InitializeComponent, so the form starts with no tabs
            // shown.
            tabControl.TabPages.Clear();

            // The panel is registered with an empty description, which also attaches the
            // mouse-move handler to it.
            AddControlDesc(panel1, "");

            // Walks whatever pages the tab control holds at this point and registers each one with
            // an empty description.
            foreach (TabPage tp in tabControl.TabPages)
            {
                AddControlDesc(tp, "");
            }

            // Each call below pairs an input control with a localized string from Resources and
            // attaches control_MouseMove to it. The numeric controls and the GPS and ARS controls
            // receive their texts here too.
            AddControlDesc(textBox1, Resources.USB_interface_port);
            AddControlDesc(ntpTextBox, Resources.NTP_server);
            AddControlDesc(treeView1, Resources.Channel_Rename);
            AddControlDesc(visibleCheckBox, Resources.Show_Hide_All_Zones);
            AddControlDesc(ipaddressTxt, Resources.IP_address_select);
            AddControlDesc(subnetTxt, Resources.Network_Subnet);
            AddControlDesc(gatewayTxt, Resources.Network_gateway);
            AddControlDesc(dhcpCheckBox, Resources.Enable_DHCP);
            AddControlDesc(dnsServerTxt, Resources.DNS_server);
            AddControlDesc(numericUpDown2, Resources.Online_status);
            AddControlDesc(numericUpDown1, Resources.Offline_status);
            AddControlDesc(numericUpDown4, Resources.Digital_Online_Status);
            AddControlDesc(numericUpDown3, Resources.Digital_Horn_Alert);
            AddControlDesc(GPSEnabled, Resources.Enable_GPS_feature);
            AddControlDesc(minPollRate, Resources.Poll_Rate);
            AddControlDesc(ARSRefreshRate, Resources.ARS_Refresh);
            // Each item pairs an RTPEncodingType value with its localized display text. The list
            // has six entries, in this order: u-law, G.722, two Opus entries, PCMU and dynamic.
            rtpFormat.Items.Add(new RTPFormat(RTPEncodingType.RtpEncodingUlaw, Resources.RTPEncoding_Ulaw));
            rtpFormat.Items.Add(new RTPFormat(RTPEncodingType.RtpEncodingG722, Resources.RTPEncoding_G722));
            rtpFormat.Items.Add(new RTPFormat(RTPEncodingType.RtpEncodingOpus1, Resources.RTPEncoding_Opus_1));
            rtpFormat.Items.Add(new RTPFormat(RTPEncodingType.RtpEncodingOpus2, Resources.RTPEncoding_Opus_2));
            rtpFormat.Items.Add(new RTPFormat(RTPEncodingType.RtpEncodingPcmu, Resources.RTPEncoding_PCMU));
            rtpFormat.Items.Add(new RTPFormat(RTPEncodingType.RtpEncodingDynamic, Resources.RTPEncoding_Dynamic));
        }

        /// <summary>
        /// Chains to the parameterless constructor, so all control setup is done before the
        /// response is read. resp and resp.NetworkInfo are dereferenced outside the try block, so a
        /// null there throws to the caller instead of reaching DisplayError.
        /// </summary>
        public SettingsForm(string sourceIP, ICUGetSettingsResponse resp)
            :this()        {
            targetIp = sourceIP;
            targetMac = resp.NetworkInfo.MACAddress;

            // The title is the IP address, then the Resource.Splash_Settings text, then the MAC
            // address, joined with no added spaces.
            Text = targetIp + Resource.Splash_Settings + targetMac;

            // Any exception while showing the response is caught here. The form still opens, but
            // it reports the bad data and turns off writing, so values that were only partly shown
            // cannot be sent back to the gateway.
            try
            {
                DisplayICUSettings(resp);
            }
            catch
            {
                DisplayError(Resource.Unexpected_data_from_gateway);
                writeSettingsToolStripMenuItem1.Enabled = false;
            }

            // Runs whether or not displaying succeeded, so warnings shown later use the warning
            // icon instead of the provider's default.
            warningProvider.Icon = ICU.Properties.Resources.warningIcon;
        }

        /// <summary>
        /// Stores or replaces the control's description, then subscribes control_MouseMove to its
        /// MouseMove event. The subscription is not checked for duplicates, so registering a
        /// control twice attaches the handler twice.
        /// </summary>
        private void AddControlDesc(Control ctrl, string desc)
        {
            descriptionHash[ctrl] = desc;

            ctrl.MouseMove += new MouseEventHandler(control_MouseMove);
        }

        /// <summary>
        /// Reports an error in two places: the status bar shows Resource.Error followed by the
        /// message, and a modal error box owned by this form blocks until the user clicks OK.
        /// </summary>
        private void DisplayError(string err)
        {
            toolStripStatusLabel1.Text = Resource.Error + err;
            MessageBox.Show(this, err, Resource.Gateway_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
