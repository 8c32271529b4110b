/*
 * Builds the trigger branch of the dispatch settings tree: a hot key list and USB button device
 * nodes. MasterTriggerNode creates only the hot key branch. MasterHotKeyNode lists the
 * HotkeyConfig entries and adds new ones whose generated names are not yet used. Each HotKeyNode
 * copies key changes from its HotkeySettingsControl back into its config. The USB node classes
 * build one button node per device button, reusing or creating the matching USBHidButtonConfig in
 * DispatchFileSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using TurboVUi;
using SettingsEditor.UserControls;
using SelvoRix;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Advantech.Adam;
using HIDLib;

namespace SettingsEditor.TreeNodes
{
    public class MasterTriggerNode : SimpleSettingsTreeNode<object>
    {
        private DispatchFileSettings dispatchSettings;

        /// <summary>
        /// Both arguments are checked for null before any child is built; either one missing throws
        /// ArgumentNullException.
        /// </summary>
        public MasterTriggerNode(DispatchFileSettings dispatchSettings, DispatchLicenseSettings license, string imageKey) :
                        base("Triggers", new LicensePanel(), null, imageKey)
        {
            if (license == null)
                throw new ArgumentNullException("Dispatch license settings cannot be null.");
            if (dispatchSettings == null)
                throw new ArgumentNullException("Dispatch settings cannot be null.");

            this.dispatchSettings = dispatchSettings;

            MasterHotKeyNode hotkeyNode = new MasterHotKeyNode(dispatchSettings, license, "KeyboardKey");
            AddNode(hotkeyNode);
        }
    }
    
    
    public class MasterHotKeyNode : SimpleSettingsTreeNode<object>
    {
        DispatchLicenseSettings license;
        private DispatchFileSettings dispatchSettings;
        private HotkeyFileSettings hotkeyFileSettings;

        /// <summary>
        /// Requires non-null license and dispatch settings, like MasterTriggerNode, and reads the
        /// hot key list from dispatchSettings.HotkeyFileSettings.
        /// </summary>
        public MasterHotKeyNode(DispatchFileSettings dispatchSettings, DispatchLicenseSettings license, string imageKey)
            :
                        base("Hot Keys", new LicensePanel(), null, imageKey)
        {
            if (license == null)
                throw new ArgumentNullException("Dispatch license settings cannot be null.");
            if (dispatchSettings == null)
                throw new ArgumentNullException("Dispatch settings cannot be null.");

            this.license = license;
            hotkeyFileSettings = dispatchSettings.HotkeyFileSettings;
            this.dispatchSettings = dispatchSettings;

            AddMenuItem("Add HotKey", new Size(140, 0));

            // Null entries in the hot key list are skipped, so they get no node.
            foreach (HotkeyConfig hotkeyConfig in hotkeyFileSettings.HotKeys)
            {
                if (hotkeyConfig == null)
                    continue;
                HotKeyNode hotnode = createHotKeyNode(hotkeyConfig);
                AddNode(hotnode);
            }

            Expand();
            OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(treeNodeClicked);
        }

        /// <summary>
        /// Any exception from addHotKey, including the one thrown when no unique hotkey is left, is
        /// swallowed here, so nothing is added.
        /// </summary>
        void treeNodeClicked(string item)
        {
            if (item == "Add HotKey")
            {
                try
                {
                    addHotKey();
                    Expand();
                }
                catch (Exception)
                {
                }
                
            }
        }

        /// <summary>
        /// The config is stored in the hotkey file settings before its node is created and
        /// selected.
        /// </summary>
        private void addHotKey()
        {
            HotkeyConfig config = createNewHotkeyConfig();
            hotkeyFileSettings.AddHotkey(config);
            HotKeyNode node = createHotKeyNode(config);
            AddNode(node);
            Expand();
            TreeView.SelectedNode = node;
        }

        /// <summary>
        /// Behavior: Creates an hotkeyconfig and increment the cmd to maintain a non-duplicate;
        /// Logic:
        ///    The name is unique means the cmd is unique so no increment necessary.
        /// </summary>
        /// <returns></returns>
        private HotkeyConfig createNewHotkeyConfig()
        {
            HotkeyConfig config = new HotkeyConfig(Keys.F13, false, false, false, 0);
            int origKey = config.Key;
            string newName = config.FriendlyName;

            int modifierChange = 0;
            // Each pass moves to the next key. When the key passes 135 it wraps to 124 and toggles
            // one more modifier: Ctrl on the first wrap, Alt on the second, Shift on the third.
            // The toggles build on each other, so starting with all modifiers off the sets tried
            // are none, Ctrl, Ctrl+Alt, then Ctrl+Alt+Shift. On the fourth wrap the code shows a
            // message and throws.
            while (!isUniqueName(newName))  //Is the KeyCmd unique?
            {
                ++config.Key;
                if (config.Key > 135)   //keys goes from 124 to 135
                {
                    config.Key = 124;
                    switch (modifierChange)
                    {
                        case 0:
                            config.Ctrl = !config.Ctrl;
                            break;
                        case 1:
                            config.Alt = !config.Alt;
                            break;
                        case 2:
                            config.Shift = !config.Shift;
                            break;
                        case 3:
                            KryptonMessageBox.Show("Unable to generate new unique hotkey.");
                            throw new InvalidOperationException("Unable to generate new unique hotkey.");

                    }
                    ++modifierChange;
                }
                // The candidate name is recomputed from config.keyCmd after each change, and that
                // name is what isUniqueName checks.
                config.FriendlyName = config.keyCmd.GetName();
                newName = config.FriendlyName;
            }

            return config; //A new configuration with a unique name.
        }

        /// <summary>
        /// Comparison is exact and case-sensitive, and null entries in the list are ignored.
        /// </summary>
        private bool isUniqueName(string name)
        {
            bool unique = true;
            foreach (HotkeyConfig otherConfig in this.hotkeyFileSettings.HotKeys)
            {
                if (otherConfig != null && otherConfig.FriendlyName == name)
                {
                    unique = false;
                    break;
                }
            }
            return unique;
        }
        HotKeyNode createHotKeyNode(HotkeyConfig settings)
        {
            HotKeyNode node = new HotKeyNode(dispatchSettings, license, settings);
            return node;
        }
    }

    /// <summary>
    /// Node for one hot key. Its text is the hot key's friendly name, and its menu and the Delete
    /// or Backspace keys remove it after confirmation.
    /// </summary>
    public class HotKeyNode : SimpleSettingsTreeNode<HotkeyConfig>
    {
        public const string DELETE_DEVICE = "Delete";

        HotkeyConfig settings;
        private HotkeyFileSettings fileSettings;
        DispatchFileSettings dispatchSettings;


        public HotKeyNode(DispatchFileSettings dispatchSettings, DispatchLicenseSettings license, HotkeyConfig settings) :
            base(settings.FriendlyName, new HotkeySettingsControl(dispatchSettings.Actions, license, dispatchSettings), settings)
        {
            ImageKey = "KeyboardKey";
            this.settings = settings;
            this.dispatchSettings = dispatchSettings;
            fileSettings = this.dispatchSettings.HotkeyFileSettings;
            IsLabelEditable = false;
            AddMenuItem(DELETE_DEVICE);
            OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(treeNodeClicked);

            ((HotkeySettingsControl)GetSettingsControl()).KeyCmdChanged += new EventHandler<KeyChangedEventArgs>(HotKeyNode_KeyCmdChanged);
        }

        /// <summary>
        /// Copies the key, the three modifiers and the generated name into the config and uses the
        /// same name as node text, so the tree, the config and isUniqueName all see the same name.
        /// </summary>
        void HotKeyNode_KeyCmdChanged(object sender, KeyChangedEventArgs e)
        {
            //Update the Hotkeyconfig
            HotkeyLib.KeyCmd keyCmd = e.keyCmd;
            Text = keyCmd.GetName(); //name the hotkey after the configuration.

            settings.Key = (int)keyCmd.Key;
            settings.Ctrl = keyCmd.Ctrl;
            settings.Alt = keyCmd.Alt;
            settings.Shift = keyCmd.Shift;
            settings.FriendlyName = keyCmd.GetName();
            
        }

        private void treeNodeClicked(string item)
        {
            if (item == DELETE_DEVICE)
            {
                deleteNode();
            }
        }
        /// <summary>
        /// After a Yes answer, the config is removed from the hotkey file settings, then the node
        /// from the tree.
        /// </summary>
        private void deleteNode()
        {
            DialogResult result = KryptonMessageBox.Show("Are you sure you want to delete?", "Delete Hot Key?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            fileSettings.RemoveHotkey(SettingsObject);
            Remove();
        }
        void deleteItm_Click(object sender, EventArgs e)
        {
            deleteNode();
        }
        /// <summary>
        /// Only Delete and Backspace are handled; the base OnKeyDown is not called.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                deleteNode();
            }
            
        }
    }
    /// <summary>
    /// Lists the HID button devices that hidButtonManager reports. If it reports none, a single
    /// placeholder node is added instead.
    /// </summary>
    class USBDeviceListNode : SettingsTreeNode
    {
        public USBDeviceListNode(string name, HIDButtonManager hidButtonManager, 
                            DispatchFileSettings settings, DispatchLicenseSettings license, string imageKey)
            : base(name)
        {
            ImageKey = imageKey;
            HIDButtonDevice[] devices = hidButtonManager.GetAvailableDevices();
            if (devices.Length != 0)
            {
                foreach (HIDButtonDevice hidDevice in devices)
                {
                    USBDeviceNode usbNode = new USBDeviceNode(hidDevice, settings, license, imageKey);
                    AddNode(usbNode);
                }
            }
            else
            {
                AddNode("<No devices found>");
            }
        }
    }

    /// <summary>
    /// One node per HID device, with a child node for each of its buttons, each edited through a
    /// UsbButtonActionSettingsControl.
    /// </summary>
    class USBDeviceNode : SettingsTreeNode
    {
        HIDButtonDevice device;
        public USBDeviceNode(HIDButtonDevice dev, DispatchFileSettings settings, DispatchLicenseSettings license, string imageKey)
        {
            device = dev;
            Text = dev.Name;
            ImageKey = imageKey;
            SelectedImageKey = imageKey;
            foreach (HIDButtonConfig button in dev.ButtonList)
            {
                // Every listed button gets a config, so opening this tree can add new entries to
                // settings.UsbHidButtonConfig.
                USBHidButtonConfig config = GetUsbConfigOrCreateNew(dev, button, settings);
                SimpleSettingsTreeNode<USBHidButtonConfig> node = new SimpleSettingsTreeNode<USBHidButtonConfig>(button.Name,
                        new UsbButtonActionSettingsControl(settings.Actions, license), config, imageKey);
                
                AddNode(node);
            }
        }
        /// <summary>
        /// A config matches only when vendor id, product id and button name all agree; the first
        /// match in array order is returned.
        /// </summary>
        USBHidButtonConfig GetUsbConfigOrCreateNew(HIDButtonDevice device, HIDButtonConfig button, DispatchFileSettings settings)
        {
            foreach (USBHidButtonConfig config in settings.UsbHidButtonConfig)
            {
                if (config.vid == device.VendorId && config.pid == device.ProductId)
                {
                    if (config.buttonName == button.Name)
                        return config;
                }
            }
            //if not found, create new settings.
            USBHidButtonConfig newconfig = new USBHidButtonConfig();
            newconfig.vid = device.VendorId;
            newconfig.pid = device.ProductId;
            newconfig.buttonName = button.Name;
            newconfig.ActionId = 0;
            List<USBHidButtonConfig> newConfigs = new List<USBHidButtonConfig>(settings.UsbHidButtonConfig);
            newConfigs.Add(newconfig);
            settings.UsbHidButtonConfig = newConfigs.ToArray();
            return newconfig;
        }
    }

}
