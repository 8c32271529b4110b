namespace GPSDisplay
{
    partial class AddressLookupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressLookupForm));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.loadingCircle1 = new Selravel.GUI.LoadingCircle();
            this.btnClear = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.table1 = new XPTable.Models.Table();
            this.columnModel = new XPTable.Models.ColumnModel();
            this.textColumn1 = new XPTable.Models.TextColumn();
            this.textColumn2 = new XPTable.Models.TextColumn();
            this.tableModel = new XPTable.Models.TableModel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.streetTxt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.findAddressBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.zipTxt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cityTxt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.stateTxt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.loadingCircle1);
            this.kryptonPanel1.Controls.Add(this.btnClear);
            this.kryptonPanel1.Controls.Add(this.table1);
            this.kryptonPanel1.Controls.Add(this.tableLayoutPanel1);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(494, 331);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = true;
            this.loadingCircle1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loadingCircle1.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle1.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle1.InnerCircleRadius = 8;
            this.loadingCircle1.Location = new System.Drawing.Point(430, 97);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 24;
            this.loadingCircle1.OuterCircleRadius = 9;
            this.loadingCircle1.RotationSpeed = 20;
            this.loadingCircle1.Size = new System.Drawing.Size(48, 43);
            this.loadingCircle1.SpokeThickness = 4;
            this.loadingCircle1.StylePreset = Selravel.GUI.LoadingCircle.StylePresets.IE7;
            this.loadingCircle1.TabIndex = 6;
            this.loadingCircle1.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(12, 99);
            this.btnClear.Name = "btnClear";
            this.btnClear.OverrideDefault.Content.Image.Transparency = -1F;
            this.btnClear.OverrideFocus.Content.Image.Transparency = -1F;
            this.btnClear.Size = new System.Drawing.Size(88, 39);
            this.btnClear.StateCommon.Content.Image.Transparency = -1F;
            this.btnClear.StateDisabled.Content.Image.Transparency = -1F;
            this.btnClear.StateNormal.Content.Image.Transparency = -1F;
            this.btnClear.StatePressed.Content.Image.Transparency = -1F;
            this.btnClear.StateTracking.Content.Image.Transparency = -1F;
            this.btnClear.TabIndex = 6;
            this.btnClear.Values.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // table1
            // 
            this.table1.AlternatingRowColor = System.Drawing.Color.WhiteSmoke;
            this.table1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.table1.AutoCalculateRowHeights = true;
            this.table1.BorderColor = System.Drawing.Color.Black;
            this.table1.ColumnModel = this.columnModel;
            this.table1.DataMember = null;
            this.table1.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.table1.DragDropRenderer = dragDropRenderer1;
            this.table1.ExternalDropRemovesRows = false;
            this.table1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.table1.FullRowSelect = true;
            this.table1.GridLinesContrainedToData = false;
            this.table1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.table1.Location = new System.Drawing.Point(12, 144);
            this.table1.Name = "table1";
            this.table1.NoItemsText = "";
            this.table1.ShowHScroll = true;
            this.table1.ShowSelectionRectangle = false;
            this.table1.Size = new System.Drawing.Size(470, 175);
            this.table1.SortedColumnBackColor = System.Drawing.Color.Transparent;
            this.table1.TabIndex = 7;
            this.table1.TableModel = this.tableModel;
            this.table1.TabStop = false;
            this.table1.Text = "table1";
            this.table1.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table1.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.table1.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.table1.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table1_SelectionChanged);
            this.table1.Resize += new System.EventHandler(this.table1_Resize);
            // 
            // columnModel
            // 
            this.columnModel.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumn1,
            this.textColumn2});
            // 
            // textColumn1
            // 
            this.textColumn1.Editable = false;
            this.textColumn1.IsTextTrimmed = false;
            this.textColumn1.Resizable = false;
            this.textColumn1.Sortable = false;
            this.textColumn1.Text = "Subscriber";
            this.textColumn1.Width = 200;
            // 
            // textColumn2
            // 
            this.textColumn2.Editable = false;
            this.textColumn2.IsTextTrimmed = false;
            this.textColumn2.Resizable = false;
            this.textColumn2.Sortable = false;
            this.textColumn2.Text = "Distance From Address";
            this.textColumn2.Width = 200;
            // 
            // tableModel
            // 
            this.tableModel.RowHeight = 30;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 59.61123F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.38877F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.streetTxt, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel4, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.findAddressBtn, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.zipTxt, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cityTxt, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.stateTxt, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbCountry, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(470, 79);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kryptonLabel1.Location = new System.Drawing.Point(24, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(43, 20);
            this.kryptonLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel1.TabIndex = 0;
            this.kryptonLabel1.Values.Text = "Street";
            // 
            // streetTxt
            // 
            this.streetTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.streetTxt.CueBannerText = "";
            this.streetTxt.Location = new System.Drawing.Point(73, 3);
            this.streetTxt.Name = "streetTxt";
            this.streetTxt.Size = new System.Drawing.Size(129, 20);
            this.streetTxt.TabIndex = 1;
            this.streetTxt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.streetTxt_KeyUp);
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kryptonLabel4.Location = new System.Drawing.Point(218, 29);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(54, 20);
            this.kryptonLabel4.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel4.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel4.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel4.TabIndex = 0;
            this.kryptonLabel4.Values.Text = "Zipcode";
            // 
            // findAddressBtn
            // 
            this.findAddressBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.findAddressBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findAddressBtn.Location = new System.Drawing.Point(369, 3);
            this.findAddressBtn.Name = "findAddressBtn";
            this.findAddressBtn.OverrideDefault.Content.Image.Transparency = -1F;
            this.findAddressBtn.OverrideFocus.Content.Image.Transparency = -1F;
            this.tableLayoutPanel1.SetRowSpan(this.findAddressBtn, 3);
            this.findAddressBtn.Size = new System.Drawing.Size(98, 73);
            this.findAddressBtn.StateCommon.Content.Image.Transparency = -1F;
            this.findAddressBtn.StateDisabled.Content.Image.Transparency = -1F;
            this.findAddressBtn.StateNormal.Content.Image.Transparency = -1F;
            this.findAddressBtn.StatePressed.Content.Image.Transparency = -1F;
            this.findAddressBtn.StateTracking.Content.Image.Transparency = -1F;
            this.findAddressBtn.TabIndex = 5;
            this.findAddressBtn.Values.Image = ((System.Drawing.Image)(resources.GetObject("findAddressBtn.Values.Image")));
            this.findAddressBtn.Values.Text = "";
            this.findAddressBtn.Click += new System.EventHandler(this.findAddressBtn_Click);
            // 
            // zipTxt
            // 
            this.zipTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.zipTxt.CueBannerText = "";
            this.zipTxt.Location = new System.Drawing.Point(278, 29);
            this.zipTxt.Name = "zipTxt";
            this.zipTxt.Size = new System.Drawing.Size(85, 20);
            this.zipTxt.TabIndex = 4;
            this.zipTxt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.zipTxt_KeyUp);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kryptonLabel2.Location = new System.Drawing.Point(36, 29);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(31, 20);
            this.kryptonLabel2.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel2.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel2.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel2.TabIndex = 0;
            this.kryptonLabel2.Values.Text = "City";
            // 
            // cityTxt
            // 
            this.cityTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cityTxt.CueBannerText = "";
            this.cityTxt.Location = new System.Drawing.Point(73, 29);
            this.cityTxt.Name = "cityTxt";
            this.cityTxt.Size = new System.Drawing.Size(129, 20);
            this.cityTxt.TabIndex = 2;
            this.cityTxt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cityTxt_KeyUp);
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kryptonLabel3.Location = new System.Drawing.Point(234, 3);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(38, 20);
            this.kryptonLabel3.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel3.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel3.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel3.TabIndex = 0;
            this.kryptonLabel3.Values.Text = "State";
            // 
            // stateTxt
            // 
            this.stateTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.stateTxt.CueBannerText = "";
            this.stateTxt.Location = new System.Drawing.Point(278, 3);
            this.stateTxt.Name = "stateTxt";
            this.stateTxt.Size = new System.Drawing.Size(85, 20);
            this.stateTxt.TabIndex = 3;
            this.stateTxt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.stateTxt_KeyUp);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Country";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCountry
            // 
            this.cmbCountry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(73, 55);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(129, 21);
            this.cmbCountry.TabIndex = 7;
            // 
            // AddressLookupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(494, 331);
            this.Controls.Add(this.kryptonPanel1);
            this.MinimumSize = new System.Drawing.Size(449, 315);
            this.Name = "AddressLookupForm";
            this.Text = "Address Lookup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddressLookupForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private XPTable.Models.Table table1;
        private XPTable.Models.TableModel tableModel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton findAddressBtn;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox streetTxt;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox zipTxt;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox cityTxt;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox stateTxt;
        private XPTable.Models.ColumnModel columnModel;
        private XPTable.Models.TextColumn textColumn1;
        private XPTable.Models.TextColumn textColumn2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnClear;
        private Selravel.GUI.LoadingCircle loadingCircle1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCountry;
    }
}
