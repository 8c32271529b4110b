/*
 * Drop-down button that lists view presets and placemarkers in one menu and reports the user's
 * choice through OnPresetSelected. The Presets setter, AddPlacemarker, RemovePlacemarker and
 * ClearPlacemarkerData all rebuild the menu through ReloadMenu. ReloadMenu also clears the
 * selection once the selected item is in neither list. Choosing a menu item updates SelectedPreset
 * and raises the event with that item. Clicking the button again raises it with the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace GPSDisplay {
    public partial class ViewPresetButton : UserControl {

        private ViewItem selectedPreset;
        public event PresetSelected OnPresetSelected;

        private GPSViewPreset[] presets;
        private List<ViewItem> placemarkers;

        public ViewPresetButton() : this(new GPSViewPreset[0], new PlacemarkerData[0]) { }

        public ViewPresetButton(GPSViewPreset[] presets, PlacemarkerData[] placemarkers) {
            InitializeComponent();
            // Must come before Presets is set, because the Presets setter calls ReloadMenu, which
            // reads placemarkers.
            this.placemarkers = new List<ViewItem>(placemarkers);
            this.Presets = presets;

            KryptonUtil.StyleAsRibbonButton(btnViewPreset);
        }

        private void copyPaletteBorder(PaletteBorder from, PaletteBorder to) {
            to.Color1 = from.Color1;
            to.Color2 = from.Color2;
            to.Width = from.Width;
            to.ColorStyle = from.ColorStyle;
            to.ColorAngle = from.ColorAngle;
        }

        private void copyPaletteBack(PaletteBack from, PaletteBack to) {
            to.Color1 = from.Color1;
            to.Color2 = from.Color2;
            to.ColorAngle = from.ColorAngle;
            to.ColorStyle = from.ColorStyle;
        }

        /// <summary>
        /// Rebuilds the menu only when the item was actually in the list.
        /// </summary>
        public void RemovePlacemarker(PlacemarkerData data) {
            bool removed = placemarkers.Remove(data);
            if(removed) ReloadMenu();
        }

        public void AddPlacemarker(PlacemarkerData data) {
            placemarkers.Add(data);
            ReloadMenu();
        }

        public void ClearPlacemarkerData() {
            placemarkers.Clear();
            ReloadMenu();
        }

        public ViewItem SelectedPreset {
            get {
                return selectedPreset;
            }

            set {
                // The value is matched only against Presets. Any value not found there, null
                // included, leaves the selection null and clears the button text.
                selectedPreset = Presets.FirstOrDefault(p=>p.Equals(value));
                if(selectedPreset == null) {
                    this.btnViewPreset.Text = "";
                } else {
                    this.btnViewPreset.Text = selectedPreset.ViewName;
                }
            }
        }

        public GPSViewPreset[] Presets {
            get {
                return this.presets;
            }
            set {
                // A null value is stored as an empty array, so later code can read presets.Length
                // without a null check.
                this.presets = value ?? new GPSViewPreset[0];
                ReloadMenu();
                // This check runs after ReloadMenu. So with no presets, the control ends up
                // disabled even when placemarkers filled the menu.
                if(this.presets != null && this.presets.Length != 0) {
                    SelectedPreset = this.presets[0];
                    this.Enabled = true;
                } else {
                    this.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole menu as one group: presets first, then a separator, then placemarkers
        /// with their map-bubble images. For example, 2 presets and 1 placemarker give 4 entries.
        /// Each rebuild hooks itm_Click to the newly created items.
        /// </summary>
        private void ReloadMenu() {
            // The inner button is enabled when either list has entries. The control's own Enabled
            // is handled separately.
            if((Presets == null || Presets.Length == 0) && (placemarkers == null || placemarkers.Count == 0)) {
                btnViewPreset.Enabled = false;
            } else {
                btnViewPreset.Enabled = true;
            }

            mapContextMenu.Items.Clear();
            KryptonContextMenuItems presetGroup = new KryptonContextMenuItems();
            foreach(GPSViewPreset p in presets) {
                GPSViewItem itm = new GPSViewItem(p);
                presetGroup.Items.Add(itm);
                itm.Click += itm_Click;
            }

            if(placemarkers.Count > 0 && presets.Length != 0) {
                presetGroup.Items.Add(new KryptonContextMenuSeparator());
            }

            foreach(PlacemarkerData p in placemarkers) {
                GPSViewItem itm = new GPSViewItem(p);
                itm.Image = SelvoRix.CommonImages.GetMapBubble(p.MapBubble);
                presetGroup.Items.Add(itm);
                itm.Click += itm_Click;
            }

            if(presetGroup.Items.Count > 0) {
                this.Enabled = true;
            }

            // Clears the selection once the selected item has been removed from both lists.
            if(!placemarkers.Contains(selectedPreset) && !presets.Contains<ViewItem>(selectedPreset)) {
                SelectedPreset = null;
            }
            mapContextMenu.Items.Add(presetGroup);
        }

        /// <summary>
        /// Raises the event with the clicked item itself. Subscribers therefore get placemarkers
        /// too, even though SelectedPreset only keeps presets.
        /// </summary>
        void itm_Click(object sender, EventArgs e) {
            GPSViewItem itm = (GPSViewItem)sender;
            ViewItem currentSelection = itm.Preset;
            SelectedPreset = currentSelection;
            if(OnPresetSelected != null) {
                OnPresetSelected(currentSelection);
            }
        }

        private void ViewPresetButton_Click(object sender, EventArgs e) {
            btnViewPreset.PerformDropDown();
        }

        /// <summary>
        /// Raises the event again with the current selection, which may be null.
        /// </summary>
        private void btnViewPreset_Click(object sender, EventArgs e) {
            if(OnPresetSelected != null) {
                OnPresetSelected(this.SelectedPreset);
            }
        }

    }
}
