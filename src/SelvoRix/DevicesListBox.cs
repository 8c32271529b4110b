using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TurboVUi;
using Shared;



namespace SelvoRix
{
	public partial class DevicesListBox : UserControl
	{
		private DeviceListSelectionMode selectionMode;
		bool enabled = false;

		public DevicesListBox()
		{
			// Setup table control
			InitializeComponent();

			// Initally disable list box table updates
			EnableUpdates = false;

			// Setup table event handler
			table1.FullRowSelect = true;
			table1.CellPropertyChanged += table1_CellPropertyChanged;
			table1.SelectionChanged += table1_SelectionChanged;

			// Table selection mode
			SelectionMode = DeviceListSelectionMode.SelectSingleLine;

			UpdateClientStatus();
		}

		public IClientManagerReadOnlyInterface ClientManager { get; set; }

		// Start and stop table updating
		public bool EnableUpdates
		{
			get { return enabled; }
			set
			{
				enabled = value;
				updateTableTimer.Enabled = value;
				// Refresh at once rather than waiting for the first 2000 ms timer tick.
				if (value == true)
				{
					UpdateClientStatus();
				}
			}
		}

 

		#region Events_and_Delegates
		// Event delegate
		public event OnDeviceListSelectionChangedDel OnDeviceListSelectionChanged;

		/**************** OPEN TABLE SELECTION CHANGED FUCNTION ****************/
		// Handle single line select mode events
		void table1_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			// Single line selection
			if (SelectionMode == DeviceListSelectionMode.SelectSingleLine)
			{
				// Notify subscriber about status change
				if (OnDeviceListSelectionChanged != null)
					OnDeviceListSelectionChanged();
			}
		}

		/**************** OPEN TABLE CELLS UPDATED FUNCTION ********************/
		// Watch changes to the table cells, used to do audio actions,
		// also used when checkbox selection is changed
		void table1_CellPropertyChanged(object sender, XPTable.Events.CellEventArgs e)
		{
			// Watch record and play audio columns
			XPTable.Models.Column column = (columnModel.Columns[(int)e.Column]);
			// Whichever of the three toggle columns changed, all three flags are copied from the
			// row into the client's shared properties.
			if ((column == recordAudioColumn) || (column == playAudioColumn) || column == textColumn)
			{
				// Get radio status binded to selected row
				ClientTableRow selectedRow = (ClientTableRow)e.Cell.Row;

				// Rows whose status has no client are left out, so their toggles stay local to the
				// table.
				if (selectedRow.ClientStatus.Client != null)
				{
					var prop = SharedClientProperties.GetProperties(selectedRow.ClientStatus.Client);
					prop.VolumeMuted = selectedRow.VolumeMuted;
					prop.AllowRecording = selectedRow.AllowRecording;
					prop.AllowTexts = selectedRow.AllowTexts;
				}
			}

			// Watch checkbox columns
			if (column == checkboxColumn)
			{
				// Notify subscriber about status change
				if (SelectionMode == DeviceListSelectionMode.SelectCheckboxes)
				{
					// The checkbox column is hidden in single-line mode, so checkbox edits only
					// notify subscribers in checkbox mode.
					if (OnDeviceListSelectionChanged != null)
						OnDeviceListSelectionChanged();
				}
			}
		}

		/*************** OPEN UPDATE LIST TIMER FUNCTION ************/
		// Updates list every set interval
		private void updateTableTimer_Tick(object sender, EventArgs e)
		{
			UpdateClientStatus();
		}
		#endregion


		#region Table Display Options
		// This will change if a whole row can be selected 
		public DeviceListSelectionMode SelectionMode
		{
			get { return selectionMode; }
			set
			{
				selectionMode = value;
				if (selectionMode == DeviceListSelectionMode.SelectSingleLine)
				{
					// Table selection enabled mode
					table1.AllowSelection = true;
					table1.MultiSelect = false;

					// Radio selection enabled mode
					checkboxColumn.Visible = false;
				}
				else if (selectionMode == DeviceListSelectionMode.SelectCheckboxes)
				{
					// Table selection enabled mode
					table1.AllowSelection = true;
					// Row multi-select stays off here as well. Multiple choices come from the
					// checkbox column, not from the row selection.
					table1.MultiSelect = false;

					// Radio selection enabled mode
					checkboxColumn.Visible = true;
				}
			}
		}

		// Audio column options
		public bool ShowAudioOptions
		{
			get
			{
				return recordAudioColumn.Visible && playAudioColumn.Visible;
			}
			set
			{
				recordAudioColumn.Visible = value;
				playAudioColumn.Visible = value;
			}
		}

		// Text column options
		public bool ShowTextOptions
		{
			get
			{
				return textColumn.Visible;
			}
			set
			{
				textColumn.Visible = value;
			}
		}

		// Gateway column options - Dispatch 2
		public bool ShowGatewayOptions
		{
			get
			{
				// Reports only the record column. ShowAudioOptions, by contrast, needs both audio
				// columns to be visible.
				return recordAudioColumn.Visible;
			}
			set
			{
				recordAudioColumn.Visible = value;
				playAudioColumn.Visible = value;
				textColumn.Visible = value;
			}
		}

