/*
 * Builds the IO Modules branch of the settings tree. The root node turns each entry of the
 * telemetry settings' PinControllerSettings list into an Advantech, radio or SpriteBox child node,
 * and its context menu adds new entries. A new device gets a generated name, is appended to the
 * telemetry settings list, and is then shown and selected as a child node. The three device node
 * classes share one pattern: a label edit renames the device only if no device in the same list
 * already has that name, and deletion asks for confirmation before it removes the entry from the
 * list and the node from the tree.
 */
using ComponentFactory.Krypton.Toolkit;
using DispatchCore.UserManager;
using SettingsEditor.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TurboVUi;
using SelvoRix;

namespace SettingsEditor.TreeNodes
{
    /// <summary>
    /// Root of the telemetry devices; it holds no settings object of its own (null is passed to the
    /// base) and shows a licence panel instead.
    /// </summary>
    public class TelemetryModuleCreationNode : SimpleSettingsTreeNode<object>
    {
        private bool isTelemetryLicensed;
        /// <summary>
        /// Read from dispatchSettings.telemetrySettings; its PinControllerSettings list is both the
        /// source of the child nodes and the target of added devices.
        /// </summary>
        private TelemetryFileSettings fileSettings;
        private DispatchFileSettings dispatchSettings;
        /// <summary>
        /// Passed unchanged to radio and SpriteBox nodes, which hand them to their settings
        /// controls.
        /// </summary>
        private TurboVUiEndPoint[] endpoints;
        private readonly DispatchSubscriberList subscriberList;

        /// <summary>
        /// Menu captions; treeNodeClicked compares the clicked text against these same constants,
        /// so the menu and the dispatch stay matched.
        /// </summary>
        const string ADD_ADVANTECH_TELEMETRY_DEVICE = "New Advantech";
        const string ADD_SPRITEBOX_TELEMETRY_DEVICE = "New SpriteBox";

        /// <summary>
        /// When unlicensed, the label becomes "IO Modules (unlicensed)" and no add items go into
        /// the menu, but existing devices are still loaded as nodes.
        /// </summary>
        public TelemetryModuleCreationNode(DispatchFileSettings dispatchSettings, DispatchSubscriberList subscriberList, TurboVUiEndPoint[] endpoints, bool telemetryLicensed, string imageKey)
            : base("IO Modules" + ((telemetryLicensed) ? "" : " (unlicensed)"), new TelemetryLicensePanel(telemetryLicensed), null, imageKey)
        {
            // Checked first because telemetrySettings is read from it below; subscriberList and
            // endpoints are stored without a check.
            if (dispatchSettings == null) throw new ArgumentNullException("Dispatch settings cannot be null.");
            this.subscriberList = subscriberList;
            this.endpoints = endpoints;
            fileSettings = dispatchSettings.telemetrySettings;
            this.dispatchSettings = dispatchSettings;
            isTelemetryLicensed = telemetryLicensed;
            List<TelemetryDeviceSettings> telemetryPinsettings = fileSettings.PinControllerSettings;
            // Each child node is given the very settings object held in the list, so edits through
            // the node change that entry; a device type other than the three handled here gets no
            // node.
            foreach (TelemetryDeviceSettings setting in telemetryPinsettings)
            {
                if (setting.deviceType == TelemetryDeviceType.ADVANTECH)
                {
                    AdvantechTelemetryDeviceNode node = createAdvantechNode(setting);
                    AddNode(node);
                }
                else if (setting.deviceType == TelemetryDeviceType.MOTOTRBO_RADIO)
                {
                    RadioTelemetryNode node = createRadioNode(setting);
                    AddNode(node);
                }
                else if (setting.deviceType == TelemetryDeviceType.SPRITEBOX)
                {
                    SpriteBoxTelemetryNode node = createSpriteboxNode(setting);
                    AddNode(node);
                }
            }

            if (isTelemetryLicensed)
            {
                AddMenuItem(ADD_ADVANTECH_TELEMETRY_DEVICE, new Size(140, 0));
                AddMenuItem(ADD_SPRITEBOX_TELEMETRY_DEVICE);
            }
            Expand();         
            OnTreeNodeMenuItemClicked += treeNodeClicked;
        }

        /// <summary>
        /// Order matters: the name is generated before the entry is added, and the entry is added
        /// before the next name is made, so the next device's name check sees this one. Selecting
        /// the node uses this node's TreeView, so the root must already be in a tree.
        /// </summary>
        void addAdvantechTelemetryDevice()
        {
            TelemetryDeviceSettings newDevice = createNewAdvantechTelemetrySettings();
            fileSettings.AddTelemetryDeviceSettings(newDevice);
            AdvantechTelemetryDeviceNode node = createAdvantechNode(newDevice);
            AddNode(node);
            Expand();
            TreeView.SelectedNode = node;
        }

