/*
 * Shows one mobile contact as a tree node whose text is the contact's phone number, formatted when
 * it has ten characters. The same formatting runs at construction and each time the mobile panel
 * raises its rename event. Deletion asks first, and on a Yes it removes the contact from the
 * shared group and the node from the tree.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor.TreeNodes
{
	public class MobileContactNode: SimpleSettingsTreeNode<SettingsContact>
	{
		ContactGroup group;
		public MobileContactNode( ContactGroup group, SettingsContact contact )
			: base(contact.phoneNumber,  new SettingsEditor.UserControls.MobileContactPanel(), contact)
		{
			this.group = group;
			AddMenuItem(DeleteContact);
			var panel = (GetSettingsControl() as SettingsEditor.UserControls.MobileContactPanel);

			panel.OnRename += new Rename( panel_OnRename );

			OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(MobileContactNode_OnTreeNodeMenuItemClicked);
			// Reformats the raw phone number that the base constructor used as text.
			panel_OnRename( contact.phoneNumber );
		}

		private void panel_OnRename( string name )
		{
			if ( !string.IsNullOrEmpty( name ) )
			{
				// Only exactly ten characters are split, so "5551234567" becomes "555-123-4567";
				// any other length is shown as typed.
				if ( name.Length == 10 )
				{
					string areaCode = name.Substring( 0, 3 );
					string exchange = name.Substring( 3, 3 );
					string lastFour = name.Substring( 6 );
					string formattedPhone = string.Format( "{0}-{1}-{2}", areaCode, exchange, lastFour );
					Text = formattedPhone;
				}
				else
				{
					Text = name;
				}
			}
			else
			{
				// A null or empty number shows a placeholder instead.
				Text = "[Unconfigured]";
			}
		}

		#region menu stuff
		public const string DeleteContact = "Delete";

		private void MobileContactNode_OnTreeNodeMenuItemClicked( string item )
		{
			if ( item == DeleteContact )
				deleteNode();
		}

		public override void OnKeyDown( KeyEventArgs args )
		{
			if ( args.KeyCode == Keys.Back ||
				args.KeyCode == Keys.Delete )
			{
				deleteNode();
			}
			base.OnKeyDown( args );
		}

		private void deleteNode()
		{
			var result = ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show( "Delete this contact?", "Delete Contact", MessageBoxButtons.YesNo, MessageBoxIcon.Question );

			if ( result == System.Windows.Forms.DialogResult.Yes )
			{
				group.contacts.Remove( SettingsObject );
				Parent.RemoveNode( this );
			}
		}
		#endregion

	}
}