		// Edit Gateway column options - Dispatch 2
		public bool EditGatewayOptions
		{
			get
			{
				// Reports only the record column's state, although the setter changes all three
				// columns.
				return recordAudioColumn.Enabled;
			}
			set
			{
				recordAudioColumn.Enabled = value;
				playAudioColumn.Enabled = value;
				textColumn.Enabled = value;
			}
		}
		#endregion

		
		#region Test_For_Client_Manager
		private void ErrorIfNoClientManager()
		{
			// Every client-based selection accessor calls this first, so none of them works before
			// ClientManager is set.
			if (ClientManager == null)
				throw new Exception("Client Manager is null");
		}
		#endregion


		#region Selected_Client
		// Get the selected radio table info
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TurboVUi_Gateway_Client SelectedClient
		{
			get
			{
				ErrorIfNoClientManager();
				return SelectedClients.SingleOrDefault();
			}
			set
			{
				ErrorIfNoClientManager();
				SelectedClients = new TurboVUi_Gateway_Client[]{ value };
			}
		}

		// Get the selected radio table info
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TurboVUi_Gateway_Client[] SelectedClients
		{
			get
			{
				ErrorIfNoClientManager();
				// An entry is null when its row's primary address matches no client in the
				// manager.
				return (from s in SelectedClientStatuses select FindClientFromStatus(s)).ToArray();
			}
			set
			{
				ErrorIfNoClientManager();
				// A client without a row maps to a null status; FindStatusFromClient reads the
				// ClientStatus of the row it finds.
				SelectedClientStatuses = (from c in value select FindStatusFromClient(c)).ToArray();
			}
		}
		#endregion


		#region Selected_Client_Status
		// Get the selected radio table info
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GatewayStatusInfo SelectedClientStatus
		{
			// In checkbox mode, two or more checked rows make SingleOrDefault throw
			// InvalidOperationException; no checked rows gives null.
			get { return SelectedClientStatuses.SingleOrDefault(); }
			set { SelectedClientStatuses = new GatewayStatusInfo[] { value }; }
		}

		// Get the selected radio table info
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GatewayStatusInfo[] SelectedClientStatuses
		{
			get
			{
				if (selectionMode == DeviceListSelectionMode.SelectSingleLine)
				{
					// Take(1) keeps single-line mode to at most one entry, so SelectedClientStatus
					// gets either that entry or null.
					return table1.SelectedItems.Cast<ClientTableRow>().Select(s => s.ClientStatus).Take(1).ToArray();
				}
				else if (selectionMode == DeviceListSelectionMode.SelectCheckboxes)
				{
					return (from s in table1.TableModel.Rows.Cast<ClientTableRow>().Where(s => s.IsSelected) select s.ClientStatus).ToArray();
				}
				else
					throw new Exception("Selection mode not supported.");
			}
			set
			{
				if (selectionMode == DeviceListSelectionMode.SelectSingleLine)
				{
					if (value.Length >= 1)
					{
						ClientTableRow r = FindRowFromStatus(value[0]);

						// Select the found row
						tableModel.Selections.Clear();
						// Selects cells 0 to 1 of the found row; with FullRowSelect on, the whole
						// row shows as selected. A status with no row in the table leaves the
						// selection empty.
						if (r != null)
							tableModel.Selections.AddCells(r.Index, 0, r.Index, 1);
					}
				}
				else if (selectionMode == DeviceListSelectionMode.SelectCheckboxes)
				{
					foreach (ClientTableRow r in table1.TableModel.Rows)
					{
						r.IsSelected = false;
						foreach (var clientStatus in value)
						{
							if (r.ClientStatus == clientStatus)
							{
								r.IsSelected = true;
								break;
							}
						}
					}
				}
			}
		}
		#endregion


		#region Finding
		// Find client status from row
		private ClientTableRow FindRowFromStatus(GatewayStatusInfo status)
		{
			// Find the row to select
			return tableModel.Rows.Cast<ClientTableRow>().Where(s => s.ClientStatus == status).SingleOrDefault();
		}

		// Finding table row from client
		private ClientTableRow FindRowFromClient(TurboVUi_Gateway_Client client)
		{
			ErrorIfNoClientManager();
			string addr = (client.Host).ToString();

			// A gateway is matched by either its primary or its secondary address. Two rows
			// sharing an address make SingleOrDefault throw.
			var row = tableModel.Rows.Cast<ClientTableRow>().Where(s => s.ClientStatus.Address == addr || s.ClientStatus.SecondaryAddress == addr).SingleOrDefault();

			return row;
		}

		// Find the client has for the row
		private TurboVUi_Gateway_Client FindClientFromRow(ClientTableRow row)
		{
			ErrorIfNoClientManager();
			if (ClientManager != null && row != null)
			{
				// The lookup uses only the primary address, parsed from its string form.
				var client = ClientManager.FindClientByAddress(TurboVUiEndPoint.Parse(row.ClientStatus.Address));
				return client;
			}
			else
				return null;
		}

