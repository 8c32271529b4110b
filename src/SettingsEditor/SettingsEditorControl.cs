using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DispatchCore.UserManager;
using HIDLib;
using SelvoRix;
using SettingsEditor.TreeNodes;
using SettingsEditor.UserControls;
using TurboVUi;

namespace SettingsEditor
{
    /// <summary>
    /// The settings editor: a tree with one root node per settings area on the left; on the right a
    /// button for each menu item of the selected node and, below them, the node's panel. Leaving a
    /// node lets it write its panel back into the settings (OnUnselect), so Save first leaves the
    /// current node. The nodes are disposed with the control.
    /// </summary>
    public partial class SettingsEditorControl : UserControl
    {
        /// <summary>
        /// The image keys the nodes name; each is an image of SettingsEditorControl.resx.
        /// </summary>
        private static readonly string[] imageKeys =
        {
            "General", "Users", "Email", "Triggers", "KeyboardKey", "USB", "Toolbar", "ToolbarButton",
            "ToolbarButtonGroup", "History", "MissedCalls", "Subscribers", "Telemetry", "RadioTelemetry",
            "SpriteTelemetry", "Avigilon", "GPS", "Preset", "Fence", "Overlay", "Callbox"
        };

        private DispatchFileSettings settings;
        private DispatchLicenseSettings license;
        private DispatchController gateways;
        private SettingsTreeNode currentNode;

