/*
 * Sets when each of seven fixed toolbar items is visible. Each row is a label and a drop-down of
 * ToolbarButtonVisibility values, and the row index ties together the labels, the values array in
 * SettingsToForm and the visibility calls in FormToSettings. The map row is hidden without the GPS
 * option but is still loaded and saved, so its stored value passes through unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    /// <summary>
    /// When each of the console's fixed toolbar items shows (always, never, or in edit mode
    /// only). The map button belongs to the GPS option and is offered only when that is licensed.
    /// </summary>
    public class ToolbarSettingsControl : UserControl, ISettingsControl<DispatchFileSettings>
    {
        /// <summary>
        /// This order must match the indexes used in SettingsToForm and FormToSettings; index 4 is
        /// the map row that the licence can hide.
        /// </summary>
        private static readonly string[] labels =
        {
            "Clock:", "Microphone volume:", "Select volume:", "Unselect volume:", "Map button:", "Report button:", "Archive Viewer button:"
        };

        private KryptonComboBox[] combos = new KryptonComboBox[labels.Length];

        public ToolbarSettingsControl(DispatchLicenseSettings license)
        {
            for (int i = 0; i < labels.Length; i++)
            {
                // Rows are 30 pixels apart, so row 2 puts its label at y 72 and its drop-down at y
                // 70.
                KryptonLabel label = new KryptonLabel { Location = new Point(10, 12 + i * 30), Size = new Size(150, 20) };
                label.Values.Text = labels[i];
                combos[i] = new KryptonComboBox { Name = "cmbVisibility" + i, Location = new Point(165, 10 + i * 30), Size = new Size(160, 23), DropDownStyle = ComboBoxStyle.DropDownList };
                combos[i].Items.AddRange(EnumItem.ItemsOf(typeof(ToolbarButtonVisibility)));
                // Only the map button row depends on the licence.
                label.Visible = combos[i].Visible = i != 4 || license.GPSOption;
                Controls.Add(label);
                Controls.Add(combos[i]);
            }
            // The height grows with the row count: seven rows give 20 + 210 = 230.
            Size = new Size(340, 20 + labels.Length * 30);
            MinimumSize = Size;
        }

        public void SettingsToForm(DispatchFileSettings settingsObject)
        {
            ToolbarButtonVisibility[] values =
            {
                settingsObject.ClockVisibility, settingsObject.MicVolumeVisibility, settingsObject.SelectVolumeVisibility,
                settingsObject.UnselectVolumeVisibility, settingsObject.MapButtonVisibility, settingsObject.ReportButtonVisibility,
                settingsObject.ArchiveViewerButtonVisibility
            };
            for (int i = 0; i < values.Length; i++)
            {
                // A new EnumItem is used as the selection, so this relies on it comparing equal to
                // the list item with the same value; otherwise the row selects nothing.
                combos[i].SelectedItem = new EnumItem(values[i]);
            }
        }

        public void FormToSettings(DispatchFileSettings settingsObject)
        {
            settingsObject.ClockVisibility = visibility(0);
            settingsObject.MicVolumeVisibility = visibility(1);
            settingsObject.SelectVolumeVisibility = visibility(2);
            settingsObject.UnselectVolumeVisibility = visibility(3);
            settingsObject.MapButtonVisibility = visibility(4);
            settingsObject.ReportButtonVisibility = visibility(5);
            settingsObject.ArchiveViewerButtonVisibility = visibility(6);
        }

        private ToolbarButtonVisibility visibility(int row)
        {
            // A row with nothing selected has no item to read, so each row needs a selection
            // before saving.
            return (ToolbarButtonVisibility)((EnumItem)combos[row].SelectedItem).Value;
        }
    }
}
