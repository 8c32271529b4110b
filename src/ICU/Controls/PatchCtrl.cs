using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// Edits the gateway's permanent patches (a name and the two talk paths it joins a row; the
    /// empty last row adds one) and shows whether each is active.
    /// </summary>
    public class PatchCtrl : UserControl
    {
        private readonly DataGridView grid = new DataGridView();

        public PatchCtrl()
        {
            grid.Dock = DockStyle.Fill;
            grid.Columns.Add("name", "Name");
            grid.Columns.Add("a", "Talk Path A");
            grid.Columns.Add("b", "Talk Path B");
            grid.Columns.Add("status", "Status");
            grid.Columns[3].ReadOnly = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
        }

        /// <summary>
        /// The rows with a name, in list order.
        /// </summary>
        public PermPatchConnection[] PatchConnections
        {
            get
            {
                List<PermPatchConnection> patches = new List<PermPatchConnection>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    string name = Convert.ToString(row.Cells[0].Value).Trim();
                    if (!row.IsNewRow && name != "")
                    {
                        patches.Add(new PermPatchConnection { Name = name, ResourceA = Convert.ToString(row.Cells[1].Value), ResourceB = Convert.ToString(row.Cells[2].Value) });
                    }
                }
                return patches.ToArray();
            }
            set
            {
                grid.Rows.Clear();
                foreach (PermPatchConnection patch in value ?? new PermPatchConnection[0])
                {
                    grid.Rows.Add(patch.Name, patch.ResourceA, patch.ResourceB, "");
                }
            }
        }

        /// <summary>
        /// Shows each patch's state by name; a patch the statuses do not name shows nothing.
        /// </summary>
        public void SetPatchStatuses(PermPatchStatus[] statuses)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                PermPatchStatus status = (statuses ?? new PermPatchStatus[0]).FirstOrDefault(s => s.Name == Convert.ToString(row.Cells[0].Value));
                row.Cells[3].Value = status == null ? "" : (status.Active ? "Active" : "Inactive");
            }
        }
    }
}
