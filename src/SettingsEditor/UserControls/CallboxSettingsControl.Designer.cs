namespace SettingsEditor.UserControls
{
    partial class CallboxSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.ignoreShortCalls = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.ignoreCallTime = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.callboxList = new XPTable.Models.Table();
            this.columnModel1 = new XPTable.Models.ColumnModel();
            this.idCol = new XPTable.Models.NumberColumn();
            this.gpsCol = new XPTable.Models.ButtonColumn();
            this.alarmCol = new XPTable.Models.TextColumn();
            this.alarmNoteCol = new XPTable.Models.TextColumn();
            this.tableModel1 = new XPTable.Models.TableModel();
            this.addButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.removeButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.showOnNewWindow = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showOnTabPages = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.licenseLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.callboxList)).BeginInit();
            this.SuspendLayout();
            // 
            // ignoreShortCalls
            // 
            this.ignoreShortCalls.Location = new System.Drawing.Point(38, 40);
            this.ignoreShortCalls.Margin = new System.Windows.Forms.Padding(6);
            this.ignoreShortCalls.Name = "ignoreShortCalls";
            this.ignoreShortCalls.OverrideFocus.Image.Transparency = -1F;
            this.ignoreShortCalls.Size = new System.Drawing.Size(463, 37);
            this.ignoreShortCalls.StateCommon.Image.Transparency = -1F;
            this.ignoreShortCalls.StateDisabled.Image.Transparency = -1F;
            this.ignoreShortCalls.StateNormal.Image.Transparency = -1F;
            this.ignoreShortCalls.TabIndex = 0;
            this.ignoreShortCalls.Values.Text = "Ignore calls from callboxes shorter than: ";
            // 
            // ignoreCallTime
            // 
            this.ignoreCallTime.Location = new System.Drawing.Point(532, 40);
            this.ignoreCallTime.Margin = new System.Windows.Forms.Padding(6);
            this.ignoreCallTime.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.ignoreCallTime.Minimum = new decimal(new int[] { 250, 0, 0, 0 });
            this.ignoreCallTime.Name = "ignoreCallTime";
            this.ignoreCallTime.Size = new System.Drawing.Size(142, 38);
            this.ignoreCallTime.TabIndex = 1;
            this.ignoreCallTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ignoreCallTime.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(686, 40);
            this.kryptonLabel1.Margin = new System.Windows.Forms.Padding(6);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(46, 37);
            this.kryptonLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel1.TabIndex = 2;
            this.kryptonLabel1.Values.Text = "ms";
            // 
            // callboxList
            // 
            this.callboxList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.callboxList.BorderColor = System.Drawing.Color.Black;
            this.callboxList.ColumnModel = this.columnModel1;
            this.callboxList.DataMember = null;
            this.callboxList.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.callboxList.DragDropRenderer = dragDropRenderer1;
            this.callboxList.FullRowSelect = true;
            this.callboxList.GridLinesContrainedToData = false;
            this.callboxList.Location = new System.Drawing.Point(40, 394);
            this.callboxList.Margin = new System.Windows.Forms.Padding(6);
            this.callboxList.Name = "callboxList";
            this.callboxList.ShowHScroll = true;
            this.callboxList.Size = new System.Drawing.Size(858, 258);
            this.callboxList.TabIndex = 3;
            this.callboxList.TableModel = this.tableModel1;
            this.callboxList.Text = "table1";
            this.callboxList.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.callboxList.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.callboxList_SelectionChanged);
            // 
            // columnModel1
            // 
            this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
            this.idCol,
            this.gpsCol,
            this.alarmCol,
            this.alarmNoteCol});
            // 
            // idCol
            // 
            this.idCol.IsTextTrimmed = false;
            this.idCol.Maximum = new decimal(new int[] { 16777215, 0, 0, 0 });
            this.idCol.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.idCol.Text = "Radio Id";
            // 
            // gpsCol
            // 
            this.gpsCol.IsTextTrimmed = false;
            this.gpsCol.Text = "GPS Location";
            this.gpsCol.Width = 100;
            // 
            // alarmCol
            // 
            this.alarmCol.IsTextTrimmed = false;
            this.alarmCol.Text = "Avigilon Alarm Name";
            this.alarmCol.Width = 150;
            // 
            // alarmNoteCol
            // 
            this.alarmNoteCol.IsTextTrimmed = false;
            this.alarmNoteCol.Text = "Alarm Note";
            this.alarmNoteCol.Width = 200;
            // 
            // tableModel1
            // 
            this.tableModel1.RowHeight = 30;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addButton.Location = new System.Drawing.Point(40, 664);
            this.addButton.Margin = new System.Windows.Forms.Padding(6);
            this.addButton.Name = "addButton";
            this.addButton.OverrideDefault.Content.Image.Transparency = -1F;
            this.addButton.OverrideFocus.Content.Image.Transparency = -1F;
            this.addButton.Size = new System.Drawing.Size(236, 50);
            this.addButton.StateCommon.Content.Image.Transparency = -1F;
            this.addButton.StateDisabled.Content.Image.Transparency = -1F;
            this.addButton.StateNormal.Content.Image.Transparency = -1F;
            this.addButton.StatePressed.Content.Image.Transparency = -1F;
            this.addButton.StateTracking.Content.Image.Transparency = -1F;
            this.addButton.TabIndex = 4;
            this.addButton.Values.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(662, 664);
            this.removeButton.Margin = new System.Windows.Forms.Padding(6);
            this.removeButton.Name = "removeButton";
            this.removeButton.OverrideDefault.Content.Image.Transparency = -1F;
            this.removeButton.OverrideFocus.Content.Image.Transparency = -1F;
            this.removeButton.Size = new System.Drawing.Size(236, 50);
            this.removeButton.StateCommon.Content.Image.Transparency = -1F;
            this.removeButton.StateDisabled.Content.Image.Transparency = -1F;
            this.removeButton.StateNormal.Content.Image.Transparency = -1F;
            this.removeButton.StatePressed.Content.Image.Transparency = -1F;
            this.removeButton.StateTracking.Content.Image.Transparency = -1F;
            this.removeButton.TabIndex = 4;
            this.removeButton.Values.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // kryptonWrapLabel1
            // 
            this.kryptonWrapLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonWrapLabel1.AutoSize = false;
            this.kryptonWrapLabel1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kryptonWrapLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.kryptonWrapLabel1.Location = new System.Drawing.Point(72, 90);
            this.kryptonWrapLabel1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.kryptonWrapLabel1.Name = "kryptonWrapLabel1";
            this.kryptonWrapLabel1.Size = new System.Drawing.Size(826, 72);
            this.kryptonWrapLabel1.Text = "Ignored calls will not show up in the history, will not be logged to the database, and will not trigger a missed call.";
            // 
            // showOnNewWindow
            // 
            this.showOnNewWindow.Location = new System.Drawing.Point(38, 195);
            this.showOnNewWindow.Margin = new System.Windows.Forms.Padding(6);
            this.showOnNewWindow.Name = "showOnNewWindow";
            this.showOnNewWindow.OverrideFocus.Image.Transparency = -1F;
            this.showOnNewWindow.Size = new System.Drawing.Size(420, 37);
            this.showOnNewWindow.StateCommon.Image.Transparency = -1F;
            this.showOnNewWindow.StateDisabled.Image.Transparency = -1F;
            this.showOnNewWindow.StateNormal.Image.Transparency = -1F;
            this.showOnNewWindow.TabIndex = 0;
            this.showOnNewWindow.Values.Text = "Show callbox in a new map window.";
            // 
            // showOnTabPages
            // 
            this.showOnTabPages.Location = new System.Drawing.Point(38, 244);
            this.showOnTabPages.Margin = new System.Windows.Forms.Padding(6);
            this.showOnTabPages.Name = "showOnTabPages";
            this.showOnTabPages.OverrideFocus.Image.Transparency = -1F;
            this.showOnTabPages.Size = new System.Drawing.Size(388, 37);
            this.showOnTabPages.StateCommon.Image.Transparency = -1F;
            this.showOnTabPages.StateDisabled.Image.Transparency = -1F;
            this.showOnTabPages.StateNormal.Image.Transparency = -1F;
            this.showOnTabPages.TabIndex = 0;
            this.showOnTabPages.Values.Text = "Center callbox on GPS tab pages.";
            // 
            // licenseLbl
            // 
            this.licenseLbl.Location = new System.Drawing.Point(42, 346);
            this.licenseLbl.Name = "licenseLbl";
            this.licenseLbl.Size = new System.Drawing.Size(376, 37);
            this.licenseLbl.StateCommon.Image.Transparency = -1F;
            this.licenseLbl.StateDisabled.Image.Transparency = -1F;
            this.licenseLbl.StateNormal.Image.Transparency = -1F;
            this.licenseLbl.TabIndex = 5;
            this.licenseLbl.Values.Text = "0 out of 10 Callbox licenses used.";
            // 
            // CallboxSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.licenseLbl);
            this.Controls.Add(this.kryptonWrapLabel1);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.callboxList);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.ignoreCallTime);
            this.Controls.Add(this.showOnTabPages);
            this.Controls.Add(this.showOnNewWindow);
            this.Controls.Add(this.ignoreShortCalls);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "CallboxSettingsControl";
            this.Size = new System.Drawing.Size(938, 746);
            ((System.ComponentModel.ISupportInitialize)(this.callboxList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox ignoreShortCalls;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown ignoreCallTime;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private XPTable.Models.Table callboxList;
        private XPTable.Models.ColumnModel columnModel1;
        private XPTable.Models.TableModel tableModel1;
        private XPTable.Models.NumberColumn idCol;
        private XPTable.Models.ButtonColumn gpsCol;
        private XPTable.Models.TextColumn alarmCol;
        private ComponentFactory.Krypton.Toolkit.KryptonButton addButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton removeButton;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel1;
        private XPTable.Models.TextColumn alarmNoteCol;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showOnNewWindow;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showOnTabPages;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel licenseLbl;
    }
}
