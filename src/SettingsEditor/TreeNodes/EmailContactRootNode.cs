/*
 * Builds the top tree node for email and text alerts, with one group node for each ContactGroup in
 * the settings, and lets the user add new groups from its menu. A new group gets the lowest free
 * numeric id and the first unused "Group N" name. It is then added to the settings list, given its
 * node, and selected.
 */
using System.Linq;
using System.Windows.Forms;
using SelvoRix;
using DispatchCore.UserManager;
using System;
using SettingsEditor.UserControls;
using System.Text.RegularExpressions;

namespace SettingsEditor.TreeNodes
{
	public class EmailContactRootNode : SimpleSettingsTreeNode<ContactSettings>
	{
		ContactSettings contactSettings;
		public EmailContactRootNode( ContactSettings settings, string imageKey )
			: base( "E-Mail & Text Alerts", new ContactSettingsRootControl(), settings, imageKey )
		{
			this.contactSettings = settings;
			AddMenuItem( AddContactGroup );

			OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(EmailContactRootNode_OnTreeNodeMenuItemClicked);

			loadNodesForSettings();

		}

		private void loadNodesForSettings()
		{
			foreach ( var group in contactSettings.contactGroups )
			{
				createNode( group );
			}

			Expand();
		}

		private void EmailContactRootNode_OnTreeNodeMenuItemClicked( string item )
		{
			if ( item == AddContactGroup )
			{
				// The name is checked against the text of the child nodes, not against the group
				// names stored in the settings.
				var name = GenerateNodeName();
				var contactGroupUID = getContactGroupUID();

				var contactGroup = new ContactGroup( contactGroupUID, name );
				SettingsObject.contactGroups.Add( contactGroup );

				var node = createNode( contactGroup );
				Expand();

				TreeView.SelectedNode = node;
			}
		}

		private int getContactGroupUID()
		{
			int uid = 0;
			// Counts up from 0 to the first unused id; with ids 0, 1 and 3 taken it returns 2.
			while ( SettingsObject.contactGroups.Where( s => s.contactGroupUID == uid ).FirstOrDefault() != null )
				uid++;

			return uid;
		}


		private EmailContactGroupNode createNode( ContactGroup group )
		{
			var settingsGroup = new EmailContactGroupNode( group.groupName, contactSettings, group );
			AddNode( settingsGroup );
			return settingsGroup;
		}

		private string GenerateNodeName()
		{
			string baseName = "Group";
			int i = 1;
			// Starts at 1; with "Group 1" and "Group 2" present the result is "Group 3".
			while ( isNodeNameUnique( baseName + " " + i.ToString() ) == false )
				i++;

			return baseName + " " + i.ToString();
		}

		private bool isNodeNameUnique( string nodeName )
		{
			var enumerable = Nodes.Where( s => s.Text == nodeName );
			return enumerable.Count() == 0;
		}


		#region menu stuff

		public const string AddContactGroup = "Add Group";

		#endregion
	}
}
