/*
 * Shows one email contact as a tree node whose text follows the address. A blank address gives a
 * placeholder, an address that fails the pattern gives an invalid marker, and any other address is
 * shown as it is. The text is set once in the constructor and again each time the email panel
 * raises its rename event.
 */
using System.Windows.Forms;
using SelvoRix;

using System.Text.RegularExpressions;

namespace SettingsEditor.TreeNodes
{
	public class EmailContactNode : SimpleSettingsTreeNode<SettingsContact>
	{
        ContactGroup group;
		public EmailContactNode( ContactGroup settings, SettingsContact contact )
			: base(contact.GetContactAddress(), new SettingsEditor.UserControls.EmailContactPanel(), contact)
		{
			group = settings;

			// Replaces the raw address, which the base constructor used as text, with the checked
			// form.
			setNodeName( contact.GetContactAddress() );
			var panel = (GetSettingsControl() as SettingsEditor.UserControls.EmailContactPanel );

			panel.OnRenamed += new Rename( panel_OnRenamed );

			AddMenuItem( DeleteNode );

			OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(EmailContactNode_OnTreeNodeMenuItemClicked);
		}

		void panel_OnRenamed(string name)
		{
			setNodeName( name );

		}

		private void setNodeName( string name )
		{
			if ( string.IsNullOrEmpty( name ) )
			{
				Text = "[Unconfigured Contact]";
			}
			else if ( !isValidEmail( name ) )
			{
				Text = "[Invalid Email]";
			}
			else
			{
				Text = name;
			}
		}

		private bool isValidEmail( string email )
		{
			string exp = "^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\\.[a-zA-Z0-9-.]+$";

			string TestEmail = exp;
			Regex EmailTest = new Regex( TestEmail );
			if ( EmailTest.IsMatch( email ) == true )
				return true;

			return false;
		}

		#region menu stuff

		const string DeleteNode = "Delete";
		private void EmailContactNode_OnTreeNodeMenuItemClicked( string item )
		{
			if ( item == DeleteNode )
				deleteNode();
		}

		public override void OnKeyDown( KeyEventArgs args )
		{
			if ( args.KeyCode == Keys.Delete || args.KeyCode == Keys.Back )
			{
				deleteNode();
			}
			base.OnKeyDown( args );
		}

		private void deleteNode()
		{

            var result = ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(null, "Are you sure you want to delete?", "Delete Email Contact?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if ( result == System.Windows.Forms.DialogResult.Yes )
			{
				// Runs only after a Yes answer and removes the contact from the shared group as
				// well as from the tree.
				group.contacts.Remove( SettingsObject );
				Parent.RemoveNode( this );
			}
		}


		#endregion

	}
}
