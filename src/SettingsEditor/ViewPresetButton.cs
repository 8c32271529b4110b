/*
 * A user control that lets the user pick one of a set of GPS view presets from a drop-down button.
 * Assigning Presets enables the button, selects the first preset and rebuilds the menu with one
 * item per preset. Picking an item updates the selection and raises OnPresetSelected. Clicking the
 * button raises the event again for the current selection, and clicking the surrounding control
 * opens the drop-down.
 */
using System;
using System.Windows.Forms;
using GPSDisplay;
using GMap.NET;
using GMap.NET.WindowsForms;
using DispatchControls.Maps;
using SelvoRix;
using GPSHandler;

namespace SettingsEditor
{
    public partial class ViewPresetButton : UserControl
    {
        public event PresetSelected OnPresetSelected;
        /// <summary>
        /// An empty array leaves the button disabled until Presets is assigned.
        /// </summary>
        public ViewPresetButton() : this(new GPSViewPreset[0])
        {
        }

        GPSViewPreset selectedPreset = null;
        System.ComponentModel.IContainer components = null;

        GPSViewPreset[] presets;

        public GPSViewPreset SelectedPreset
        {
            get { return selectedPreset; }
            set
            {
                selectedPreset = value;
                // A null preset shows empty text.
                this.btnViewPreset.Text = selectedPreset?.ToString()??"";
            }
        }

        public GPSViewPreset[] Presets
        {
            get { return presets; }
            set
            {
                presets = value;
                // A null or empty array only disables the button; the earlier menu items and
                // selection stay.
                if (Presets == null || Presets.Length == 0)
                {
                    this.btnViewPreset.Enabled = false;
                } else
                {

                    this.btnViewPreset.Enabled = true;
                    SelectedPreset = presets[0];
                    // Clearing first keeps each assignment from adding a second group of items.
                    mapContextMenu.Items.Clear();
                    ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems items = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
                    foreach (GPSViewPreset mType in presets)
                    {
                        GPSViewItem item = new GPSViewItem(mType);
                        items.Items.Add(item);
                        item.Click += itm_Click;
                    }
                    mapContextMenu.Items.Add(items);
                }
            }
        }

        void itm_Click(object sender, EventArgs e)
        {
            GPSViewItem itm = (GPSViewItem)sender;
            GPSViewPreset preset = itm.Preset;
            this.SelectedPreset = preset;
            // The selection is set before the event fires, so handlers reading SelectedPreset see
            // the picked preset.
            OnPresetSelected?.Invoke(preset);
        }

        public ViewPresetButton(GPSViewPreset[] presets)
        {
            // This must run before Presets is set, because the setter uses the button and menu it
            // creates.
            InitializeComponent();
            Presets = presets;
        }

        private void ViewPresetButton_Click(object sender, EventArgs e)
        {
            btnViewPreset.PerformDropDown();
        }

        private void btnViewPreset_Click(object sender, EventArgs e)
        {
            OnPresetSelected?.Invoke(SelectedPreset);
        }
    }
}
