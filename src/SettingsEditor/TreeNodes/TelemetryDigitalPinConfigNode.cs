/*
 * Tree node for one digital pin control config. Its label edit renames the config's friendly name,
 * but only when no stored pin controller already has that name. The Delete menu item and the
 * Delete or Backspace key both go through one confirmation step, which removes the config from the
 * telemetry settings and then takes the node out of the tree.
 */
using System;
using System.Windows.Forms;
using SettingsEditor.UserControls;
using SelvoRix;

namespace SettingsEditor.TreeNodes
{
	public class TelemetryDigitalPinConfigNode : SimpleSettingsTreeNode<DigitalPinControlConfig>
	{
		/// <summary>
		/// The config this node edits, which is also handed to the base class as its settings
		/// object.
		/// </summary>
		DigitalPinControlConfig settings;
		TelemetryFileSettings fileSettings;
		DispatchFileSettings dispatchSettings;

		public const string DELETE_DIGITAL_CONTROL = "Delete";
		public TelemetryDigitalPinConfigNode( DispatchFileSettings dispatchSettings, DigitalPinControlConfig settings )
			: base( settings.FriendlyName, new DigitalPinDisplaySettingsControl(dispatchSettings.telemetrySettings), settings )
		{
			ImageKey = "Telemetry";

			this.settings = settings;
			this.dispatchSettings = dispatchSettings;

			// Cached from the dispatch settings so that the name check and deletion both work on
			// the same telemetry settings.
			fileSettings = this.dispatchSettings.telemetrySettings;
			IsLabelEditable = true;
			// Menu clicks arrive as the item's text, so the Delete item is recognised by comparing
			// against DELETE_DIGITAL_CONTROL.
			OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel( treeNodeClicked );
			AddMenuItem( DELETE_DIGITAL_CONTROL );
		}

		private void treeNodeClicked( string item )
		{
			if ( item == DELETE_DIGITAL_CONTROL )
			{
				deleteNode();
			}
		}

		private void deleteNode()
		{
            var result = ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(null, "Are you sure you want to delete?", "Delete Telemetry Device?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if ( result == System.Windows.Forms.DialogResult.Yes )
			{
                // The config is removed from the settings first, then the node leaves the tree.
                fileSettings.RemoveDigitalPinConfig(SettingsObject);
				Remove();
			}
		}

		void deleteItm_Click( object sender, EventArgs e )
		{
			deleteNode();
		}

		/// <summary>
		/// Returns false as soon as any stored pin controller already has this name.
		/// </summary>
		bool isUniqueName( string name )
		{
			// Starts true, so an empty controller list makes any name unique. Every entry is
			// compared, including this node's own config if it is listed.
			bool isUnique = true;
			foreach ( var t in fileSettings.PinControllerSettings )
			{
				if ( t.FriendlyName == name )
				{
					isUnique = false;
					break;
				}
			}
			return isUnique;
		}

		private bool changeName( string newName )
		{
			bool unique = isUniqueName( newName );
			if ( unique )
			{
				settings.FriendlyName = newName;
				return true;
			}
			return false;
		}

		/// <summary>
		/// A taken name returns false and the friendly name is left unchanged.
		/// </summary>
		public override bool OnLabelEdit( string newLabel )
		{
			return changeName( newLabel );
		}

		public override void OnKeyDown( KeyEventArgs e )
		{
			// F2 starts a label edit that ends in OnLabelEdit. Delete or Backspace asks for
			// confirmation first, and the base handler runs after either key.
			if ( e.KeyCode == Keys.F2 )
			{
				BeginEdit();
			}
			else if ( e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back )
			{
				deleteNode();
			}
			base.OnKeyDown( e );
		}




	}
}
