namespace DatabaseViewer
{
    partial class ExportDataForm
    {
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel exportpanel;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radAllPages;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radCurrentPage;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblWarningAllPages;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtExportPath;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnBrowse;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel ProgressPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblExportInfoDay;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblExportInfoNumRecords;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer pollExport;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radSelectedRecords;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radExportCombinedAudioFile;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radExportIndividualAudioFiles;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton radNoAudioExport;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblAudioExport;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel audioExportPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlAddStreetAddressColumn;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblWarningReverseGeocoding;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkAddStreetAddressColumn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDataForm));
            this.pollExport = new System.Windows.Forms.Timer(this.components);
            this.exportpanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlAddStreetAddressColumn = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblWarningReverseGeocoding = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chkAddStreetAddressColumn = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.audioExportPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblAudioExport = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.radExportCombinedAudioFile = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.radExportIndividualAudioFiles = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.radNoAudioExport = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.radSelectedRecords = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.radAllPages = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.radCurrentPage = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtExportPath = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btnBrowse = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lblWarningAllPages = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.ProgressPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblExportInfoDay = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblExportInfoNumRecords = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.exportpanel)).BeginInit();
            this.exportpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddStreetAddressColumn)).BeginInit();
            this.pnlAddStreetAddressColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioExportPanel)).BeginInit();
            this.audioExportPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressPanel)).BeginInit();
            this.ProgressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pollExport
            // 
            this.pollExport.Interval = 250;
            this.pollExport.Tick += new System.EventHandler(this.pollExport_Tick);
            // 
            // exportpanel
            // 
            this.exportpanel.Controls.Add(this.pnlAddStreetAddressColumn);
            this.exportpanel.Controls.Add(this.audioExportPanel);
            this.exportpanel.Controls.Add(this.btnOK);
            this.exportpanel.Controls.Add(this.btnCancel);
            this.exportpanel.Controls.Add(this.radSelectedRecords);
            this.exportpanel.Controls.Add(this.radAllPages);
            this.exportpanel.Controls.Add(this.radCurrentPage);
            this.exportpanel.Controls.Add(this.kryptonLabel1);
            this.exportpanel.Controls.Add(this.txtExportPath);
            this.exportpanel.Controls.Add(this.btnBrowse);
            this.exportpanel.Controls.Add(this.lblWarningAllPages);
            this.exportpanel.Controls.Add(this.ProgressPanel);
            this.exportpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportpanel.Location = new System.Drawing.Point(0, 0);
            this.exportpanel.Name = "exportpanel";
            this.exportpanel.Size = new System.Drawing.Size(436, 471);
            this.exportpanel.TabIndex = 4;
            // 
            // pnlAddStreetAddressColumn
            // 
            this.pnlAddStreetAddressColumn.Controls.Add(this.lblWarningReverseGeocoding);
            this.pnlAddStreetAddressColumn.Controls.Add(this.chkAddStreetAddressColumn);
            this.pnlAddStreetAddressColumn.Location = new System.Drawing.Point(12, 341);
            this.pnlAddStreetAddressColumn.MaximumSize = new System.Drawing.Size(411, 74);
            this.pnlAddStreetAddressColumn.MinimumSize = new System.Drawing.Size(411, 74);
            this.pnlAddStreetAddressColumn.Name = "pnlAddStreetAddressColumn";
            this.pnlAddStreetAddressColumn.Size = new System.Drawing.Size(411, 74);
            this.pnlAddStreetAddressColumn.TabIndex = 2;
            // 
            // lblWarningReverseGeocoding
            // 
            this.lblWarningReverseGeocoding.AutoSize = false;
            this.lblWarningReverseGeocoding.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
            this.lblWarningReverseGeocoding.Location = new System.Drawing.Point(3, 35);
            this.lblWarningReverseGeocoding.Name = "lblWarningReverseGeocoding";
            this.lblWarningReverseGeocoding.Size = new System.Drawing.Size(405, 36);
            this.lblWarningReverseGeocoding.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblWarningReverseGeocoding.StateCommon.Image.Transparency = -1F;
            this.lblWarningReverseGeocoding.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.lblWarningReverseGeocoding.StateCommon.ShortText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.lblWarningReverseGeocoding.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.lblWarningReverseGeocoding.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblWarningReverseGeocoding.StateDisabled.Image.Transparency = -1F;
            this.lblWarningReverseGeocoding.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblWarningReverseGeocoding.StateNormal.Image.Transparency = -1F;
            this.lblWarningReverseGeocoding.TabIndex = 11;
            this.lblWarningReverseGeocoding.Values.Text = "WARNING: Reverse Geocoding requires MapPoint and might \r\ntake some time.";
            this.lblWarningReverseGeocoding.Visible = false;
            // 
            // chkAddStreetAddressColumn
            // 
            this.chkAddStreetAddressColumn.Location = new System.Drawing.Point(12, 12);
            this.chkAddStreetAddressColumn.Name = "chkAddStreetAddressColumn";
            this.chkAddStreetAddressColumn.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.chkAddStreetAddressColumn.OverrideFocus.Image.Transparency = -1F;
            this.chkAddStreetAddressColumn.Size = new System.Drawing.Size(175, 20);
            this.chkAddStreetAddressColumn.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.chkAddStreetAddressColumn.StateCommon.Image.Transparency = -1F;
            this.chkAddStreetAddressColumn.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.chkAddStreetAddressColumn.StateDisabled.Image.Transparency = -1F;
            this.chkAddStreetAddressColumn.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.chkAddStreetAddressColumn.StateNormal.Image.Transparency = -1F;
            this.chkAddStreetAddressColumn.TabIndex = 0;
            this.chkAddStreetAddressColumn.Values.Text = "Add Street Address Column";
            this.chkAddStreetAddressColumn.Visible = false;
            this.chkAddStreetAddressColumn.CheckedChanged += new System.EventHandler(this.chkAddStreetAddressColumn_CheckedChanged);
            // 
            // audioExportPanel
            // 
            this.audioExportPanel.Controls.Add(this.lblAudioExport);
            this.audioExportPanel.Controls.Add(this.radExportCombinedAudioFile);
            this.audioExportPanel.Controls.Add(this.radExportIndividualAudioFiles);
            this.audioExportPanel.Controls.Add(this.radNoAudioExport);
            this.audioExportPanel.Location = new System.Drawing.Point(12, 196);
            this.audioExportPanel.Margin = new System.Windows.Forms.Padding(2);
            this.audioExportPanel.Name = "audioExportPanel";
            this.audioExportPanel.Size = new System.Drawing.Size(412, 131);
            this.audioExportPanel.TabIndex = 2;
            // 
            // lblAudioExport
            // 
            this.lblAudioExport.Location = new System.Drawing.Point(9, 11);
            this.lblAudioExport.Margin = new System.Windows.Forms.Padding(2);
            this.lblAudioExport.Name = "lblAudioExport";
            this.lblAudioExport.Size = new System.Drawing.Size(84, 20);
            this.lblAudioExport.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblAudioExport.StateCommon.Image.Transparency = -1F;
            this.lblAudioExport.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblAudioExport.StateDisabled.Image.Transparency = -1F;
            this.lblAudioExport.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblAudioExport.StateNormal.Image.Transparency = -1F;
            this.lblAudioExport.TabIndex = 3;
            this.lblAudioExport.Values.Text = "Audio export:";
            // 
            // radExportCombinedAudioFile
            // 
            this.radExportCombinedAudioFile.Location = new System.Drawing.Point(12, 89);
            this.radExportCombinedAudioFile.Margin = new System.Windows.Forms.Padding(2);
            this.radExportCombinedAudioFile.Name = "radExportCombinedAudioFile";
            this.radExportCombinedAudioFile.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportCombinedAudioFile.OverrideFocus.Image.Transparency = -1F;
            this.radExportCombinedAudioFile.Size = new System.Drawing.Size(169, 20);
            this.radExportCombinedAudioFile.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportCombinedAudioFile.StateCommon.Image.Transparency = -1F;
            this.radExportCombinedAudioFile.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportCombinedAudioFile.StateDisabled.Image.Transparency = -1F;
            this.radExportCombinedAudioFile.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportCombinedAudioFile.StateNormal.Image.Transparency = -1F;
            this.radExportCombinedAudioFile.TabIndex = 2;
            this.radExportCombinedAudioFile.Values.Text = "Export combined audio file";
            // 
            // radExportIndividualAudioFiles
            // 
            this.radExportIndividualAudioFiles.Location = new System.Drawing.Point(12, 62);
            this.radExportIndividualAudioFiles.Margin = new System.Windows.Forms.Padding(2);
            this.radExportIndividualAudioFiles.Name = "radExportIndividualAudioFiles";
            this.radExportIndividualAudioFiles.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportIndividualAudioFiles.OverrideFocus.Image.Transparency = -1F;
            this.radExportIndividualAudioFiles.Size = new System.Drawing.Size(173, 20);
            this.radExportIndividualAudioFiles.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportIndividualAudioFiles.StateCommon.Image.Transparency = -1F;
            this.radExportIndividualAudioFiles.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportIndividualAudioFiles.StateDisabled.Image.Transparency = -1F;
            this.radExportIndividualAudioFiles.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radExportIndividualAudioFiles.StateNormal.Image.Transparency = -1F;
            this.radExportIndividualAudioFiles.TabIndex = 1;
            this.radExportIndividualAudioFiles.Values.Text = "Export individual audio files";
            // 
            // radNoAudioExport
            // 
            this.radNoAudioExport.Checked = true;
            this.radNoAudioExport.Location = new System.Drawing.Point(12, 35);
            this.radNoAudioExport.Margin = new System.Windows.Forms.Padding(2);
            this.radNoAudioExport.Name = "radNoAudioExport";
            this.radNoAudioExport.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radNoAudioExport.OverrideFocus.Image.Transparency = -1F;
            this.radNoAudioExport.Size = new System.Drawing.Size(112, 20);
            this.radNoAudioExport.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radNoAudioExport.StateCommon.Image.Transparency = -1F;
            this.radNoAudioExport.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radNoAudioExport.StateDisabled.Image.Transparency = -1F;
            this.radNoAudioExport.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radNoAudioExport.StateNormal.Image.Transparency = -1F;
            this.radNoAudioExport.TabIndex = 0;
            this.radNoAudioExport.Values.Text = "No audio export";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(239, 435);
            this.btnOK.Name = "btnOK";
            this.btnOK.OverrideDefault.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnOK.OverrideDefault.Content.Image.Transparency = -1F;
            this.btnOK.OverrideFocus.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnOK.OverrideFocus.Content.Image.Transparency = -1F;
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnOK.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.btnOK.StateCommon.Border.Rounding = 3;
            this.btnOK.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnOK.StateCommon.Content.Image.Transparency = -1F;
            this.btnOK.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnOK.StateDisabled.Content.Image.Transparency = -1F;
            this.btnOK.StateNormal.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnOK.StateNormal.Content.Image.Transparency = -1F;
            this.btnOK.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnOK.StatePressed.Content.Image.Transparency = -1F;
            this.btnOK.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnOK.StateTracking.Content.Image.Transparency = -1F;
            this.btnOK.TabIndex = 14;
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(335, 435);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OverrideDefault.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnCancel.OverrideDefault.Content.Image.Transparency = -1F;
            this.btnCancel.OverrideFocus.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnCancel.OverrideFocus.Content.Image.Transparency = -1F;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnCancel.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.btnCancel.StateCommon.Border.Rounding = 3;
            this.btnCancel.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnCancel.StateCommon.Content.Image.Transparency = -1F;
            this.btnCancel.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnCancel.StateDisabled.Content.Image.Transparency = -1F;
            this.btnCancel.StateNormal.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnCancel.StateNormal.Content.Image.Transparency = -1F;
            this.btnCancel.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnCancel.StatePressed.Content.Image.Transparency = -1F;
            this.btnCancel.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnCancel.StateTracking.Content.Image.Transparency = -1F;
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radSelectedRecords
            // 
            this.radSelectedRecords.Checked = true;
            this.radSelectedRecords.Location = new System.Drawing.Point(12, 81);
            this.radSelectedRecords.Name = "radSelectedRecords";
            this.radSelectedRecords.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radSelectedRecords.OverrideFocus.Image.Transparency = -1F;
            this.radSelectedRecords.Size = new System.Drawing.Size(150, 20);
            this.radSelectedRecords.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radSelectedRecords.StateCommon.Image.Transparency = -1F;
            this.radSelectedRecords.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radSelectedRecords.StateDisabled.Image.Transparency = -1F;
            this.radSelectedRecords.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radSelectedRecords.StateNormal.Image.Transparency = -1F;
            this.radSelectedRecords.TabIndex = 12;
            this.radSelectedRecords.Values.Text = "Export selected records";
            // 
            // radAllPages
            // 
            this.radAllPages.Location = new System.Drawing.Point(12, 133);
            this.radAllPages.Name = "radAllPages";
            this.radAllPages.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radAllPages.OverrideFocus.Image.Transparency = -1F;
            this.radAllPages.Size = new System.Drawing.Size(109, 20);
            this.radAllPages.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radAllPages.StateCommon.Image.Transparency = -1F;
            this.radAllPages.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radAllPages.StateDisabled.Image.Transparency = -1F;
            this.radAllPages.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radAllPages.StateNormal.Image.Transparency = -1F;
            this.radAllPages.TabIndex = 12;
            this.radAllPages.Values.Text = "Export all pages";
            this.radAllPages.CheckedChanged += new System.EventHandler(this.radAllPages_CheckedChanged);
            // 
            // radCurrentPage
            // 
            this.radCurrentPage.Location = new System.Drawing.Point(12, 107);
            this.radCurrentPage.Name = "radCurrentPage";
            this.radCurrentPage.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radCurrentPage.OverrideFocus.Image.Transparency = -1F;
            this.radCurrentPage.Size = new System.Drawing.Size(130, 20);
            this.radCurrentPage.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radCurrentPage.StateCommon.Image.Transparency = -1F;
            this.radCurrentPage.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radCurrentPage.StateDisabled.Image.Transparency = -1F;
            this.radCurrentPage.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.radCurrentPage.StateNormal.Image.Transparency = -1F;
            this.radCurrentPage.TabIndex = 11;
            this.radCurrentPage.Values.Text = "Export current page";
            this.radCurrentPage.CheckedChanged += new System.EventHandler(this.radCurrentPage_CheckedChanged);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(12, 13);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(95, 20);
            this.kryptonLabel1.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel1.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel1.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel1.TabIndex = 9;
            this.kryptonLabel1.Values.Text = "Export location:";
            // 
            // txtExportPath
            // 
            this.txtExportPath.CueBannerText = "";
            this.txtExportPath.Location = new System.Drawing.Point(12, 39);
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.Size = new System.Drawing.Size(317, 27);
            this.txtExportPath.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtExportPath.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.txtExportPath.StateCommon.Border.Rounding = 5;
            this.txtExportPath.TabIndex = 8;
            this.txtExportPath.TextChanged += new System.EventHandler(this.txtExportPath_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(335, 38);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.OverrideDefault.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnBrowse.OverrideDefault.Content.Image.Transparency = -1F;
            this.btnBrowse.OverrideFocus.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnBrowse.OverrideFocus.Content.Image.Transparency = -1F;
            this.btnBrowse.Size = new System.Drawing.Size(90, 25);
            this.btnBrowse.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnBrowse.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.btnBrowse.StateCommon.Border.Rounding = 3;
            this.btnBrowse.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnBrowse.StateCommon.Content.Image.Transparency = -1F;
            this.btnBrowse.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnBrowse.StateDisabled.Content.Image.Transparency = -1F;
            this.btnBrowse.StateNormal.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnBrowse.StateNormal.Content.Image.Transparency = -1F;
            this.btnBrowse.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnBrowse.StatePressed.Content.Image.Transparency = -1F;
            this.btnBrowse.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.btnBrowse.StateTracking.Content.Image.Transparency = -1F;
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Values.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click_1);
            // 
            // lblWarningAllPages
            // 
            this.lblWarningAllPages.AutoSize = false;
            this.lblWarningAllPages.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
            this.lblWarningAllPages.Location = new System.Drawing.Point(12, 158);
            this.lblWarningAllPages.Name = "lblWarningAllPages";
            this.lblWarningAllPages.Size = new System.Drawing.Size(413, 36);
            this.lblWarningAllPages.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblWarningAllPages.StateCommon.Image.Transparency = -1F;
            this.lblWarningAllPages.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.lblWarningAllPages.StateCommon.ShortText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.lblWarningAllPages.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.lblWarningAllPages.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblWarningAllPages.StateDisabled.Image.Transparency = -1F;
            this.lblWarningAllPages.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblWarningAllPages.StateNormal.Image.Transparency = -1F;
            this.lblWarningAllPages.TabIndex = 10;
            this.lblWarningAllPages.Values.Text = "WARNING: Exporting all pages might take some time if the selection \r\nis large.";
            this.lblWarningAllPages.Visible = false;
            // 
            // ProgressPanel
            // 
            this.ProgressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressPanel.Controls.Add(this.kryptonLabel2);
            this.ProgressPanel.Controls.Add(this.kryptonLabel3);
            this.ProgressPanel.Controls.Add(this.lblExportInfoDay);
            this.ProgressPanel.Controls.Add(this.lblExportInfoNumRecords);
            this.ProgressPanel.Controls.Add(this.progressBar);
            this.ProgressPanel.Location = new System.Drawing.Point(0, 0);
            this.ProgressPanel.Name = "ProgressPanel";
            this.ProgressPanel.Size = new System.Drawing.Size(435, 429);
            this.ProgressPanel.TabIndex = 13;
            this.ProgressPanel.Visible = false;
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel2.Location = new System.Drawing.Point(129, 107);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(97, 20);
            this.kryptonLabel2.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel2.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel2.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel2.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel2.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel2.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel2.TabIndex = 1;
            this.kryptonLabel2.Values.Text = "Pages Exported:";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel3.Location = new System.Drawing.Point(136, 133);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(90, 20);
            this.kryptonLabel3.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel3.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel3.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel3.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel3.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel3.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel3.TabIndex = 1;
            this.kryptonLabel3.Values.Text = "Exporting Day:";
            // 
            // lblExportInfoDay
            // 
            this.lblExportInfoDay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExportInfoDay.Location = new System.Drawing.Point(254, 133);
            this.lblExportInfoDay.Name = "lblExportInfoDay";
            this.lblExportInfoDay.Size = new System.Drawing.Size(47, 20);
            this.lblExportInfoDay.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblExportInfoDay.StateCommon.Image.Transparency = -1F;
            this.lblExportInfoDay.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblExportInfoDay.StateDisabled.Image.Transparency = -1F;
            this.lblExportInfoDay.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblExportInfoDay.StateNormal.Image.Transparency = -1F;
            this.lblExportInfoDay.TabIndex = 1;
            this.lblExportInfoDay.Values.Text = "[NUM]";
            // 
            // lblExportInfoNumRecords
            // 
            this.lblExportInfoNumRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExportInfoNumRecords.Location = new System.Drawing.Point(254, 107);
            this.lblExportInfoNumRecords.Name = "lblExportInfoNumRecords";
            this.lblExportInfoNumRecords.Size = new System.Drawing.Size(47, 20);
            this.lblExportInfoNumRecords.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblExportInfoNumRecords.StateCommon.Image.Transparency = -1F;
            this.lblExportInfoNumRecords.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblExportInfoNumRecords.StateDisabled.Image.Transparency = -1F;
            this.lblExportInfoNumRecords.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.lblExportInfoNumRecords.StateNormal.Image.Transparency = -1F;
            this.lblExportInfoNumRecords.TabIndex = 1;
            this.lblExportInfoNumRecords.Values.Text = "[NUM]";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 171);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(411, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 0;
            // 
            // ExportDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 471);
            this.Controls.Add(this.exportpanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportDataForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportDataForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.exportpanel)).EndInit();
            this.exportpanel.ResumeLayout(false);
            this.exportpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddStreetAddressColumn)).EndInit();
            this.pnlAddStreetAddressColumn.ResumeLayout(false);
            this.pnlAddStreetAddressColumn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioExportPanel)).EndInit();
            this.audioExportPanel.ResumeLayout(false);
            this.audioExportPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressPanel)).EndInit();
            this.ProgressPanel.ResumeLayout(false);
            this.ProgressPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
