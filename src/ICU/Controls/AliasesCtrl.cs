using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// Edits the radio aliases: a radio ID and its name a row; the empty last row adds one. An ID
    /// that is not a number is refused while editing.
    /// </summary>
    public class AliasesCtrl : UserControl
    {
        private readonly DataGridView grid = new DataGridView();

        public AliasesCtrl()
        {
            grid.Dock = DockStyle.Fill;
            grid.Columns.Add("id", "Radio ID");
            grid.Columns.Add("alias", "Alias");
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.CellValidating += grid_CellValidating;
            Controls.Add(grid);
        }

        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int id;
            string text = Convert.ToString(e.FormattedValue).Trim();
            bool bad = e.ColumnIndex == 0 && text != "" && !int.TryParse(text, out id);
            grid.Rows[e.RowIndex].ErrorText = bad ? "The radio ID must be a number" : "";
            e.Cancel = bad;
        }

        public void ClearAliases()
        {
            grid.Rows.Clear();
        }

        /// <summary>
        /// Throws ArgumentException for an ID already in the list.
        /// </summary>
        public void AddAlias(RadioAlias alias)
        {
            if (GetAllAliases().Exists(other => other.AppId == alias.AppId))
            {
                throw new ArgumentException("Repeated radio ID: " + alias.AppId);
            }
            grid.Rows.Add(alias.AppId.ToString(), alias.Alias);
        }

        /// <summary>
        /// The rows with a numeric radio ID, in list order.
        /// </summary>
        public List<RadioAlias> GetAllAliases()
        {
            List<RadioAlias> aliases = new List<RadioAlias>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                int id;
                if (!row.IsNewRow && int.TryParse(Convert.ToString(row.Cells[0].Value).Trim(), out id))
                {
                    aliases.Add(new RadioAlias { AppId = id, Alias = Convert.ToString(row.Cells[1].Value) });
                }
            }
            return aliases;
        }
    }
}
