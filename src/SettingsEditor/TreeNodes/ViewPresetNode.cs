using System;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.TreeNodes
{
    /// <summary>
    /// Node for one view preset: its panel is the map, whose view becomes the preset's. It can be
    /// renamed to a name no other preset has (presets are told apart by name) and deleted.
    /// </summary>
    public class ViewPresetNode : SimpleSettingsTreeNode<GPSViewPreset>
    {
        private const string RENAME_PRESET = "Rename Preset";
        private const string DELETE_PRESET = "Delete Preset";
        private GPSFileSettings settings;

        public ViewPresetNode(GPSFileSettings settings, GPSViewPreset preset, string imageKey)
            : base(preset.ViewName, new ViewPresetEditorControl(settings, preset), preset, true, imageKey)
        {
            this.settings = settings;
            AddMenuItem(RENAME_PRESET);
            AddMenuItem(DELETE_PRESET);
            OnTreeNodeMenuItemClicked += ViewPresetNode_OnTreeNodeMenuItemClicked;
        }

        private void ViewPresetNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == RENAME_PRESET)
            {
                BeginEdit();
            }
            else if (item == DELETE_PRESET)
            {
                deleteNode();
            }
        }

        /// <summary>
        /// An empty name, or one another preset has (in any letter case), is refused.
        /// </summary>
        public override bool OnLabelEdit(string newLabel)
        {
            bool taken = Parent != null && Parent.Nodes.Any(n => n != this && string.Equals(n.Text, newLabel, StringComparison.OrdinalIgnoreCase));
            if (newLabel.Trim().Length == 0 || taken)
            {
                return false;
            }
            ((ViewPresetEditorControl)GetSettingsControl()).SetNameField(newLabel);
            return true;
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                deleteNode();
            }
        }

        private void deleteNode()
        {
            if (KryptonMessageBox.Show("Are you sure you want to delete?", "Delete View Preset?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                settings.RemovePreset(SettingsObject);
                Remove();
            }
        }
    }
}
