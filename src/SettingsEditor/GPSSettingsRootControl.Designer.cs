namespace SettingsEditor
{
    partial class GPSSettingsRootControl
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonGroupBox4 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.radShowRoutes = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.radStraightLineRoutes = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonGroupBox3 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.spnTrackUpdatesMin = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.cmbDistanceUnits = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonGroupBox2 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.kryptonLinkLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.radOnline = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.btnImportOfflineMap = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.radOffline = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.cmbFirstMap = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblError = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.chkShowSelected = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lstMapType = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4.Panel)).BeginInit();
            this.kryptonGroupBox4.Panel.SuspendLayout();
            this.kryptonGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3.Panel)).BeginInit();
            this.kryptonGroupBox3.Panel.SuspendLayout();
            this.kryptonGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistanceUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2.Panel)).BeginInit();
            this.kryptonGroupBox2.Panel.SuspendLayout();
            this.kryptonGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFirstMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1.Panel)).BeginInit();
            this.kryptonGroupBox1.Panel.SuspendLayout();
            this.kryptonGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(14, 364);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(80, 20);
            this.kryptonLabel2.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel2.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel2.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel2.TabIndex = 3;
            this.kryptonLabel2.Values.Text = "Maps to use:";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox4);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox3);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel1.Controls.Add(this.cmbFirstMap);
            this.kryptonPanel1.Controls.Add(this.lblError);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox1);
            this.kryptonPanel1.Controls.Add(this.lstMapType);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel2);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(528, 516);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // kryptonGroupBox4
            // 
            this.kryptonGroupBox4.Location = new System.Drawing.Point(14, 1);
            this.kryptonGroupBox4.Name = "kryptonGroupBox4";
            // 
            // kryptonGroupBox4.Panel
            // 
            this.kryptonGroupBox4.Panel.Controls.Add(this.radShowRoutes);
            this.kryptonGroupBox4.Panel.Controls.Add(this.radStraightLineRoutes);
            this.kryptonGroupBox4.Size = new System.Drawing.Size(480, 93);
            this.kryptonGroupBox4.StateCommon.Content.Image.Transparency = -1F;
            this.kryptonGroupBox4.TabIndex = 15;
            this.kryptonGroupBox4.Values.Heading = "Routes";
            // 
            // radShowRoutes
            // 
            this.radShowRoutes.Location = new System.Drawing.Point(14, 35);
            this.radShowRoutes.Name = "radShowRoutes";
            this.radShowRoutes.OverrideFocus.Image.Transparency = -1F;
            this.radShowRoutes.Size = new System.Drawing.Size(80, 20);
            this.radShowRoutes.StateCommon.Image.Transparency = -1F;
            this.radShowRoutes.StateDisabled.Image.Transparency = -1F;
            this.radShowRoutes.StateNormal.Image.Transparency = -1F;
            this.radShowRoutes.TabIndex = 14;
            this.toolTip1.SetToolTip(this.radShowRoutes, "Don\'t connect positions with routes");
            this.radShowRoutes.Values.Text = "No Routes";
            // 
            // radStraightLineRoutes
            // 
            this.radStraightLineRoutes.Location = new System.Drawing.Point(14, 14);
            this.radStraightLineRoutes.Name = "radStraightLineRoutes";
            this.radStraightLineRoutes.OverrideFocus.Image.Transparency = -1F;
            this.radStraightLineRoutes.Size = new System.Drawing.Size(132, 20);
            this.radStraightLineRoutes.StateCommon.Image.Transparency = -1F;
            this.radStraightLineRoutes.StateDisabled.Image.Transparency = -1F;
            this.radStraightLineRoutes.StateNormal.Image.Transparency = -1F;
            this.radStraightLineRoutes.TabIndex = 14;
            this.toolTip1.SetToolTip(this.radStraightLineRoutes, "Display a line connecting subscriber\'s positions");
            this.radStraightLineRoutes.Values.Text = "Straight Line Routes";
            // 
            // kryptonGroupBox3
            // 
            this.kryptonGroupBox3.Location = new System.Drawing.Point(14, 100);
            this.kryptonGroupBox3.Name = "kryptonGroupBox3";
            // 
            // kryptonGroupBox3.Panel
            // 
            this.kryptonGroupBox3.Panel.Controls.Add(this.spnTrackUpdatesMin);
            this.kryptonGroupBox3.Panel.Controls.Add(this.cmbDistanceUnits);
            this.kryptonGroupBox3.Panel.Controls.Add(this.kryptonLabel4);
            this.kryptonGroupBox3.Panel.Controls.Add(this.kryptonLabel5);
            this.kryptonGroupBox3.Panel.Controls.Add(this.kryptonLabel3);
            this.kryptonGroupBox3.Size = new System.Drawing.Size(480, 88);
            this.kryptonGroupBox3.StateCommon.Content.Image.Transparency = -1F;
            this.kryptonGroupBox3.TabIndex = 13;
            this.kryptonGroupBox3.Values.Heading = "Location History";
            // 
            // spnTrackUpdatesMin
            // 
            this.spnTrackUpdatesMin.AlwaysActive = false;
            this.spnTrackUpdatesMin.DecimalPlaces = 1;
            this.spnTrackUpdatesMin.Location = new System.Drawing.Point(54, 1);
            this.spnTrackUpdatesMin.Maximum = new decimal(new int[] {
            2880,
            0,
            0,
            0});
            this.spnTrackUpdatesMin.Name = "spnTrackUpdatesMin";
            this.spnTrackUpdatesMin.Size = new System.Drawing.Size(70, 24);
            this.spnTrackUpdatesMin.StateActive.Border.Color1 = System.Drawing.Color.Gray;
            this.spnTrackUpdatesMin.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.spnTrackUpdatesMin.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.spnTrackUpdatesMin.StateCommon.Border.Rounding = 3;
            this.spnTrackUpdatesMin.TabIndex = 11;
            this.spnTrackUpdatesMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spnTrackUpdatesMin.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // cmbDistanceUnits
            // 
            this.cmbDistanceUnits.AlwaysActive = false;
            this.cmbDistanceUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistanceUnits.DropDownWidth = 224;
            this.cmbDistanceUnits.Location = new System.Drawing.Point(133, 29);
            this.cmbDistanceUnits.Name = "cmbDistanceUnits";
            this.cmbDistanceUnits.Size = new System.Drawing.Size(108, 23);
            this.cmbDistanceUnits.StateActive.ComboBox.Border.Color1 = System.Drawing.Color.Gray;
            this.cmbDistanceUnits.StateActive.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbDistanceUnits.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbDistanceUnits.StateCommon.ComboBox.Border.Rounding = 3;
            this.cmbDistanceUnits.StateCommon.Item.Content.Image.Transparency = -1F;
            this.cmbDistanceUnits.StateDisabled.Item.Content.Image.Transparency = -1F;
            this.cmbDistanceUnits.StateNormal.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbDistanceUnits.StateNormal.Item.Content.Image.Transparency = -1F;
            this.cmbDistanceUnits.StateTracking.Item.Content.Image.Transparency = -1F;
            this.cmbDistanceUnits.TabIndex = 7;
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(128, 3);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(156, 20);
            this.kryptonLabel4.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel4.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel4.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel4.TabIndex = 3;
            this.kryptonLabel4.Values.Text = "minutes of location history";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(14, 33);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(112, 20);
            this.kryptonLabel5.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel5.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel5.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel5.TabIndex = 3;
            this.kryptonLabel5.Values.Text = "Display distance in";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(14, 3);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(38, 20);
            this.kryptonLabel3.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel3.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel3.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel3.TabIndex = 3;
            this.kryptonLabel3.Values.Text = "Keep";
            // 
            // kryptonGroupBox2
            // 
            this.kryptonGroupBox2.Location = new System.Drawing.Point(14, 194);
            this.kryptonGroupBox2.Name = "kryptonGroupBox2";
            // 
            // kryptonGroupBox2.Panel
            // 
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLinkLabel1);
            this.kryptonGroupBox2.Panel.Controls.Add(this.radOnline);
            this.kryptonGroupBox2.Panel.Controls.Add(this.btnImportOfflineMap);
            this.kryptonGroupBox2.Panel.Controls.Add(this.radOffline);
            this.kryptonGroupBox2.Size = new System.Drawing.Size(230, 114);
            this.kryptonGroupBox2.StateCommon.Content.Image.Transparency = -1F;
            this.kryptonGroupBox2.TabIndex = 10;
            this.kryptonGroupBox2.Values.Heading = "Map Mode";
            // 
            // kryptonLinkLabel1
            // 
            this.kryptonLinkLabel1.Location = new System.Drawing.Point(14, 62);
            this.kryptonLinkLabel1.Name = "kryptonLinkLabel1";
            this.kryptonLinkLabel1.OverrideFocus.Image.Transparency = -1F;
            this.kryptonLinkLabel1.OverrideNotVisited.Image.Transparency = -1F;
            this.kryptonLinkLabel1.OverridePressed.Image.Transparency = -1F;
            this.kryptonLinkLabel1.OverrideVisited.Image.Transparency = -1F;
            this.kryptonLinkLabel1.Size = new System.Drawing.Size(120, 20);
            this.kryptonLinkLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLinkLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLinkLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLinkLabel1.TabIndex = 10;
            this.kryptonLinkLabel1.Values.Text = "Request offline map";
            this.kryptonLinkLabel1.LinkClicked += new System.EventHandler(this.kryptonLinkLabel1_LinkClicked);
            // 
            // radOnline
            // 
            this.radOnline.Checked = true;
            this.radOnline.Location = new System.Drawing.Point(14, 7);
            this.radOnline.Name = "radOnline";
            this.radOnline.OverrideFocus.Image.Transparency = -1F;
            this.radOnline.Size = new System.Drawing.Size(195, 20);
            this.radOnline.StateCommon.Image.Transparency = -1F;
            this.radOnline.StateDisabled.Image.Transparency = -1F;
            this.radOnline.StateNormal.Image.Transparency = -1F;
            this.radOnline.TabIndex = 8;
            this.radOnline.Values.Text = "Online Mode (requires internet)";
            this.radOnline.CheckedChanged += new System.EventHandler(this.radOnline_CheckedChanged);
            // 
            // btnImportOfflineMap
            // 
            this.btnImportOfflineMap.Location = new System.Drawing.Point(109, 31);
            this.btnImportOfflineMap.Name = "btnImportOfflineMap";
            this.btnImportOfflineMap.OverrideDefault.Content.Image.Transparency = -1F;
            this.btnImportOfflineMap.OverrideFocus.Content.Image.Transparency = -1F;
            this.btnImportOfflineMap.Size = new System.Drawing.Size(100, 25);
            this.btnImportOfflineMap.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnImportOfflineMap.StateCommon.Border.Rounding = 3;
            this.btnImportOfflineMap.StateCommon.Content.Image.Transparency = -1F;
            this.btnImportOfflineMap.StateDisabled.Content.Image.Transparency = -1F;
            this.btnImportOfflineMap.StateNormal.Content.Image.Transparency = -1F;
            this.btnImportOfflineMap.StatePressed.Content.Image.Transparency = -1F;
            this.btnImportOfflineMap.StateTracking.Content.Image.Transparency = -1F;
            this.btnImportOfflineMap.TabIndex = 9;
            this.toolTip1.SetToolTip(this.btnImportOfflineMap, "Import map for offline display.");
            this.btnImportOfflineMap.Values.Text = "Import Map...";
            this.btnImportOfflineMap.Click += new System.EventHandler(this.btnImportOfflineMap_Click);
            // 
            // radOffline
            // 
            this.radOffline.Location = new System.Drawing.Point(14, 33);
            this.radOffline.Name = "radOffline";
            this.radOffline.OverrideFocus.Image.Transparency = -1F;
            this.radOffline.Size = new System.Drawing.Size(94, 20);
            this.radOffline.StateCommon.Image.Transparency = -1F;
            this.radOffline.StateDisabled.Image.Transparency = -1F;
            this.radOffline.StateNormal.Image.Transparency = -1F;
            this.radOffline.TabIndex = 8;
            this.radOffline.Values.Text = "Offline Mode";
            this.radOffline.CheckedChanged += new System.EventHandler(this.radOffline_CheckedChanged);
            // 
            // cmbFirstMap
            // 
            this.cmbFirstMap.AlwaysActive = false;
            this.cmbFirstMap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstMap.DropDownWidth = 224;
            this.cmbFirstMap.Location = new System.Drawing.Point(14, 335);
            this.cmbFirstMap.Name = "cmbFirstMap";
            this.cmbFirstMap.Size = new System.Drawing.Size(230, 23);
            this.cmbFirstMap.StateActive.ComboBox.Border.Color1 = System.Drawing.Color.Gray;
            this.cmbFirstMap.StateActive.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbFirstMap.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbFirstMap.StateCommon.ComboBox.Border.Rounding = 3;
            this.cmbFirstMap.StateCommon.Item.Content.Image.Transparency = -1F;
            this.cmbFirstMap.StateDisabled.Item.Content.Image.Transparency = -1F;
            this.cmbFirstMap.StateNormal.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cmbFirstMap.StateNormal.Item.Content.Image.Transparency = -1F;
            this.cmbFirstMap.StateTracking.Item.Content.Image.Transparency = -1F;
            this.cmbFirstMap.TabIndex = 7;
            this.toolTip1.SetToolTip(this.cmbFirstMap, "Map type loaded when GPS form is first displayed.");
            this.cmbFirstMap.SelectedIndexChanged += new System.EventHandler(this.cmbFirstMap_SelectedIndexChanged);
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Location = new System.Drawing.Point(13, 493);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(81, 20);
            this.lblError.StateCommon.Image.Transparency = -1F;
            this.lblError.StateDisabled.Image.Transparency = -1F;
            this.lblError.StateNormal.Image.Transparency = -1F;
            this.lblError.TabIndex = 6;
            this.lblError.Values.Image = global::SettingsEditor.Properties.Resources.small_x;
            this.lblError.Values.Text = "[ERRORS]";
            this.lblError.Visible = false;
            // 
            // kryptonGroupBox1
            // 
            this.kryptonGroupBox1.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.kryptonGroupBox1.Location = new System.Drawing.Point(279, 194);
            this.kryptonGroupBox1.Name = "kryptonGroupBox1";
            // 
            // kryptonGroupBox1.Panel
            // 
            this.kryptonGroupBox1.Panel.Controls.Add(this.chkShowSelected);
            this.kryptonGroupBox1.Size = new System.Drawing.Size(215, 60);
            this.kryptonGroupBox1.StateCommon.Content.Image.Transparency = -1F;
            this.kryptonGroupBox1.TabIndex = 5;
            this.kryptonGroupBox1.Values.Heading = "Subscriber Visibility";
            // 
            // chkShowSelected
            // 
            this.chkShowSelected.Location = new System.Drawing.Point(16, 8);
            this.chkShowSelected.Name = "chkShowSelected";
            this.chkShowSelected.OverrideFocus.Image.Transparency = -1F;
            this.chkShowSelected.Size = new System.Drawing.Size(206, 20);
            this.chkShowSelected.StateCommon.Image.Transparency = -1F;
            this.chkShowSelected.StateDisabled.Image.Transparency = -1F;
            this.chkShowSelected.StateNormal.Image.Transparency = -1F;
            this.chkShowSelected.TabIndex = 0;
            this.chkShowSelected.Values.Text = "Show selected subscriber on map";
            this.chkShowSelected.CheckedChanged += new System.EventHandler(this.chkShowSelected_CheckedChanged);
            // 
            // lstMapType
            // 
            this.lstMapType.AlwaysActive = false;
            this.lstMapType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.lstMapType.CheckOnClick = true;
            this.lstMapType.Location = new System.Drawing.Point(14, 381);
            this.lstMapType.Name = "lstMapType";
            this.lstMapType.OverrideFocus.Item.Content.Image.Transparency = -1F;
            this.lstMapType.Size = new System.Drawing.Size(480, 106);
            this.lstMapType.StateActive.Border.Color1 = System.Drawing.Color.Gray;
            this.lstMapType.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.lstMapType.StateCheckedNormal.Item.Content.Image.Transparency = -1F;
            this.lstMapType.StateCheckedPressed.Item.Content.Image.Transparency = -1F;
            this.lstMapType.StateCheckedTracking.Item.Content.Image.Transparency = -1F;
            this.lstMapType.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.lstMapType.StateCommon.Border.Rounding = 3;
            this.lstMapType.StateCommon.Item.Content.Image.Transparency = -1F;
            this.lstMapType.StateDisabled.Item.Content.Image.Transparency = -1F;
            this.lstMapType.StateNormal.Item.Content.Image.Transparency = -1F;
            this.lstMapType.StatePressed.Item.Content.Image.Transparency = -1F;
            this.lstMapType.StateTracking.Item.Content.Image.Transparency = -1F;
            this.lstMapType.TabIndex = 4;
            this.lstMapType.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstMapType_ItemCheck);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(14, 314);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(128, 20);
            this.kryptonLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel1.TabIndex = 3;
            this.kryptonLabel1.Values.Text = "Initially selected map:";
            // 
            // GPSSettingsRootControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "GPSSettingsRootControl";
            this.Size = new System.Drawing.Size(528, 516);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4.Panel)).EndInit();
            this.kryptonGroupBox4.Panel.ResumeLayout(false);
            this.kryptonGroupBox4.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4)).EndInit();
            this.kryptonGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3.Panel)).EndInit();
            this.kryptonGroupBox3.Panel.ResumeLayout(false);
            this.kryptonGroupBox3.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).EndInit();
            this.kryptonGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistanceUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2.Panel)).EndInit();
            this.kryptonGroupBox2.Panel.ResumeLayout(false);
            this.kryptonGroupBox2.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).EndInit();
            this.kryptonGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFirstMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1.Panel)).EndInit();
            this.kryptonGroupBox1.Panel.ResumeLayout(false);
            this.kryptonGroupBox1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).EndInit();
            this.kryptonGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox lstMapType;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkShowSelected;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblError;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbFirstMap;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel kryptonLinkLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radOnline;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnImportOfflineMap;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radOffline;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown spnTrackUpdatesMin;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox3;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbDistanceUnits;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radStraightLineRoutes;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radShowRoutes;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox4;
    }
}
