/*
 * Builds the geo-fence branch of the settings tree. The root node holds a global fence node plus
 * one child per stored polygon or route fence, and its menu adds new polygons or routes with
 * generated unique names. Each fence node lists its fence conditions as children. Adding or
 * deleting a fence or condition through these nodes also updates the matching GPSFileSettings or
 * GeoFenceData list. GeoFenceNode and FenceConditionNode ask for confirmation before deleting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SettingsEditor.UserControls;
using SelvoRix;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using DispatchCore.UserManager;

namespace SettingsEditor.TreeNodes
{
    /// <summary>
    /// The root shows a LicensePanel and carries no settings object of its own; it only owns child
    /// fence nodes and the add commands.
    /// </summary>
    public class MasterGeoFenceNode : SimpleSettingsTreeNode<object>
    {
        private const string ADD_POLY = "Add Polygon";
        private const string ADD_ROUTE = "Add Route";
        private GPSFileSettings settings;
        private DispatchSubscriberList subscriberList;
        private ContactSettings contactSettings;
        
        public MasterGeoFenceNode(GPSFileSettings settings, ContactSettings contactSettings, DispatchSubscriberList subscriberList, string imageKey)
                        : base("Geo-fences", new LicensePanel(), null)
        {
            this.settings = settings;
            this.contactSettings = contactSettings;
            this.subscriberList = subscriberList;
            ImageKey = imageKey;
            AddMenuItem(ADD_POLY);
            AddMenuItem(ADD_ROUTE);
            OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(MasterGeoFenceNode_OnTreeNodeMenuItemClicked);
            //adding global first
            GlobalGeofenceNode gNode = new GlobalGeofenceNode(this.settings, contactSettings, subscriberList, this.settings.GlobalFence, ImageKey);
            AddNode(gNode);

            //insert everything else now
            List<GeoFenceData> geofenceData = this.settings.GeoFenceData;
            // Ordinary fences are appended in list order, while any entry that isGlobalFence
            // recognises is inserted at index 0, ahead of the node added above.
            foreach (GeoFenceData fence in geofenceData)
            {
                SettingsTreeNode node = createNode(fence);
                if (!GPSFileSettings.isGlobalFence(fence))
                    AddNode(node);
                else
                    InsertNode(0, node);
            }
        }

        /// <summary>
        /// Both menu entries differ only in the kind of fence data created; addFence does the
        /// shared work.
        /// </summary>
        private void MasterGeoFenceNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ADD_POLY)
            {
                GeoFenceData data = createGeoFencePoly();
                addFence(data);
            }
            else if (item == ADD_ROUTE)
            {
                GeoFenceData data = createGeoFenceRoute();
                addFence(data);
            }
            
        }
        /// <summary>
        /// The node is built before the data is added to the settings. Expanding before selecting
        /// makes the new child visible when TreeView selects it.
        /// </summary>
        private void addFence(GeoFenceData data)
        {
            SettingsTreeNode node = createNode(data);
            settings.AddGeofence(data);
            AddNode(node);
            Expand();

            TreeView.SelectedNode = node;
        }
        /// <summary>
        /// Starts with an empty point list and a semi-transparent red fill; the placeholder name is
        /// replaced at once by a generated one.
        /// </summary>
        private GeoFenceData createGeoFencePoly()
        {
            //Faded red
            GeoFenceData data = new GeoFenceData("NO NAME", Color.FromArgb(150, Color.Red), new PointDoubleData[0]);
            data.Name = NextNameFor(data);
            return data;
        }
        /// <summary>
        /// A route starts with no route segments, a semi-transparent blue fill and 0.402336 as its
        /// last constructor argument.
        /// </summary>
        private GeoFenceRouteData createGeoFenceRoute()
        {
            //Faded blue
            GeoFenceRouteData data = new GeoFenceRouteData("NO NAME", Color.FromArgb(127, Color.Blue), new RouteData[0], 0.402336);
            data.Name = NextNameFor(data);
            return data;
        }

        /// <summary>
        /// The global check comes first and the route check second, because a route is passed here
        /// as GeoFenceData; any other data becomes a polygon GeoFenceNode.
        /// </summary>
        private SettingsTreeNode createNode(GeoFenceData data)
        {
            if (GPSFileSettings.isGlobalFence(data))
            {
                GlobalGeofenceNode node = new GlobalGeofenceNode(settings, contactSettings, subscriberList, (GlobalGeoFenceData)data, ImageKey);
                return node;
            }
            if (data is GeoFenceRouteData)
            {
                GeoFenceRouteNode node = new GeoFenceRouteNode((GeoFenceRouteData)data, contactSettings, subscriberList, settings);
                return node;
            }
            GeoFenceNode fenceNode = new GeoFenceNode(data, contactSettings, settings, subscriberList);
            return fenceNode;
        }

        /// <summary>
        /// Each fence type has its own numbering, but names are checked against every child. With
        /// "Polygon 1" and "Route 1" present, a new polygon becomes "Polygon 2".
        /// </summary>
        private string NextNameFor(GeoFenceData data)
        {
            int counter = 1;
            
            string type = "";
            if (data is GeoFenceRouteData)
                type = "Route ";
            else
                type = "Polygon ";
            string candidate = "";
            // Compares case-insensitively and rescans from the first child after each clash, so
            // the lowest free number is chosen.
            while(string.IsNullOrEmpty(candidate))
            {
                candidate = type + counter;

                foreach (TreeNode node in Nodes)
                {
                    if(candidate.ToLower().Equals(node.Text.ToLower()))
                    {
                        candidate = "";
                        ++counter;
                        break;
                    }
                }
                
            }
            return candidate;
        }
    }
    
    /// <summary>
    /// Node for the global fence, whose children are its fence conditions. Its menu adds new
    /// conditions.
    /// </summary>
    public class GlobalGeofenceNode : SimpleSettingsTreeNode<GlobalGeoFenceData>
    {
        const string NEW_CONDITION = "New Condition";
        GlobalGeoFenceData globalData;
        GPSFileSettings settings;
        private ContactSettings contactSettings;
        private DispatchSubscriberList subscriberList;
        public GlobalGeofenceNode(GPSFileSettings settings, ContactSettings contactSettings, DispatchSubscriberList subscriberList, 
                                    GlobalGeoFenceData data, string imageKey) :
            base(
            data.Name, new GlobalGeoFenceControl(), data
            )
        {
            globalData = data;
            this.contactSettings = contactSettings;
            this.subscriberList = subscriberList;
            this.settings = settings;
            ImageKey = imageKey;
            AddMenuItem(NEW_CONDITION);
            OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(GlobalGeofenceNode_OnTreeNodeMenuItemClicked);
            List<FenceConditionFileSettings> fenceConditions = data.FenceConditionData;
            foreach (FenceConditionFileSettings condition in fenceConditions)
            {
                FenceConditionNode fenceNode = new FenceConditionNode(settings, contactSettings, subscriberList, condition, data);
                AddNode(fenceNode);
            }
        }

        private void GlobalGeofenceNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == NEW_CONDITION)
            {
                addFenceCondition();
            }
        }
        private void addFenceCondition()
        {
            // Conditions added under the global fence are SPEED conditions with an empty user
            // array and an empty string. The type is also set again on the field after
            // construction.
            FenceConditionFileSettings condition = new FenceConditionFileSettings(60 * 1000, new TurboVUi.User[0], "", SelvoRix.FenceType.SPEED, SelvoRix.HitTestType.INSIDE);
            condition.fenceType = FenceType.SPEED;
            // The condition is stored in the global fence data before its node is created, so the
            // tree never shows a condition the data lacks.
            globalData.AddFenceCondition(condition);
            FenceConditionNode fenceNode = new FenceConditionNode(settings, contactSettings, subscriberList, condition, SettingsObject);
            AddNode(fenceNode);
            Expand();
            TreeView.SelectedNode = fenceNode;
        }
    }

    
    /// <summary>
    /// Node for one polygon fence, edited through a GeoFencePolygonEditorControl. Its context menu
    /// offers new condition, delete and rename, and F2, Delete or Backspace can be used as
    /// shortcuts.
    /// </summary>
    public class GeoFenceNode : SimpleSettingsTreeNode<GeoFenceData>
    {
        MenuItem deleteItm;
        MenuItem renameItem;
        GPSFileSettings settings;
        GeoFenceData geofenceData;
        private ContactSettings contactSettings;
        private DispatchSubscriberList subscriberList;

        public GeoFenceNode(GeoFenceData data, ContactSettings contactSettings, GPSFileSettings settings,
                            DispatchSubscriberList subscriberList) :
            base(data.Name, new GeoFencePolygonEditorControl(settings, data), data
            )
        {
            this.contactSettings = contactSettings;
            ImageKey = "Fence";
            this.subscriberList = subscriberList;
            GeoFencePolygonEditorControl control = (GeoFencePolygonEditorControl)GetSettingsControl();
            // Renames made inside the editor control reach the tree text through this handler.
            // Renames made in the tree reach the control through OnLabelEdit.
            control.OnRenamed += new Rename(control_OnRenamed);
            geofenceData = data;
            //Get the fenceData and create some nodes.
            FenceConditionFileSettings[] fenceConditions = data.fenceConditionData;
            foreach (FenceConditionFileSettings condition in fenceConditions)
            {
                FenceConditionNode fenceNode = new FenceConditionNode(settings, contactSettings, subscriberList, condition, data);
                AddNode(fenceNode);
            }
            this.settings = settings;
            // Label editing is enabled so BeginEdit from the Rename item or F2 can open an
            // in-place edit, which ends in OnLabelEdit.
            IsLabelEditable = true;
            ContextMenu = new ContextMenu();
            MenuItem sep = new MenuItem("New fence condition");
            deleteItm = new MenuItem("Delete");
            renameItem = new MenuItem("Rename");
            renameItem.Click += new EventHandler(renameItem_Click);
            deleteItm.Click += new EventHandler(deleteItm_Click);
            sep.Click += new EventHandler(newCondition_Click);
            ContextMenu.MenuItems.Add(sep);
            ContextMenu.MenuItems.Add(deleteItm);
            ContextMenu.MenuItems.Add(renameItem);
        }
        void renameItem_Click(object sender, EventArgs e)
        {
            BeginEdit();
        }
        void control_OnRenamed(string name)
        {
            Text = name;
            deleteItm.Text = "Delete";
        }
        /// <summary>
        /// Conditions added to a polygon start as HIT_TEST conditions, unlike the SPEED default
        /// used for the global fence.
        /// </summary>
        void newCondition_Click(object sender, EventArgs e)
        {
            FenceConditionFileSettings condition = new FenceConditionFileSettings(60 * 1000, new TurboVUi.User[0], "", SelvoRix.FenceType.HIT_TEST, SelvoRix.HitTestType.INSIDE);
            geofenceData.AddFenceCondition(condition);
            FenceConditionNode fenceNode = new FenceConditionNode(settings, contactSettings, subscriberList, condition, SettingsObject);
            AddNode(fenceNode);
            Expand();
        }
        /// <summary>
        /// Writes the new label into the fence data and the editor control and returns true so the
        /// edited label is accepted.
        /// </summary>
        public override bool OnLabelEdit(string newLabel)
        {
            SettingsObject.Name = newLabel;
            GeoFencePolygonEditorControl control = (GeoFencePolygonEditorControl)GetSettingsControl();
            control.SetFenceName(newLabel);
            deleteItm.Text = "Delete";
            return true;
        }
        
        /// <summary>
        /// Handles its own shortcuts, then still passes the key to the base class.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
                BeginEdit();
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                deleteNode();
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Nothing changes unless the user answers Yes. The fence is removed from the settings
        /// before the node is removed from the tree.
        /// </summary>
        private void deleteNode()
        {
            DialogResult result = KryptonMessageBox.Show("Are you sure you want to delete?", "Delete Geofence?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            settings.RemoveGeofence(SettingsObject);
            GeoFencePolygonEditorControl control = (GeoFencePolygonEditorControl)GetSettingsControl();
            Remove();
        }

        void deleteItm_Click(object sender, EventArgs e)
        {
            deleteNode();
        }
    }

    /// <summary>
    /// Node for one fence condition. It keeps a reference to its parent fence data so a delete can
    /// remove the condition from that fence's list.
    /// </summary>
    public class FenceConditionNode : SimpleSettingsTreeNode<FenceConditionFileSettings>
    {
        GeoFenceData fenceData;
        public FenceConditionNode(GPSFileSettings settings, ContactSettings contactSettings, DispatchSubscriberList subscriberList,
                                    FenceConditionFileSettings data, GeoFenceData geofenceData) :
            base(
            "", new FenceConditionEditorControl(settings, contactSettings, data, subscriberList, geofenceData), data
            )
        {
            //Name the text according to the type of Fence.
            string nodeName = data.GetName(settings.SpeedUnits);
            Text = nodeName;
            fenceData = geofenceData;
            FenceConditionEditorControl control = (FenceConditionEditorControl)GetSettingsControl();
            // Edits in the condition editor that change the displayed name update the node text
            // through this handler.
            control.OnRename += new Rename(control_OnRename);
            ContextMenu = new ContextMenu();
            MenuItem deleteItm = new MenuItem("Delete");
            deleteItm.Click += new EventHandler(itmDelete_Click);
            ContextMenu.MenuItems.Add(deleteItm);
        }

        void itmDelete_Click(object sender, EventArgs e)
        {
            deleteNode();
        }

        void control_OnRename(string newName)
        {
            Text = newName;
        }
        
        /// <summary>
        /// After a Yes answer, the node is removed from the tree and then the condition from its
        /// parent fence data.
        /// </summary>
        private void deleteNode()
        {
            DialogResult result = KryptonMessageBox.Show("Are you sure you want to delete?", "Delete Condition?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            Remove();
            
            bool removed = fenceData.RemoveFenceCondition(SettingsObject); 
        }
        
        /// <summary>
        /// Only Delete and Backspace are handled here; other keys are not passed on to the base
        /// class.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                
                case Keys.Back:
                case Keys.Delete:
                    deleteNode();
                    break;
            }
        }
    }
}