        /// <summary>
        /// Unlike the Advantech path, the device type is set here rather than in the settings
        /// factory.
        /// </summary>
        void addRadioTelemetryDevice()
        {
            TelemetryDeviceSettings newDevice = createRadioTelemetrySettings();
            newDevice.deviceType = TelemetryDeviceType.MOTOTRBO_RADIO;
            fileSettings.AddTelemetryDeviceSettings(newDevice);
            RadioTelemetryNode node = createRadioNode(newDevice);
            AddNode(node);
            Expand();
            TreeView.SelectedNode = node;
        }

        /// <summary>
        /// Same add-to-list, then add-node, then select order as addAdvantechTelemetryDevice.
        /// </summary>
        void addSpriteboxTelemetryDevice()
        {
            TelemetryDeviceSettings newDevice = createNewSpriteboxTelemetrySettings();
            newDevice.deviceType = TelemetryDeviceType.SPRITEBOX;
            fileSettings.AddTelemetryDeviceSettings(newDevice);
            SpriteBoxTelemetryNode node = createSpriteboxNode(newDevice);
            AddNode(node);

            Expand();
            TreeView.SelectedNode = node;
        }



        /// <summary>
        /// Dispatches on the menu caption; any other text does nothing.
        /// </summary>
        void treeNodeClicked(String item)
        {
            if (item == ADD_ADVANTECH_TELEMETRY_DEVICE)
            {
                addAdvantechTelemetryDevice();
                Expand();         
            }
            else if (item == ADD_SPRITEBOX_TELEMETRY_DEVICE)
            {
                addSpriteboxTelemetryDevice();
                Expand();
            }
            
        }

        /// <summary>
        /// Names are generated by trying "&lt;no name 1&gt;", "&lt;no name 2&gt;" and so on until
        /// no device in the list has that name; with "&lt;no name 1&gt;" and "&lt;no name 2&gt;"
        /// taken, the loop stops at "&lt;no name 3&gt;". The device type is left to the caller.
        /// </summary>
        private TelemetryDeviceSettings createRadioTelemetrySettings()
        {
            TelemetryDeviceSettings newSettings = new TelemetryDeviceSettings("",0);
            int i = 1;
            string name = "<no name " + i.ToString() + ">";
            while (!isUniqueName(name))
            {
                i++;
                name = "<no name " + i.ToString() + ">";
            }
            newSettings.FriendlyName = name;
            newSettings.spriteboxSettings = new SpriteBoxTelemetrySettings(0,"");
            return newSettings;
        }
        /// <summary>
        /// Builds the same settings as createRadioTelemetrySettings; the caller sets deviceType to
        /// SPRITEBOX afterwards.
        /// </summary>
        private TelemetryDeviceSettings createNewSpriteboxTelemetrySettings()
        {
            TelemetryDeviceSettings newSettings = new TelemetryDeviceSettings("", 0);
            int i = 1;
            string name = "<no name " + i.ToString() + ">";
            while (!isUniqueName(name))
            {
                i++;
                name = "<no name " + i.ToString() + ">";
            }
            newSettings.FriendlyName = name;
            newSettings.spriteboxSettings = new SpriteBoxTelemetrySettings(0, "");
            return newSettings;
        }

        /// <summary>
        /// Differs from the other two factories: it passes 502 instead of 0 to the constructor,
        /// sets deviceType itself and attaches no SpriteBox settings.
        /// </summary>
        private TelemetryDeviceSettings createNewAdvantechTelemetrySettings()
        {
            TelemetryDeviceSettings newSettings = new TelemetryDeviceSettings("", 502);
            newSettings.deviceType = TelemetryDeviceType.ADVANTECH;
            int i = 1;
            string name = "<no name "+i.ToString()+">";
            while (!isUniqueName(name))
            {
                i++;
                name = "<no name " + i.ToString() + ">";
            }
            newSettings.FriendlyName = name;
            return newSettings;
        }
        /// <summary>
        /// Exact, case-sensitive comparison against every device in the list, whatever its type, so
        /// "&lt;no name 1&gt;" and "&lt;No Name 1&gt;" count as different. An empty list makes
        /// every name unique.
        /// </summary>
        private bool isUniqueName(string name)
        {
            bool uniqueName = true;
            foreach (TelemetryDeviceSettings setting in fileSettings.PinControllerSettings)
            {
                if (setting.FriendlyName == name)
                {
                    uniqueName = false;
                    break;
                }
            }
            return uniqueName;
        }

