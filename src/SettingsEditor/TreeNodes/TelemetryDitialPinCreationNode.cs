/*
 * Parent node that lists one child node per stored digital pin config, built from the telemetry
 * settings when it is constructed. When telemetry is licensed, its menu adds a new empty config,
 * creates a node for it and selects that node. The label and the license panel both reflect the
 * licence flag.
 */
using System;
using System.Windows.Forms;
using SelvoRix;
using TurboVUi;

using SettingsEditor.UserControls;

namespace SettingsEditor.TreeNodes
{
	public class TelemetryDitialPinCreationNode : SimpleSettingsTreeNode<object>
	{
		private bool isTelemetryLicensed;
		private TelemetryFileSettings fileSettings;
		private DispatchFileSettings dispatchSettings;

		public const string ADD_DIGITAL_CONTROL = "Add Digital Pin Control";

		public TelemetryDitialPinCreationNode( DispatchFileSettings dispatchSettings, bool telemetryLicensed, string imageKey )
			: base( "Pin Monitor & Control" + ( telemetryLicensed ? "" : " (unlicensed)" ),
			new TelemetryLicensePanel( telemetryLicensed ),
			null,
			imageKey )
		{
			// Checked before telemetrySettings is read from the argument, so a null argument
			// raises ArgumentNullException instead of a null dereference.
			if ( dispatchSettings == null )
				throw new ArgumentNullException( "Dispatch settings cannot be null." );

			fileSettings = dispatchSettings.telemetrySettings;
			this.dispatchSettings = dispatchSettings;

			isTelemetryLicensed = telemetryLicensed;

			// Without a licence no add item exists, so no pin control can be added here, though
			// stored ones are still listed.
			if ( isTelemetryLicensed )
			{
				AddMenuItem( ADD_DIGITAL_CONTROL, new System.Drawing.Size( 140, 0 ) );
			}

			var configs = dispatchSettings.telemetrySettings.digitalPinConfig;
			foreach ( var config in configs )
			{
				var node = createDigitalPincontrol( config );
				AddNode( node );
			}

			// Expanded once after all existing configs are added, so they are visible without a
			// click.
			Expand();
			OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel( treeNodeClicked );

		}

		private TelemetryDigitalPinConfigNode createDigitalPincontrol( DigitalPinControlConfig config )
		{
			// Each child receives the whole dispatch settings, which it uses to reach the
			// telemetry settings for renaming and deletion.
			TelemetryDigitalPinConfigNode device = new TelemetryDigitalPinConfigNode( dispatchSettings, config );

            return device;
		}

		private DigitalPinControlConfig createPinControlSettings()
		{
			return new DigitalPinControlConfig();
		}

		private void treeNodeClicked( string item )
		{
			if ( item == ADD_DIGITAL_CONTROL )
			{
				var control = createPinControlSettings();

				// The config is added to the telemetry settings before its node is created, so the
				// node edits the stored object.
				fileSettings.AddDigitialPinSettings( control );

				var node = createDigitalPincontrol( control );

				AddNode( node );

				// Moves the selection to the new node right after it is added.
				TreeView.SelectedNode = node;
			}
		}
	}
}
