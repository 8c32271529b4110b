/*
 * Compares settings read from a file with the settings shown, field by field over the public
 * instance fields that ICUSetSettings declares. It lists the fields whose text forms differ,
 * leaving out a fixed set of excluded names, and keeps each listed field in fields at the same
 * index as its grid row. Clicking Import runs Merge, which writes each ticked field's file value
 * into the current settings object itself, so the caller sees the change through its own
 * reference. Cancel leaves that object untouched.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// Preview of a settings file: lists each setting whose value in the file differs from the one
    /// shown, ticked for import. OK copies the ticked values into the shown settings.
    /// </summary>
    public class ImportForm : Form
    {
        /// <summary>
        /// Not taken from a file: the clock, the licence key (it has its own file), what the
        /// gateway decides itself and the one-off requests.
        /// </summary>
        private static readonly string[] notImported = { "time", "LicenseKey", "CanConfigRadioAliases", "SupportsTimeoutTimerSettings", "RestartGateway", "WUDownloadAndInstallUpdates" };

        private readonly ICUSetSettings imported;
        private readonly ICUGetSettingsResponse current;
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Index i matches grid row i. Users cannot add rows to the grid, so both lists keep the
        /// same length.
        /// </summary>
        private readonly List<FieldInfo> fields = new List<FieldInfo>();

        public ImportForm(ICUSetSettings imported, ICUGetSettingsResponse current)
        {
            this.imported = imported;
            this.current = current;
            Text = "Import Settings";
            ClientSize = new Size(700, 420);
            StartPosition = FormStartPosition.CenterParent;

            // The MAC address belongs to the gateway, not to the file.
            if (imported.NetworkInfo != null && current.NetworkInfo != null)
            {
                // This runs before the comparison, so the MAC address never shows as a difference,
                // and an imported NetworkInfo carries the gateway's own MAC value.
                imported.NetworkInfo.MACAddress = current.NetworkInfo.MACAddress;
            }

            grid.Location = new Point(8, 8);
            grid.Size = new Size(684, 364);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Import", Width = 50 });
            grid.Columns.Add("setting", "Setting");
            grid.Columns.Add("current", "Current");
            grid.Columns.Add("file", "In File");
            for (int i = 1; i < 4; i++)
            {
                grid.Columns[i].ReadOnly = true;
                grid.Columns[i].Width = 200;
            }
            foreach (FieldInfo field in typeof(ICUSetSettings).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Values are compared as text from Describe, not with Equals, so two objects whose
                // serialized content is the same count as equal.
                string was = Describe(field.GetValue(current));
                string now = Describe(field.GetValue(imported));
                if (was != now && System.Array.IndexOf(notImported, field.Name) < 0)
                {
                    fields.Add(field);
                    grid.Rows.Add(true, field.Name, was, now);
                }
            }

            Label summary = new Label();
            summary.Text = fields.Count == 0 ? "The file holds the settings already shown." : fields.Count + " settings differ. Untick those to keep.";
            summary.AutoSize = true;
            summary.Location = new Point(8, 386);
            summary.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Button ok = new Button { Text = "Import", DialogResult = DialogResult.OK, Location = new Point(530, 382), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            ok.Click += (sender, e) => Merge();
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(615, 382), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.AddRange(new Control[] { grid, summary, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private static string Describe(object value)
        {
            // Null becomes an empty string and a string is used as it is, so null and an empty
            // string compare equal. Other values become JSON, with enum members written by name.
            return value == null ? "" : value as string ?? JsonConvert.SerializeObject(value, new StringEnumConverter());
        }

        private void Merge()
        {
            // Commits a checkbox that is still being edited. Otherwise the user's last tick might
            // not have reached the cell's Value yet.
            grid.EndEdit();
            for (int i = 0; i < fields.Count; i++)
            {
                // Compares against a boxed true, so an unset or null cell counts as unticked.
                if (true.Equals(grid.Rows[i].Cells[0].Value))
                {
                    fields[i].SetValue(current, fields[i].GetValue(imported));
                }
            }
        }
    }
}