        private SpriteBoxTelemetryNode createSpriteboxNode(TelemetryDeviceSettings settings)
        {
            SpriteBoxTelemetryNode sNode = new SpriteBoxTelemetryNode(dispatchSettings, subscriberList, endpoints, settings);
            return sNode;
        }
        private RadioTelemetryNode createRadioNode(TelemetryDeviceSettings settings)
        {
            RadioTelemetryNode sNode = new RadioTelemetryNode(dispatchSettings, subscriberList, endpoints, settings);
            return sNode;
        }

        /// <summary>
        /// Radio and SpriteBox nodes get the dispatch settings, subscriber list and endpoints;
        /// Advantech nodes get only the dispatch settings.
        /// </summary>
        private AdvantechTelemetryDeviceNode createAdvantechNode(TelemetryDeviceSettings settings)
        {
            AdvantechTelemetryDeviceNode aNode = new AdvantechTelemetryDeviceNode(dispatchSettings, settings);
            return aNode;
        }
    }


    /// <summary>
    /// One radio device; the label starts as the device's FriendlyName and the panel is a
    /// RadioTelemetrySettingsControl.
    /// </summary>
    public class RadioTelemetryNode : SimpleSettingsTreeNode<TelemetryDeviceSettings>
    {
        public const string DELETE_DEVICE = "Delete";

        private TelemetryDeviceSettings settings;
        private TelemetryFileSettings fileSettings;
        private DispatchFileSettings dispatchSettings;

        public RadioTelemetryNode(DispatchFileSettings dispatchSettings, DispatchSubscriberList subscriberList, TurboVUiEndPoint[] endpoints, TelemetryDeviceSettings settings)
            : base(settings.FriendlyName, new RadioTelemetrySettingsControl(dispatchSettings, subscriberList, endpoints), settings)
        {
            ImageKey = "RadioTelemetry";
            this.settings = settings;
            this.dispatchSettings = dispatchSettings;
            // Taken from the same dispatch settings as the parent node, so the delete and the name
            // check work on the list the parent fills.
            fileSettings = this.dispatchSettings.telemetrySettings;
            IsLabelEditable = true;
            AddMenuItem(DELETE_DEVICE);
            OnTreeNodeMenuItemClicked += treeNodeClicked;
        }

        void treeNodeClicked(String item)
        {
            if (item == DELETE_DEVICE)
            {
                deleteNode();
            }
        }

        /// <summary>
        /// Nothing changes unless the user answers Yes; then the entry leaves the settings list
        /// before the node leaves the tree.
        /// </summary>
        void deleteNode()
        {
            DialogResult result = KryptonMessageBox.Show(null, "Are you sure you want to delete?", "Delete Telemetry Device?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                fileSettings.RemoveTelemetryDeviceSettings(SettingsObject);        
                Remove();
            }
        }
        void deleteItm_Click(object sender, EventArgs e)
        {
            deleteNode();
        }

        /// <summary>
        /// Scans every device in the list, including this one, so names are unique across all
        /// telemetry devices of any type.
        /// </summary>
        private bool isUniqueName(string name)
        {
            bool uniqueName = true;
            foreach (TelemetryDeviceSettings setting in fileSettings.PinControllerSettings)
            {
                if (setting.FriendlyName == name)
                {
                    uniqueName = false;
                    break;
                }
            }
            return uniqueName;
        }

        /// <summary>
        /// On a clash it returns false and FriendlyName keeps its value; only FriendlyName is
        /// written here.
        /// </summary>
        private bool changeName(string newName)
        {
            bool valid = isUniqueName(newName);
            if (valid)
            {
                settings.FriendlyName = newName;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Hands changeName's result back to the base class; a duplicate name gives false.
        /// </summary>
        public override bool OnLabelEdit(string newLabel)
        {
            return changeName(newLabel);
        }

        /// <summary>
        /// F2 starts a label edit; Delete and Backspace both open the delete confirmation. The base
        /// handler runs afterwards in every case.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                deleteNode();
            }
            base.OnKeyDown(e);
        }
    }
    /// <summary>
    /// Same behaviour as RadioTelemetryNode, with a SpriteBoxSettingsControl panel and the
    /// "SpriteTelemetry" image.
    /// </summary>
    public class SpriteBoxTelemetryNode : SimpleSettingsTreeNode<TelemetryDeviceSettings>
    {
        public const string DELETE_DEVICE = "Delete";