        public SettingsEditorControl()
        {
            InitializeComponent();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsEditorControl));
            foreach (string key in imageKeys)
            {
                imageList.Images.Add(key, (Image)resources.GetObject(key));
            }
        }

        /// <summary>
        /// Edits settings in place; license decides what the nodes offer and must not be null (an
        /// unlicensed console passes a licence with every option off).
        /// </summary>
        public SettingsEditorControl(DispatchFileSettings settings, DispatchLicenseSettings license)
            : this()
        {
            this.settings = settings;
            this.license = license;
            // The subscribers the panels offer (fence conditions, radio telemetry) are those the
            // gateways of the settings report, connected to as the console connects.
            gateways = new DispatchController(this) { Username = Environment.UserName };
            gateways.SetLicense(license);
            gateways.Start(settings);
            foreach (SettingsTreeNode root in createRootNodes())
            {
                treeView.Nodes.Add(root);
            }
        }

        /// <summary>
        /// The root nodes, one per settings area, in tree order.
        /// </summary>
        private List<SettingsTreeNode> createRootNodes()
        {
            GeneralSettings general = settings.settings;
            DispatchSubscriberList subscribers = gateways.DispatchUserList;
            List<SettingsTreeNode> roots = new List<SettingsTreeNode>();
            try
            {
                roots.Add(new SimpleSettingsTreeNode<GeneralSettings>("General", new GeneralSettingsControl(), general, "General"));
                roots.Add(new DispatchUserListNode("Dispatch Users", general, "Users"));
                roots.Add(new EmailContactRootNode(settings.ContactSettings, "Email"));
                MasterTriggerNode triggers = new MasterTriggerNode(settings, license, "Triggers");
                roots.Add(triggers);
                triggers.AddNode(new USBDeviceListNode("USB Buttons", new HIDButtonManager(), settings, license, "USB"));
                roots.Add(new ToolbarButtonsRootNode("Toolbar", settings, license, "Toolbar"));
                roots.Add(new SimpleSettingsTreeNode<DBSettings>("History Logging", new HistoryLoggingSettingsControl(), general.HistoryLogging, "History"));
                roots.Add(new SimpleSettingsTreeNode<MissedCallPanelSettings>("Missed Calls", new MissedCallSettingsControl(settings.Actions),
                    general.missedCallPanelSettings, "MissedCalls"));
                roots.Add(new SimpleSettingsTreeNode<SubscriberPanelSettings>("Subscriber List", new SubscriberListSettingsControl(settings.Actions, license),
                    general.subscriberPanelSettings, "Subscribers"));
                roots.Add(new MasterTelemetryNode(settings, subscribers, gatewayEndPoints(),
                    license.TelemetryOption, "Telemetry"));
                roots.Add(new SimpleSettingsTreeNode<AvigilonSettings>("Avigilon", new AvigilonSettingsControl(), general.avigilonSettings, "Avigilon"));
                GPSFileSettings gps = settings.gpsSettings;
                SimpleSettingsTreeNode<GPSFileSettings> gpsRoot = new SimpleSettingsTreeNode<GPSFileSettings>("GPS", new GPSSettingsRootControl(gps), gps, "GPS");
                roots.Add(gpsRoot);
                gpsRoot.AddNode(new MasterGPSViewPresetNode("View Presets", gps, this, "Preset"));
                gpsRoot.AddNode(new MasterGeoFenceNode(gps, settings.ContactSettings, subscribers, "Fence"));
                gpsRoot.AddNode(new MasterImageOverlayNode(gps, "Overlay"));
                roots.Add(new SimpleSettingsTreeNode<CallboxSettings>("Callboxes", new CallboxSettingsControl(license.CallboxSubscribers),
                    general.callboxSettings, "Callbox"));
            }
            catch
            {
                // A node that fails half-way leaves the ones already built to be disposed.
                roots.ForEach(r => r.Dispose());
                throw;
            }
            return roots;
        }

        /// <summary>
        /// The gateways of the settings file as end points; addresses that do not parse are left
        /// out.
        /// </summary>
        private TurboVUiEndPoint[] gatewayEndPoints()
        {
            List<TurboVUiEndPoint> endPoints = new List<TurboVUiEndPoint>();
            foreach (GatewayConnectionSettings gateway in settings.gateways ?? new List<GatewayConnectionSettings>())
            {
                try
                {
                    endPoints.Add(TurboVUiEndPoint.Parse(gateway.address));
                }
                catch (FormatException)
                {
                }
            }
            return endPoints.ToArray();
        }

        /// <summary>
        /// The node whose panel is shown; setting it selects the node in the tree.
        /// </summary>
        public SettingsTreeNode SelectedTreeNode
        {
            get { return currentNode; }
            set { treeView.SelectedNode = value; }
        }

        /// <summary>
        /// Writes the shown panel back into the settings and saves them to their file.
        /// </summary>
        public void Save()
        {
            if (currentNode != null && currentNode.TreeView != null)
            {
                currentNode.OnUnselect();
            }
            settings.SaveSettings();
        }

        /// <summary>
        /// Disposes every node, and with them their panels, and leaves the gateways.
        /// </summary>
        public void DisposeNodes()
        {
            if (gateways != null)
            {
                gateways.Shutdown();
                gateways = null;
            }
            currentNode = null;
            settingsPanel.Controls.Clear();
            foreach (SettingsTreeNode root in treeView.Nodes.OfType<SettingsTreeNode>().ToArray())
            {
                root.Dispose();
            }
            treeView.Nodes.Clear();
        }

        private void showNode(SettingsTreeNode node)
        {
            if (node == currentNode)
            {
                return;
            }
            // A node removed from the tree is disposed and has nothing left to write back.
            if (currentNode != null && currentNode.TreeView != null)
            {
                currentNode.OnUnselect();
            }
            settingsPanel.Controls.Clear();
            foreach (Control button in menuButtons.Controls.OfType<Control>().ToArray())
            {
                button.Dispose();
            }
            currentNode = node;
            if (node == null)
            {
                return;
            }
            node.OnSelect();
            Control panel = node.GetSettingsControl();
            if (panel != null)
            {
                settingsPanel.AutoScrollMinSize = panel.MinimumSize;
                panel.Dock = DockStyle.Fill;
                settingsPanel.Controls.Add(panel);
            }
            foreach (string item in node.GetMenuItems())
            {
                Button button = new Button { Text = item, AutoSize = true, Height = 28 };
                Size size = node.GetMenuItemSize(item);
                button.MinimumSize = new Size(Math.Max(size.Width, 90), Math.Max(size.Height, 28));
                button.Click += (sender, e) => runMenuItem(node, item);
                menuButtons.Controls.Add(button);
            }
        }

        private void runMenuItem(SettingsTreeNode node, string item)
        {
            // The keys (F2, Delete) go on to the tree's selected node; focused first, as a focus
            // change ends a label edit the item begins.
            treeView.Focus();
            node.InvokeOnTreeNodeMenuItemClickedEvent(item);
            afterNodeAction();
        }

        /// <summary>
        /// After a menu item or key that may have deleted the shown node: shows whichever node the
        /// tree selects instead.
        /// </summary>
        private void afterNodeAction()
        {
            if (currentNode != null && currentNode.TreeView == null)
            {
                currentNode = null;
                showNode(treeView.SelectedNode as SettingsTreeNode);
            }
        }

        /// <summary>
        /// Fills a node's context menu with its menu items, once.
        /// </summary>
        private void addContextMenuItems(SettingsTreeNode node)
        {
            if (node.HasMenuItemsBeenAdded)
            {
                return;
            }
            foreach (string item in node.GetMenuItems())
            {
                if (node.ContextMenu == null)
                {
                    node.ContextMenu = new ContextMenu();
                }
                string text = item;
                node.ContextMenu.MenuItems.Add(text, (sender, e) => runMenuItem(node, text));
            }
            node.HasMenuItemsBeenAdded = true;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            showNode(e.Node as SettingsTreeNode);
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            // The tree shows a node's context menu on a right click, so it is filled before.
            SettingsTreeNode node = treeView.GetNodeAt(e.Location) as SettingsTreeNode;
            if (e.Button == MouseButtons.Right && node != null)
            {
                treeView.SelectedNode = node;
                addContextMenuItems(node);
            }
        }

        private void treeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            SettingsTreeNode node = e.Node as SettingsTreeNode;
            e.CancelEdit = node == null || !node.IsLabelEditable;
        }

        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A cancelled edit has a null label, which the nodes do not expect.
            SettingsTreeNode node = e.Node as SettingsTreeNode;
            if (e.Label != null && node != null)
            {
                e.CancelEdit = !node.OnLabelEdit(e.Label);
            }
        }

        private void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (currentNode != null)
            {
                currentNode.OnKeyDown(e);
                afterNodeAction();
            }
        }
    }
}
