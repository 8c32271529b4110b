/*
 * Creates the telemetry parent node and adds two children under it: one for creating telemetry
 * modules and one for digital pins. The node's title gets an unlicensed suffix when telemetry is
 * not licensed. Both children receive the same dispatch settings and license flag.
 */
using System;
using System.Windows.Forms;
using SelvoRix;
using TurboVUi;

using SettingsEditor.UserControls;
using DispatchCore.UserManager;

namespace SettingsEditor.TreeNodes
{
	public class MasterTelemetryNode : SimpleSettingsTreeNode<object>
	{
		private bool isTelemetryLicensed;
		private TelemetryFileSettings fileSettings;
		private DispatchFileSettings dispatchSettings;
		/// <summary>
		/// This node is the master
		/// node for all telemetry settings
		/// Any brakekout-box/Telemetry Resources
		/// to be configured we're made here.
		/// </summary>
		/// <param name="dispatchSettings"></param>
		/// <param name="endpoints"></param>
		/// <param name="telemetryLicensed"></param>
		/// <param name="imageKey"></param>
		public MasterTelemetryNode( DispatchFileSettings dispatchSettings, DispatchSubscriberList subscriberList, TurboVUiEndPoint[] endpoints, bool telemetryLicensed, string imageKey )
			: base( "Telemetry" + (telemetryLicensed ? "" : " (unlicensed)"),
			new TelemetryLicensePanel(telemetryLicensed), 
			null, 
			imageKey )
		{
			// The base constructor has already run at this point, so this check only stops the
			// child nodes from being built.
			if ( dispatchSettings == null )
				throw new ArgumentNullException( "Dispatch settings cannot be null." );

			this.dispatchSettings = dispatchSettings;

			// Taken from the dispatch settings, which is why the null check above has to come
			// first.
			fileSettings = this.dispatchSettings.telemetrySettings;

			isTelemetryLicensed = telemetryLicensed;

			TelemetryModuleCreationNode telemetryNode = new TelemetryModuleCreationNode( this.dispatchSettings, subscriberList, endpoints, telemetryLicensed, "Telemetry" );
			AddNode( telemetryNode );

			TelemetryDitialPinCreationNode button = new TelemetryDitialPinCreationNode( this.dispatchSettings, telemetryLicensed, "Telemetry" );
			AddNode( button );


		}

	}
}
