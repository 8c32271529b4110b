/*
 * Lets an operator set a map view preset by panning and zooming a GPS map, with buttons for zoom
 * and a drop-down of map types. Assigning Settings sets the map's access mode, tile filling,
 * overlays and the map-type menu. Assigning the preset clears the map and moves it to the preset's
 * view. Reading the preset writes the live position and zoom back into it. The constructor and
 * SettingsToForm feed the control, and FormToSettings copies the captured view into a caller's
 * object.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GPSDisplay;
using GMap.NET;
using GMap.NET.WindowsForms;
using System.Drawing;
using SelvoRix;
using GPSHandler;
using GPSDisplay.MapGUI;

namespace SettingsEditor
{
    /// <summary>
    /// Edits one GPSViewPreset through the map: the operator's pan and zoom become the preset's
    /// Lat, Lng and Zoom when the property is read.
    /// </summary>
    public class ViewPresetEditorControl : UserControl, ISettingsControl<GPSViewPreset>
    {
        public GPSViewPreset GPSViewPreset
        {
            // Reading the property writes the map's current position and zoom into the preset, so
            // every read captures the live view. It returns null when no preset is set.
            get
            {
                if(preset!=null) {
                    preset.Lat = mapControl.Position.Lat;
                    preset.Lng = mapControl.Position.Lng;
                    preset.Zoom = mapControl.Zoom;
                }
                return preset;
            }
            set
            {
                // Old renderables are cleared before overlays are reloaded. Overlays come back
                // only once settings exist; a null preset leaves the map where it is.
                mapControl.ClearRenderables();
				if(settings!=null)
                	mapControl.LoadOverlays();
                preset = value;
                if(preset!=null)
                {
                    // The map jumps to the view stored in the preset, so editing starts from the
                    // saved position and zoom.
                    mapControl.GoToPreset(preset);
                }
            }
        }
        /// <summary>
        /// Holds the caller's own object, so the getter's writes change the instance that was
        /// passed in.
        /// </summary>
        GPSViewPreset preset = null;
        /// <summary>
        /// Kept so the preset setter knows whether overlays may be reloaded after clearing.
        /// </summary>
        GPSFileSettings settings = null;

        /// <summary>
        /// Needs a preset: going through the getter also stores the current view, and a null preset
        /// throws.
        /// </summary>
        public void SetNameField(string value)
        {
            GPSViewPreset.presetName = value;
        }

        public GPSFileSettings Settings
        {
            set
            {
                settings = value;
                // Null settings return early and leave the previous access mode and map-type menu
                // in place.
                if (settings == null)
                    return;
                mapControl.Mode = settings.AccessMode;
                if (mapControl.Mode == GMap.NET.AccessMode.CacheOnly)
                {
                    // don't request from internet
                    mapControl.Map.FillEmptyTiles = false;
                }
                else
                {
                    mapControl.Map.FillEmptyTiles = true;
                }
                mapControl.LoadOverlays();
                // The menu is rebuilt on every assignment. The button is enabled only when at
                // least one map type is allowed, and only then is the selected type applied.
                mapTypeContext.Items.Clear();
                KryptonContextMenuItems items = new KryptonContextMenuItems();
                // Each allowed type gets its own menu item bound to the map, and all of their
                // clicks go to itm_Click.
                foreach (MapType mType in settings.AllowedMapTypesCopy)
                {
                    MapTypeToolItem item = null;
                    item = new MapTypeToolItem(mType, mapControl.Map);
                    item.Click += itm_Click;
                    items.Items.Add(item);
                }
                if (items.Items.Count > 0)
                {
                    btnMapTypes.Enabled = true;
                    MapType m = settings.SelectedMapType;
                    // Underscores in the enum name are shown as spaces.
                    btnMapTypes.Text = m.ToString().Replace('_',' ');
                    // The provider follows the saved selection, not a click in the menu.
                    mapControl.MapProvider = MapTypeUtil.GetMapProviderFor(m);
                    mapTypeContext.Items.Add(items);
                }
                else
                {
                    btnMapTypes.Enabled = false;
                }
            }
        }

        void itm_Click(object sender, EventArgs e)
        {
            // Senders of any other type are ignored.
            if(sender is MapTypeToolItem)
            {
                MapTypeToolItem itm = (MapTypeToolItem)sender;
                MapType type = itm.mapType;
                // Only the caption is changed here.
                btnMapTypes.Text = type.ToString().Replace('_', ' ');
            }
        }

		System.ComponentModel.IContainer components = null;
		          
		/// <summary>
		/// Passing two nulls makes Settings return early and leaves no preset. The map stays at the
		/// designer view (39.5, -98.35, zoom 2), and the button keeps its designer caption with an
		/// empty menu.
		/// </summary>
		public ViewPresetEditorControl() : this(null, null)
		{
		}

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // The designer sets ZoomMin 2 and ZoomMax 20 on this map.
            mapControl.ZoomIn();
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            mapControl.ZoomOut();
        }

        private void btnMapTypes_Click(object sender, EventArgs e)
        {
            // Opens mapTypeContext below the button, as DropDownPosition is Bottom.
            this.btnMapTypes.PerformDropDown();
        }

        public ViewPresetEditorControl(GPSFileSettings settings,GPSViewPreset preset)
        {
            InitializeComponent();
            // The designer size becomes the smallest size, so the buttons and map keep their
            // layout.
            this.MinimumSize = this.Size;
            this.settings = settings;
            mapControl.DispatchController = new GPSDisplay.NullDispatchControl();
            // Settings are assigned before the preset so that the preset setter sees them and
            // reloads overlays after clearing.
            Settings = settings;
            GPSViewPreset = preset;
            mapControl.ShowStatusToolbar = false;
       }
        
        /// <summary>
        /// Goes through the preset setter, so the map is cleared and moved, and later reads write
        /// into this same object.
        /// </summary>
        public void SettingsToForm(GPSViewPreset settingsObject) 
        {
            GPSViewPreset = settingsObject;
        }
        /// <summary>
        /// Copies only Lat, Lng, ViewName and Zoom. For example, a view panned to (48.1, 11.6) at
        /// zoom 9 is first written into the held preset and then copied here. If settingsObject is
        /// that held preset, the copies change nothing further.
        /// </summary>
        public void FormToSettings(GPSViewPreset settingsObject) 
        {
            // Read once so the live view is captured a single time; a null preset throws.
            GPSViewPreset tmp = GPSViewPreset;
            settingsObject.Lat = tmp.Lat;
            settingsObject.Lng = tmp.Lng;
            settingsObject.ViewName = tmp.ViewName;
            settingsObject.Zoom = tmp.Zoom;
        }

        /// <summary>
        /// The container holds toolTip1, and base.Dispose then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPresetEditorControl));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnMapTypes = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.mapTypeContext = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.btnZoomOut = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnZoomIn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.mapControl = new GPSDisplay.GPSMapControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.btnMapTypes);
            this.kryptonPanel1.Controls.Add(this.btnZoomOut);
            this.kryptonPanel1.Controls.Add(this.btnZoomIn);
            this.kryptonPanel1.Controls.Add(this.mapControl);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(324, 193);
            this.kryptonPanel1.TabIndex = 4;
            // 
            // btnMapTypes
            // 
            this.btnMapTypes.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.btnMapTypes.KryptonContextMenu = this.mapTypeContext;
            this.btnMapTypes.Location = new System.Drawing.Point(9, 10);
            this.btnMapTypes.Name = "btnMapTypes";
            this.btnMapTypes.Size = new System.Drawing.Size(135, 58);
            this.btnMapTypes.Splitter = false;
            this.btnMapTypes.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnMapTypes.StateCommon.Border.Rounding = 3;
            this.btnMapTypes.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.btnMapTypes.TabIndex = 5;
            this.btnMapTypes.Values.Image = global::SettingsEditor.Properties.Resources.small_map;
            this.btnMapTypes.Values.Text = "Map Types";
            this.btnMapTypes.Click += new System.EventHandler(this.btnMapTypes_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Location = new System.Drawing.Point(231, 10);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(75, 58);
            this.btnZoomOut.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.btnZoomOut.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnZoomOut.StateCommon.Border.Rounding = 3;
            this.btnZoomOut.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnZoomOut, "Zoom out");
            this.btnZoomOut.Values.Image = global::SettingsEditor.Properties.Resources.zoom_out;
            this.btnZoomOut.Values.Text = "";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Location = new System.Drawing.Point(150, 10);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(75, 58);
            this.btnZoomIn.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.btnZoomIn.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnZoomIn.StateCommon.Border.Rounding = 3;
            this.btnZoomIn.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnZoomIn, "Zoom in");
            this.btnZoomIn.Values.Image = global::SettingsEditor.Properties.Resources.zoom_in;
            this.btnZoomIn.Values.Text = "";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // mapControl
            // 
            this.mapControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mapControl.GPSHistoryEventMarker = ((System.Drawing.Image)(resources.GetObject("mapControl.GPSHistoryEventMarker")));
            this.mapControl.Location = new System.Drawing.Point(9, 74);
            this.mapControl.MapType = SelvoRix.MapType.Google_Map;
            this.mapControl.Mode = GMap.NET.AccessMode.ServerOnly;
            this.mapControl.Name = "mapControl";
            this.mapControl.Position = new GMap.NET.PointLatLng(39.5, -98.35);
            this.mapControl.ShowStatusToolbar = false;
            this.mapControl.Size = new System.Drawing.Size(307, 110);
            this.mapControl.TabIndex = 1;
            this.mapControl.ToolTipMarker = null;
            this.mapControl.Zoom = 2;
            this.mapControl.ZoomMax = 20;
            this.mapControl.ZoomMin = 2;
            // 
            // ViewPresetEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.kryptonPanel1);
            this.DoubleBuffered = true;
            this.Name = "ViewPresetEditorControl";
            this.Size = new System.Drawing.Size(324, 193);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Does the panning, zooming, overlays and map-type rendering. Its position and zoom are
        /// what the preset captures.
        /// </summary>
        private GPSMapControl mapControl;
        private KryptonPanel kryptonPanel1;
        private KryptonButton btnZoomIn;
        private KryptonButton btnZoomOut;
        private ToolTip toolTip1;
        private KryptonDropButton btnMapTypes;
        /// <summary>
        /// Shown by btnMapTypes and emptied and refilled on each Settings assignment.
        /// </summary>
        private KryptonContextMenu mapTypeContext;
    }
}