		// Finding client hash for status
		private TurboVUi_Gateway_Client FindClientFromStatus(GatewayStatusInfo status)
		{
			ErrorIfNoClientManager();
			var row = FindRowFromStatus(status);
			return FindClientFromRow(row);
		}

		// Finding client status hash for client
		private GatewayStatusInfo FindStatusFromClient(TurboVUi_Gateway_Client client)
		{
			ErrorIfNoClientManager();
			var row = FindRowFromClient(client);

			return row != null ? row.ClientStatus : null;
		}
		#endregion


		#region Update_Client_Status
		// Update the client list entirely
		public void UpdateClientStatus()
		{
			// Until ClientManager is assigned this does nothing. The timer keeps ticking and fills
			// the table once a manager is set.
			if (ClientManager != null)
			{
				// Refresh the client list using the client manager
				GatewayStatusInfo[] clientStatuses = ClientManager.GetAllClientHolders().Select(s => new GatewayStatusInfo(s, ClientManager)).ToArray();
				// Update table with info
				SetGatewayStatusInfo(clientStatuses, DeviceListUpdateMode.AddNewItems | DeviceListUpdateMode.RemoveOldItems);
			}
		}
		#endregion

		#region Get_and_Set
		// Get all the gateway status
		public GatewayStatusInfo[] GetAllGatewayStatus()
		{
			return (from s in tableModel.Rows.OfType<ClientTableRow>() select s.ClientStatus).ToArray();
		}

		// New update
		public void SetGatewayStatusInfo(GatewayStatusInfo[] clientStatuses, DeviceListUpdateMode updateMode)
		{
			// Do nothing when hosted in the designer.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

			if (clientStatuses != null)
			{
				// Invoke onto main thread
                UIHandler.Instance.Invoke(new MethodInvoker(() =>
                    {
                        // Delete rows that are old and don't exist in the new list
                        if ((updateMode & DeviceListUpdateMode.RemoveOldItems) == DeviceListUpdateMode.RemoveOldItems)
                        {
                            // Order matters: stale rows go first, the remaining rows are
                            // refreshed, and rows added last already carry their new status, so
                            // they need no update pass.
                            RemoveOldListItems(clientStatuses);
                        }

                        // Update the table
                        UpdateExistingListItems(clientStatuses);

                        // Add new items to the radio table
                        if ((updateMode & DeviceListUpdateMode.AddNewItems) == DeviceListUpdateMode.AddNewItems)
                        {
                            AddNewListItems(clientStatuses);
                        }
                    }
                    ));
			}
		}

		// Remove people that don't exist in the new list
		private void RemoveOldListItems(GatewayStatusInfo[] clientStatuses)
		{
			// Build list of rows to delete
			var delRows = new List<ClientTableRow>();
			foreach (ClientTableRow row in tableModel.Rows)
			{
				// We cant delete at the same time as we (foreach) iterate
				// therefore build list of rows to delete then delete next
				// function
				if (!clientStatuses.Contains(row.ClientStatus))
				{
					delRows.Add(row);
				}
			}

			// Delete the rows
			foreach (ClientTableRow row in delRows)
			{
				tableModel.Rows.Remove(row);
			}
		}

		// Update existing list items with the entire new list
		private void UpdateExistingListItems(GatewayStatusInfo[] clientStatuses)
		{
			// Update the rows
			foreach (ClientTableRow row in tableModel.Rows)
			{
				var currentStatus = row.ClientStatus;
				// SingleOrDefault throws if the incoming array holds two statuses equal to this
				// row's status.
				var name = clientStatuses.Where(s => s == currentStatus).SingleOrDefault();

				if (name != null)
				{
					row.UpdateStatus(name);
				}
			}
		}

		// Add the new list items
		private void AddNewListItems(GatewayStatusInfo[] clientStatuses)
		{
			// Add rows for statuses not yet in the table
			foreach (GatewayStatusInfo clientStatus in clientStatuses)
			{
				// Snapshot the current rows
				List<ClientTableRow> tableRows = new List<ClientTableRow>(tableModel.Rows.OfType<ClientTableRow>());

				// Check if a row exists for this client status,
				// if not then insert it as a new row
				bool entryExists = tableRows.Any(r => r.ClientStatus == clientStatus);

				// Add the row
				if (!entryExists)
				{
					// The snapshot is retaken for every status, so a duplicate later in the array
					// sees the row just added and is skipped.
					tableModel.Rows.Add(new ClientTableRow(clientStatus));
				}
			}
		}
		#endregion


		#region List_Updation_Functions
		public void RemoveClientStatus(TurboVUiEndPoint addr)
		{
			// Build list of rows to delete
			var delRows = new List<ClientTableRow>();
			foreach (ClientTableRow row in tableModel.Rows)
			{
				// Only the primary address is compared. Every row that matches is removed, not
				// just the first.
				if (TurboVUiEndPoint.Parse(row.ClientStatus.Address).IsEqualTo(addr))
				{
					delRows.Add(row);
				}
			}

			// Delete the rows
			foreach (ClientTableRow row in delRows)
			{
				tableModel.Rows.Remove(row);
			}
		}
		#endregion
	}
}
