/*
 * Shows one contact group as an editable tree node whose children are email and mobile contact
 * nodes, built from the group's contacts list. The node and the settings share the same
 * ContactGroup object, so adding or deleting contacts here changes both the tree and
 * group.contacts at once. A rename goes through OnLabelEdit, which writes the new name into the
 * group only when no other group in the shared ContactSettings already uses it. Menu items and the
 * Delete, Backspace and F2 keys all lead into the same create and delete helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelvoRix;

using SettingsEditor.TreeNodes;

namespace SettingsEditor.TreeNodes
{
	class EmailContactGroupNode : SimpleSettingsTreeNode<ContactSettings>
	{
		private ContactGroup group;
		/// <summary>
		/// Kept so names can be checked against every group and so this group can be removed from
		/// the list on delete.
		/// </summary>
		ContactSettings settings;
		public EmailContactGroupNode( string name, ContactSettings settings, ContactGroup contactGroup )
			: base( name, null, settings )
		{
			ImageKey = "Email";

			IsLabelEditable = true;
			this.settings = settings;


			group = contactGroup;

			AddMenuItem( AddMobileContact );
			AddMenuItem( AddEmailContact );
			AddMenuItem( DeleteGroup );

			OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(EmailContactGroupNode_OnTreeNodeMenuItemClicked);

			// Runs last, after the group field is set, because it reads group.contacts.
			createContactNodes();
		}

		private void createContactNodes()
		{
			foreach ( var contact in group.contacts )
			{
				switch ( contact.contactType )
				{
					case ContactType.Email:
						var emailNode = new EmailContactNode( group, contact );
						AddNode( emailNode );
						break;
					case ContactType.Mobile:
						var mobileNode = new MobileContactNode( group, contact );
						AddNode( mobileNode );
						break;
					default:
						// Any contact type other than Email or Mobile stops construction of the
						// whole group node.
						throw new ArgumentException( "Unhandled contact type" );
				}
				this.Expand();
			}
		}

		public override bool OnLabelEdit( string newLabel )
		{
			if ( string.IsNullOrEmpty( newLabel ) )
				return false;

			// Renaming to the group's current name passes, because isNameUnique leaves this group
			// out of the count.
			if ( isNameUnique( newLabel ) )
			{
				group.groupName = newLabel;
				return true;
			}
			return false;
		}

		private bool isNameUnique( string name )
		{
			// Example: groups "A" and "B" exist and this node is "A"; the name "B" counts 1 and is
			// refused, while "A" counts 0 and is accepted.
			int numberTrue = settings.contactGroups.Where( s => s.groupName == name && s != group ).Count();

			return ( numberTrue == 0 );
		}

		public override void OnKeyDown( KeyEventArgs args )
		{
			if ( args.KeyCode == Keys.F2 )
			{
				BeginEdit();
			}
			else if ( args.KeyCode == Keys.Delete || args.KeyCode == Keys.Back )
			{
				deleteNode();
			}

			// The base handler still runs after F2 or after the delete prompt closes.
			base.OnKeyDown( args );
		}

		private void deleteNode()
		{
            var result = ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Delete '" + group.groupName + "'? This will remove all contacts within this group.", "Delete Group?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if ( result == System.Windows.Forms.DialogResult.Yes )
			{
				// Only a Yes answer removes the node from the tree and the group, with all its
				// contacts, from the settings.
				Parent.RemoveNode( this );
				settings.contactGroups.Remove( group );
			}
		}

		#region menu stuff

		public const string AddMobileContact = "Add Mobile Contact";
		public const string AddEmailContact = "Add Email Contact";
		public const string DeleteGroup = "Delete";

		private void EmailContactGroupNode_OnTreeNodeMenuItemClicked( string item )
		{
			if ( item == AddMobileContact )
			{
				createMobileContact();
			}
			else if ( item == AddEmailContact )
			{
				createEmailContact();
			}
			else if ( item == DeleteGroup )
			{
				deleteNode();
			}
		}

		private void createMobileContact()
		{
			var newContact = new SettingsContact();
			newContact.contactType = ContactType.Mobile;
			group.contacts.Add( newContact );
			var mobileContact = new MobileContactNode( group, newContact );
			// Overrides the text that the node's constructor set, so a blank new contact reads as
			// unconfigured.
			mobileContact.Text = "[Unconfigured Contact]";
			AddNode( mobileContact );
			this.Expand();
			// Moves the tree's selection to the new contact.
			this.TreeView.SelectedNode = mobileContact;
		}

		private void createEmailContact()
		{
			var newContact = new SettingsContact();
			newContact.contactType = ContactType.Email;
			group.contacts.Add( newContact );
			var emailContact = new EmailContactNode( group, newContact );
			emailContact.Text = "[Unconfigured Contact]";
			AddNode( emailContact );
			this.Expand();
			this.TreeView.SelectedNode = emailContact;
		}
		#endregion

	}
}
