/*
 * Shows a Krypton drop button whose context menu lists map types and whose text names the chosen
 * type. Setting MapTypes rebuilds the menu with one item per type. Clicking an item assigns
 * SelectedMapType, which rewrites the button text and raises OnMapTypeSelected. The constructors
 * build the controls first, then fill the list, and only then apply the starting selection, and
 * only if that type is in the list.
 */
using GPSDisplay.RealtimeMonitor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace GPSDisplay
{
    /// <summary>
    /// Drop-down button that lists the available map types and shows the current choice as its
    /// text.
    /// </summary>
    public class MapTypeDropButton : UserControl
    {
        private MapType[] mapTypes;
        /// <summary>
        /// Starts at the enum's default value and then keeps whatever SelectedMapType was last
        /// given, whether or not that type is in mapTypes.
        /// </summary>
        private MapType selectedMapType;
        private KryptonDropButton btnMapType;
        private KryptonContextMenu mapTypeContext;

        /// <summary>
        /// Raised from the SelectedMapType setter with the new value, both for menu clicks and for
        /// direct assignment.
        /// </summary>
        public event MapTypeSelected OnMapTypeSelected;

        public MapType[] MapTypes
        {
            get { return mapTypes; }
            set
            {
                mapTypes = value;
                // Cleared first so that a new list replaces the old entries instead of adding to
                // them.
                this.mapTypeContext.Items.Clear();
                if (mapTypes != null && mapTypes.Length > 0)
                {
                    btnMapType.Enabled = true;
                    // All entries go into one item group, in array order.
                    KryptonContextMenuItems itm = new KryptonContextMenuItems();
                    for (int i = 0; i < mapTypes.Length; i++)
                    {
                        MapType type = mapTypes[i];
                        MapTypeItem mapItm = new MapTypeItem(type);
                        // Every item shares one handler, which reads the chosen type back from the
                        // clicked item.
                        mapItm.Click += itm_Click;
                        itm.Items.Add(mapItm);
                    }
                    this.mapTypeContext.Items.Add(itm);

                }
                else
                {
                    // A null or empty list disables the button and leaves the stored selection
                    // unchanged.
                    btnMapType.Text = "NONE";
                    btnMapType.Enabled = false;
                }
            }
        }

        void itm_Click(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to the MapTypeItem entries
            // built in the MapTypes setter.
            MapTypeItem itm = (MapTypeItem)sender;
            MapType type = itm.MapType;
            // Goes through the property rather than the field, so that the text and the event
            // update too.
            SelectedMapType = type;
        }


        public ComponentFactory.Krypton.Toolkit.KryptonDropButton Button
        {
            get
            {
                return this.btnMapType;
            }
        }

        /// <summary>
        /// The setter does not check the value against MapTypes, so a caller can show a type that
        /// is not in the menu.
        /// </summary>
        public MapType SelectedMapType
        {
            get
            {
                return selectedMapType;
            }
            set
            {
                selectedMapType = value;
                // Underscores in the enum name show as spaces, so A_B reads "A B".
                this.btnMapType.Text = selectedMapType.ToString().Replace('_', ' ');
                // Raised on every assignment, even when the value has not changed.
                if (OnMapTypeSelected != null)
                {
                    OnMapTypeSelected.Invoke(selectedMapType);
                }
            }
        }

        /// <summary>
        /// With an empty list the button stays disabled and Google_Map is not applied.
        /// </summary>
        public MapTypeDropButton() : this(new MapType[0], MapType.Google_Map)
        {
        }

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before MapTypes is assigned, because the setter writes to
        /// btnMapType and mapTypeContext, which are null until then.
        /// </summary>
        public MapTypeDropButton(MapType[] mapType, MapType selectedMapType)
        {
            InitializeComponent();
            MapTypes = mapType;
            // The requested type is applied only if it is in the list. Otherwise the text stays
            // "[NONE]". No outside handler can be attached yet during construction.
            if (this.mapTypes != null && this.mapTypes.Length > 0)
            {
                bool found = false;
                // Stops at the first match. For example, with types {A, B} and B requested, the
                // loop ends after i = 1 with found true.
                for (int i = 0; !found && i < mapType.Length; i++)
                {
                    if (mapType[i] == selectedMapType)
                    {
                        found = true;
                    }
                }
                if (found)
                {
                    SelectedMapType = selectedMapType;
                }
            }
        }

        private void kryptonDropButton1_Click(object sender, EventArgs e)
        {
            // Splitter is off, so a click anywhere on the button opens the menu.
            btnMapType.PerformDropDown();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The drop button fills the whole control and opens mapTypeContext below itself. Its
        /// normal look is transparent, with coloured gradients only while it is pressed or under
        /// the pointer.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMapType = new KryptonDropButton();
            this.mapTypeContext = new KryptonContextMenu();
            this.SuspendLayout();
            // 
            // btnMapType
            // 
            this.btnMapType.Dock = DockStyle.Fill;
            this.btnMapType.DropDownPosition = VisualOrientation.Bottom;
            this.btnMapType.KryptonContextMenu = this.mapTypeContext;
            this.btnMapType.Location = new Point(0, 0);
            this.btnMapType.Name = "btnMapType";
            this.btnMapType.OverrideDefault.Back.Color1 = Color.Transparent;
            this.btnMapType.OverrideDefault.Back.Color2 = Color.Transparent;
            this.btnMapType.OverrideDefault.Border.Color1 = Color.Transparent;
            this.btnMapType.OverrideDefault.Border.Color2 = Color.Transparent;
            this.btnMapType.OverrideDefault.Border.DrawBorders = PaletteDrawBorders.All;
            this.btnMapType.Size = new Size(109, 69);
            this.btnMapType.Splitter = false;
            this.btnMapType.StateCommon.Back.Color1 = Color.Transparent;
            this.btnMapType.StateCommon.Back.Color2 = Color.Transparent;
            this.btnMapType.StateCommon.Border.Color1 = Color.Transparent;
            this.btnMapType.StateCommon.Border.Color2 = Color.Transparent;
            this.btnMapType.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            this.btnMapType.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Far;
            this.btnMapType.StatePressed.Back.Color1 = Color.FromArgb(255, 228, 138);
            this.btnMapType.StatePressed.Back.Color2 = Color.FromArgb(194, 118, 43);
            this.btnMapType.StatePressed.Back.ColorAngle = 90F;
            this.btnMapType.StatePressed.Back.ColorStyle = (PaletteColorStyle)51;
            this.btnMapType.StatePressed.Border.Color1 = Color.FromArgb(194, 118, 43);
            this.btnMapType.StatePressed.Border.Color2 = Color.FromArgb(194, 158, 71);
            this.btnMapType.StatePressed.Border.ColorAngle = 90F;
            this.btnMapType.StatePressed.Border.ColorStyle = (PaletteColorStyle)13;
            this.btnMapType.StatePressed.Border.DrawBorders = PaletteDrawBorders.All;
            this.btnMapType.StatePressed.Border.Width = 1;
            this.btnMapType.StateTracking.Back.Color1 = Color.FromArgb(248, 225, 135);
            this.btnMapType.StateTracking.Back.Color2 = Color.FromArgb(251, 248, 224);
            this.btnMapType.StateTracking.Back.ColorAngle = 90F;
            this.btnMapType.StateTracking.Back.ColorStyle = (PaletteColorStyle)50;
            this.btnMapType.StateTracking.Border.Color1 = Color.FromArgb(237, 201, 88);
            this.btnMapType.StateTracking.Border.Color2 = Color.FromArgb(243, 213, 73);
            this.btnMapType.StateTracking.Border.ColorAngle = 90F;
            this.btnMapType.StateTracking.Border.ColorStyle = (PaletteColorStyle)13;
            this.btnMapType.StateTracking.Border.DrawBorders = PaletteDrawBorders.All;
            this.btnMapType.StateTracking.Border.Width = 1;
            this.btnMapType.TabIndex = 0;
            this.btnMapType.Values.Image = GPSDisplay.Properties.Resources.map;
            this.btnMapType.Values.Text = "[NONE]";
            this.btnMapType.Click += new EventHandler(this.kryptonDropButton1_Click);
            // 
            // MapTypeDropButton
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btnMapType);
            this.Name = "MapTypeDropButton";
            this.Size = new Size(109, 69);
            this.ResumeLayout(false);
        }

    }
}