        private TelemetryDeviceSettings settings;
        private TelemetryFileSettings fileSettings;
        private DispatchFileSettings dispatchSettings;

        public SpriteBoxTelemetryNode(DispatchFileSettings dispatchSettings, DispatchSubscriberList subscriberList, TurboVUiEndPoint[] endpoints, TelemetryDeviceSettings settings)
            :base(settings.FriendlyName, new SpriteBoxSettingsControl(dispatchSettings, subscriberList, endpoints), settings)
        {
            ImageKey = "SpriteTelemetry";
            this.settings = settings;
            this.dispatchSettings = dispatchSettings;
            fileSettings = this.dispatchSettings.telemetrySettings;
            IsLabelEditable = true;
            AddMenuItem(DELETE_DEVICE);
            OnTreeNodeMenuItemClicked += treeNodeClicked;
        }

        void treeNodeClicked(String item)
        {
            if (item == DELETE_DEVICE)
            {
                deleteNode();
            }
        }

        void deleteNode()
        {

            // Same confirmation, then the same list-first, tree-second removal as the radio node.
            DialogResult result = KryptonMessageBox.Show(null, "Are you sure you want to delete?", "Delete Telemetry Device?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                fileSettings.RemoveTelemetryDeviceSettings(SettingsObject);
                Remove();
            }
        }
        void deleteItm_Click(object sender, EventArgs e)
        {
            deleteNode();
        }

        private bool isUniqueName(string name)
        {
            bool uniqueName = true;
            foreach (TelemetryDeviceSettings setting in fileSettings.PinControllerSettings)
            {
                if (setting.FriendlyName == name)
                {
                    uniqueName = false;
                    break;
                }
            }
            return uniqueName;
        }

        private bool changeName(string newName)
        {
            bool valid = isUniqueName(newName);
            if (valid)
            {
                settings.FriendlyName = newName;
                return true;
            }
            else
                return false;
        }
        public override bool OnLabelEdit(string newLabel)
        {
            return changeName(newLabel);
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                deleteNode();
            }
            base.OnKeyDown(e);
        }
    }
    
    /// <summary>
    /// Same behaviour as RadioTelemetryNode, but its AdvantechModuleSettingsControl is built with
    /// no arguments, so this node takes neither the subscriber list nor the endpoints.
    /// </summary>
    public class AdvantechTelemetryDeviceNode : SimpleSettingsTreeNode<TelemetryDeviceSettings>
    {
        public const string DELETE_DEVICE = "Delete";

        private TelemetryDeviceSettings settings;
        private TelemetryFileSettings fileSettings;
        private DispatchFileSettings dispatchSettings;

        public AdvantechTelemetryDeviceNode(DispatchFileSettings dispatchSettings, TelemetryDeviceSettings settings)
            : base(settings.FriendlyName, new AdvantechModuleSettingsControl(), settings)
        {
            ImageKey = "Telemetry";
            this.settings = settings;
            this.dispatchSettings = dispatchSettings;
            fileSettings = this.dispatchSettings.telemetrySettings;
            IsLabelEditable = true;
            AddMenuItem(DELETE_DEVICE);
            OnTreeNodeMenuItemClicked += treeNodeClicked;
        }

        void treeNodeClicked(String item)
        {
            if (item == DELETE_DEVICE)
            {
                deleteNode();
            }
        }

        void deleteNode()
        {

            // Only a Yes answer removes the entry from the telemetry list and then the node from
            // the tree.
            DialogResult result = KryptonMessageBox.Show(null, "Are you sure you want to delete?", "Delete Telemetry Device?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                fileSettings.RemoveTelemetryDeviceSettings(SettingsObject);
                Remove();
            }
        }
        void deleteItm_Click(object sender, EventArgs e)
        {
            deleteNode();
        }

        private bool isUniqueName(string name)
        {
            bool uniqueName = true;
            foreach (TelemetryDeviceSettings setting in fileSettings.PinControllerSettings)
            {
                if (setting.FriendlyName == name)
                {
                    uniqueName = false;
                    break;
                }
            }
            return uniqueName;
        }

        private bool changeName(string newName)
        {
            bool valid = isUniqueName(newName);
            if (valid)
            {
                settings.FriendlyName = newName;
                return true;
            }
            else
                return false;
        }
        public override bool OnLabelEdit(string newLabel)
        {
            return changeName(newLabel);
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                deleteNode();
            }
            base.OnKeyDown(e);
        }
    }
}
