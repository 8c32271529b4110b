/*
 * Builds the tree branch that lists GPS view presets and lets the user add new ones. The
 * constructor creates one ViewPresetNode for each preset copied from the GPSFileSettings and adds
 * an "Add View Preset" menu entry. Choosing that entry builds a preset with a name unique among
 * the child nodes, stores it in the settings, appends its node and selects it through the
 * SettingsEditorControl held in View.
 */
using System;
using System.Collections.Generic;
using SelvoRix;
using System.Windows.Forms;
using GPSDisplay;

namespace SettingsEditor.TreeNodes
{
    public class MasterGPSViewPresetNode : SettingsTreeNode
    {
        private const string ADD_VIEW_PRESET = "Add View Preset";
        private GPSFileSettings settings;
        /// <summary>
        /// View must be assigned here before any menu click, because the click handler selects the
        /// new node through it.
        /// </summary>
        public MasterGPSViewPresetNode(string name, GPSFileSettings settings, 
                                        SettingsEditorControl view, string imageKey) :
                                        base(name)
        {
            View = view;
            this.settings = settings;
            ImageKey = imageKey;
            AddMenuItem(ADD_VIEW_PRESET);
            OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(MasterGPSViewPresetNode_OnTreeNodeMenuItemClicked);
            //loop through settings':
            List<GPSViewPreset> presetList = settings.PresetsCopy;
            foreach (GPSViewPreset preset in presetList)
            {
                ViewPresetNode node = new ViewPresetNode(settings, preset, imageKey);
                AddNode(node);
            }
        }

        /// <summary>
        /// Builds the preset and its node first, then registers the preset in the settings and
        /// appends the node, so the settings and the tree each gain exactly one entry per click.
        /// </summary>
        void MasterGPSViewPresetNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ADD_VIEW_PRESET)
            {
                GPSViewPreset preset = createPreset();
                ViewPresetNode node = createNode(preset);
                settings.AddPreset(preset);
                AddNode(node);
                View.SelectedTreeNode = node;
            }
        }

        private SettingsEditorControl View
        {
            get;
            set;
        }

        /// <summary>
        /// Every new preset starts at the same location and zoom; only the name varies.
        /// </summary>
        private GPSViewPreset createPreset()
        {
            double lat = Constants.CENTER_OF_USA.X;
            double lon = Constants.CENTER_OF_USA.Y;
            double zoom = 4.0;
            int counter = 1;
            string name = "";
            // Tries "Preset 1", "Preset 2" and so on, rescanning every child from the start after
            // each clash and ignoring case; with children "Preset 1" and "preset 2" the result is
            // "Preset 3".
            while (string.IsNullOrEmpty(name))
            {
                name = "Preset " + counter;

                foreach (TreeNode node in Nodes)
                {
                    if (name.ToLower().Equals(node.Text.ToLower()))
                    {
                        ++counter;
                        name = "";
                        break;
                    }
                }
            }
            GPSViewPreset preset = new GPSViewPreset(name, lat, lon, zoom);
            return preset;
        }
        private ViewPresetNode createNode(GPSViewPreset preset)
        {
            ViewPresetNode node = new ViewPresetNode(settings, preset, ImageKey);
            return node;
        }
    }
}
