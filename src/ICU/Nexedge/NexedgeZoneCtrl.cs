/*
 * Shows zones as a list and the channels of the selected zone as grid rows, each row a ChannelRow
 * built from one channel. The zones array and the list items share indexes, so the selected index
 * picks its zone. Any change of selection rebuilds the grid, and an edit to a cell is handed to
 * that row's ChannelRow.
 */
using System.Windows.Forms;
using ICU.Nexedge;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// Shows the NEXEDGE radio's zones; the channels of the zone picked on the left are listed on
    /// the right, a ChannelRow each.
    /// </summary>
    public class NexedgeZoneCtrl : UserControl
    {
        private readonly ListBox zoneList = new ListBox();
        private readonly DataGridView channelGrid = new DataGridView();
        private GenericZone[] zones = new GenericZone[0];

        public NexedgeZoneCtrl()
        {
            zoneList.Dock = DockStyle.Left;
            zoneList.Width = 160;
            zoneList.SelectedIndexChanged += (sender, e) => ShowChannels();
            channelGrid.Dock = DockStyle.Fill;
            channelGrid.AllowUserToAddRows = false;
            channelGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            channelGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name" });
            channelGrid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "Channel Type" });
            channelGrid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "System Mode" });
            channelGrid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "PTT ID" });
            channelGrid.CellValueChanged += (sender, e) =>
            {
                // Skips events with row index -1, which belong to no channel row.
                if (e.RowIndex >= 0)
                {
                    ((ChannelRow)channelGrid.Rows[e.RowIndex]).OnCellChange(channelGrid[e.ColumnIndex, e.RowIndex]);
                }
            };
            // The grid is added before the list, so the left-docked list is laid out first and the
            // filling grid takes the remaining width.
            Controls.Add(channelGrid);
            Controls.Add(zoneList);
        }

        public void SetZones(GenericZone[] zones)
        {
            this.zones = zones ?? new GenericZone[0];
            zoneList.Items.Clear();
            foreach (GenericZone zone in this.zones)
            {
                zoneList.Items.Add(zone.Name ?? "");
            }
            if (zoneList.Items.Count > 0)
            {
                zoneList.SelectedIndex = 0;
            }
            // This also runs when no zone is selected, so an empty zone list leaves the grid
            // cleared.
            ShowChannels();
        }

        private void ShowChannels()
        {
            channelGrid.Rows.Clear();
            if (zoneList.SelectedIndex >= 0)
            {
                foreach (GenericChannel channel in zones[zoneList.SelectedIndex].channels)
                {
                    channelGrid.Rows.Add(new ChannelRow(channel));
                }
            }
        }
    }
}
