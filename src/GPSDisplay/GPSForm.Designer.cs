namespace GPSDisplay {
    partial class GPSForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSForm));
            this.ribbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
            this.kryptonRibbonTab1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonRibbonGroup1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.btnZoomIn = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.btnZoomOut = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.kryptonRibbonGroupCustomControl1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.btnMapTypes = new MapTypeDropButton();
            this.kryptonRibbonGroupCustomControl2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.btnViewPresets = new ViewPresetButton();
            this.kryptonRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.mainTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.btnText = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.btnPTTWrapper = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.btnPTT = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonRibbonGroupTriple4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.map = new GPSDisplay.GPSMapControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AllowMinimizedChange = false;
            this.ribbon.DisplayTabs = false;
            this.ribbon.HideAppButtonAndTabArea = true;
            this.ribbon.HideCaptionArea = true;
            this.ribbon.HideRibbonSize = new System.Drawing.Size(0, 0);
            this.ribbon.InDesignHelperMode = false;
            this.ribbon.Name = "ribbon";
            this.ribbon.QATLocation = ComponentFactory.Krypton.Ribbon.QATLocation.BelowRibbon;
            this.ribbon.QATUserChange = false;
            this.ribbon.RibbonAppButton.AppButtonShowRecentDocs = false;
            this.ribbon.RibbonAppButton.AppButtonVisible = false;
            this.ribbon.RibbonTabs.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] {
            this.kryptonRibbonTab1});
            this.ribbon.SelectedContext = null;
            this.ribbon.SelectedTab = this.kryptonRibbonTab1;
            this.ribbon.ShowMinimizeButton = false;
            this.ribbon.Size = new System.Drawing.Size(812, 89);
            this.ribbon.TabIndex = 0;
            // 
            // kryptonRibbonTab1
            // 
            this.kryptonRibbonTab1.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.kryptonRibbonGroup1});
            // 
            // kryptonRibbonGroup1
            // 
            this.kryptonRibbonGroup1.AllowCollapsed = false;
            this.kryptonRibbonGroup1.DialogBoxLauncher = false;
            this.kryptonRibbonGroup1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple2,
            this.kryptonRibbonGroupTriple1,
            this.kryptonRibbonGroupSeparator1,
            this.mainTriple,
            this.kryptonRibbonGroupTriple4});
            this.kryptonRibbonGroup1.ShowTitle = false;
            // 
            // kryptonRibbonGroupTriple2
            // 
            this.kryptonRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.btnZoomIn,
            this.btnZoomOut});
            this.kryptonRibbonGroupTriple2.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.ImageLarge = global::GPSDisplay.Properties.Resources.zoom_in;
            this.btnZoomIn.ImageSmall = global::GPSDisplay.Properties.Resources.zoom_in_small;
            this.btnZoomIn.MinWidth = 80;
            this.btnZoomIn.TextLine1 = "Zoom In";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.ImageLarge = global::GPSDisplay.Properties.Resources.zoom_out;
            this.btnZoomOut.ImageSmall = global::GPSDisplay.Properties.Resources.zoom_out_small;
            this.btnZoomOut.MinWidth = 80;
            this.btnZoomOut.TextLine1 = "Zoom Out";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // kryptonRibbonGroupTriple1
            // 
            this.kryptonRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.kryptonRibbonGroupCustomControl1,
            this.kryptonRibbonGroupCustomControl2});
            this.kryptonRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // kryptonRibbonGroupCustomControl1
            // 
            this.kryptonRibbonGroupCustomControl1.CustomControl = this.btnMapTypes;
            // 
            // btnMapTypes
            // 
            this.btnMapTypes.BackColor = System.Drawing.Color.Transparent;
            this.btnMapTypes.Location = new System.Drawing.Point(167, 4);
            this.btnMapTypes.MapTypes = new SelvoRix.MapType[0];
            this.btnMapTypes.MinimumSize = new System.Drawing.Size(109, 69);
            this.btnMapTypes.Name = "btnMapTypes";
            this.btnMapTypes.SelectedMapType = SelvoRix.MapType.OpenStreet_Map;
            this.btnMapTypes.Size = new System.Drawing.Size(109, 79);
            this.btnMapTypes.TabIndex = 2;
            this.btnMapTypes.TabStop = false;
            this.toolTip1.SetToolTip(this.btnMapTypes, "Change map type");
            // 
            // kryptonRibbonGroupCustomControl2
            // 
            this.kryptonRibbonGroupCustomControl2.CustomControl = this.btnViewPresets;
            // 
            // btnViewPresets
            // 
            this.btnViewPresets.BackColor = System.Drawing.Color.Transparent;
            this.btnViewPresets.Enabled = false;
            this.btnViewPresets.Location = new System.Drawing.Point(279, 4);
            this.btnViewPresets.MinimumSize = new System.Drawing.Size(110, 71);
            this.btnViewPresets.Name = "btnViewPresets";
            this.btnViewPresets.Presets = new SelvoRix.GPSViewPreset[0];
            this.btnViewPresets.SelectedPreset = null;
            this.btnViewPresets.Size = new System.Drawing.Size(110, 79);
            this.btnViewPresets.TabIndex = 2;
            this.btnViewPresets.TabStop = false;
            this.toolTip1.SetToolTip(this.btnViewPresets, "Go to view preset");
            // 
            // mainTriple
            // 
            this.mainTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.btnText,
            this.btnPTTWrapper});
            this.mainTriple.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // btnText
            // 
            this.btnText.Enabled = false;
            this.btnText.ImageLarge = global::GPSDisplay.Properties.Resources.text_msg_icon;
            this.btnText.MinWidth = 75;
            this.btnText.TextLine1 = "Text";
            this.btnText.ToolTipBody = "Text message selected subscriber";
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnPTTWrapper
            // 
            this.btnPTTWrapper.CustomControl = this.btnPTT;
            // 
            // btnPTT
            // 
            this.btnPTT.Enabled = false;
            this.btnPTT.Location = new System.Drawing.Point(476, 4);
            this.btnPTT.MinimumSize = new System.Drawing.Size(110, 57);
            this.btnPTT.Name = "btnPTT";
            this.btnPTT.OverrideDefault.Content.Image.Transparency = -1F;
            this.btnPTT.OverrideFocus.Content.Image.Transparency = -1F;
            this.btnPTT.Size = new System.Drawing.Size(110, 79);
            this.btnPTT.StateCommon.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.btnPTT.StateCommon.Content.Image.Transparency = -1F;
            this.btnPTT.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, 10);
            this.btnPTT.StateCommon.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.btnPTT.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.btnPTT.StateDisabled.Content.Image.Transparency = -1F;
            this.btnPTT.StateNormal.Content.Image.Transparency = -1F;
            this.btnPTT.StatePressed.Content.Image.Transparency = -1F;
            this.btnPTT.StateTracking.Content.Image.Transparency = -1F;
            this.btnPTT.TabIndex = 2;
            this.btnPTT.TabStop = false;
            this.toolTip1.SetToolTip(this.btnPTT, "Push-to-talk");
            this.btnPTT.Values.Image = global::GPSDisplay.Properties.Resources.lightning2;
            this.btnPTT.Values.Text = "PTT";
            this.btnPTT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPTT_MouseDown);
            this.btnPTT.MouseLeave += new System.EventHandler(this.btnPTT_MouseLeave);
            this.btnPTT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPTT_MouseUp);
            // 
            // map
            // 
            this.map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.map.FocusOnHover = true;
            this.map.GPSHistoryEventMarker = ((System.Drawing.Image)(resources.GetObject("map.GPSHistoryEventMarker")));
            this.map.Location = new System.Drawing.Point(0, 89);
            this.map.MapType = SelvoRix.MapType.OpenStreet_Map;
            this.map.Mode = GMap.NET.AccessMode.ServerAndCache;
            this.map.Name = "map";
            this.map.Position = new GMap.NET.PointLatLng(39.5, -98.35);
            this.map.ShowPlacemarkerRightClickOptions = false;
            this.map.ShowStatusToolbar = true;
            this.map.Size = new System.Drawing.Size(812, 411);
            this.map.TabIndex = 1;
            this.map.ToolTipMarker = null;
            this.map.Zoom = 10D;
            this.map.ZoomMax = 20;
            this.map.ZoomMin = 1;
            // 
            // GPSForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 500);
            this.Controls.Add(this.map);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GPSForm";
            this.Text = "Quick Map";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ComponentFactory.Krypton.Ribbon.KryptonRibbon ribbon;
        private GPSMapControl map;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonTab kryptonRibbonTab1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl kryptonRibbonGroupCustomControl1;
        private MapTypeDropButton btnMapTypes;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton btnZoomIn;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton btnZoomOut;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl kryptonRibbonGroupCustomControl2;
        private ViewPresetButton btnViewPresets;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple mainTriple;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton btnText;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl btnPTTWrapper;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPTT;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple4;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
