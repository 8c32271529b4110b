/*
 * Shows one geofence route as a renamable tree node, with a child node for each of its fence
 * conditions and a context menu to add a condition, delete the route or rename it. The route's
 * editor control, the existing child condition nodes and new conditions all share the routeData,
 * contact settings, subscriber list and GPS file settings passed to the constructor. A rename
 * writes the name into the route data and into the editor panel. A delete removes the route from
 * the GPS settings and then removes the node from the tree.
 */
using System;
using System.Windows.Forms;
using SelvoRix;
using DispatchCore.UserManager;

using GPSHandler;
namespace SettingsEditor.TreeNodes
{
	public class GeoFenceRouteNode : SimpleSettingsTreeNode<GeoFenceRouteData>
	{

        /// <summary>
        /// A single static manager, shared by the editor controls of all route nodes.
        /// </summary>
        private static readonly RouteRequestManager ROUTE_REQUEST_MANAGER = new RouteRequestManagerNoFiltering();
        
        private MenuItem deleteItm;
		private MenuItem renameItem;
		private GPSFileSettings settings;
		private GeoFenceRouteData routeData;
		private DispatchSubscriberList subscriberList;
		private ContactSettings contactSettings;


        public GeoFenceRouteNode( GeoFenceRouteData routeData, ContactSettings contactSettings, DispatchSubscriberList subscriberList, GPSFileSettings settings)
            : base(routeData.name, new 
                SettingsEditor.UserControls.GeoFenceRouteEditorControl(settings, ROUTE_REQUEST_MANAGER, routeData), routeData)
		{
			this.contactSettings = contactSettings;
			this.ImageKey = "Fence";
			this.subscriberList = subscriberList;
			this.routeData = routeData;
            var panel = GetSettingsControl() as SettingsEditor.UserControls.GeoFenceRouteEditorControl;


			var conditions = routeData.fenceConditionData;
			// Each existing condition becomes a child node tied to this same route.
			foreach ( FenceConditionFileSettings condition in conditions )
			{
				FenceConditionNode conditionNode = new FenceConditionNode( settings, contactSettings, subscriberList, condition, routeData );
				AddNode( conditionNode );
			}

			this.settings = settings;

			IsLabelEditable = true;
			// The menu is built here with MenuItem objects, and each item reaches its handler
			// through its Click event.
			ContextMenu menu = new ContextMenu();
			MenuItem add = new MenuItem( "New Condition" );
			deleteItm = new MenuItem( "Delete" );
			deleteItm.Click += new System.EventHandler( deleteItm_Click );
			renameItem = new MenuItem( "Rename" );
			renameItem.Click += new System.EventHandler( renameItem_Click );
			add.Click += new System.EventHandler( newCondition_Click );
			menu.MenuItems.Add( add );
			menu.MenuItems.Add( deleteItm );
			menu.MenuItems.Add( renameItem );
			ContextMenu = menu;
		}

		void renameItem_Click( object sender, System.EventArgs e )
		{
			BeginEdit();
		}

		void control_OnRenamed( string name )
		{
			Text = name;
			deleteItm.Text = "Delete";
		}

		void newCondition_Click( object sender, EventArgs e )
		{
			// A new condition starts with an empty user array, an empty string and the default
			// fence and hit-test types, and is added to the route before its node is made.
			FenceConditionFileSettings condition = new FenceConditionFileSettings( 60000, new TurboVUi.User[0], "", default( FenceType ), default( HitTestType ) );
			routeData.AddFenceCondition( condition );

			var newCond = new FenceConditionNode( settings, contactSettings, subscriberList, condition, SettingsObject );

			AddNode( newCond );

			Expand();

			TreeView.SelectedNode = newCond;
		}

		public override bool OnLabelEdit( string newLabel )
		{
			// Every label is accepted. It goes to the route data and the panel, and afterwards the
			// delete item's text names the fence.
			SettingsObject.Name = newLabel;
            var panel = GetSettingsControl() as SettingsEditor.UserControls.GeoFenceRouteEditorControl;
			panel.SetFenceName( newLabel );
			deleteItm.Text = "Delete fence '" + newLabel + "'";
			return true;
		}

		public override void OnKeyDown( KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.F2 )
			{
				BeginEdit();
			}
			// This is a separate check rather than an else, so F2 and the delete keys are each
			// tested before the base handler runs.
			if ( e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back )
			{
				deleteNode();
			}
			base.OnKeyDown( e );
		}

		void deleteNode()
		{
            var result = ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(null, "Are you sure you want to delete?", "Delete Geofence?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if ( result == System.Windows.Forms.DialogResult.Yes )
			{
				settings.RemoveGeofence( SettingsObject );
				// Removes this node from its tree after the route has been removed from the GPS
				// settings.
				Remove();
			}
		}

		void deleteItm_Click( object sender, EventArgs e )
		{
			deleteNode();
		}
	}
}
