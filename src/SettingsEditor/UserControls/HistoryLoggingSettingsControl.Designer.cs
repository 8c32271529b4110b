namespace SettingsEditor.UserControls
{
    partial class HistoryLoggingSettingsControl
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
            this.EnableLogging = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.StorageLocation = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.StorageLocationBrowse = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.groupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.AvailableDiskSpaceLable = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.EstimatedStorageLeftLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblDriveSpeed = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblWarningLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox)).BeginInit();
            this.groupBox.Panel.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // EnableLogging
            // 
            this.EnableLogging.Location = new System.Drawing.Point(13, 20);
            this.EnableLogging.Name = "EnableLogging";
            this.EnableLogging.Size = new System.Drawing.Size(216, 20);
            this.EnableLogging.TabIndex = 0;
            this.EnableLogging.Values.Text = "Enable logging of events and audio";
            this.EnableLogging.CheckedChanged += new System.EventHandler(this.EnableLogging_CheckedChanged);
            // 
            // StorageLocation
            // 
            this.StorageLocation.AlwaysActive = false;
            this.StorageLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StorageLocation.Location = new System.Drawing.Point(18, 45);
            this.StorageLocation.Name = "StorageLocation";
            this.StorageLocation.ReadOnly = true;
            this.StorageLocation.Size = new System.Drawing.Size(291, 24);
            this.StorageLocation.StateActive.Border.Color1 = System.Drawing.Color.Gray;
            this.StorageLocation.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.StorageLocation.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.StorageLocation.StateCommon.Border.Rounding = 5;
            this.StorageLocation.TabIndex = 6;
            this.StorageLocation.TextChanged += new System.EventHandler(this.StorageLocation_TextChanged);
            // 
            // StorageLocationBrowse
            // 
            this.StorageLocationBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.StorageLocationBrowse.Location = new System.Drawing.Point(315, 44);
            this.StorageLocationBrowse.Name = "StorageLocationBrowse";
            this.StorageLocationBrowse.Size = new System.Drawing.Size(36, 26);
            this.StorageLocationBrowse.TabIndex = 7;
            this.StorageLocationBrowse.Values.Text = "...";
            this.StorageLocationBrowse.Click += new System.EventHandler(this.StorageLocationBrowse_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 20);
            this.label1.TabIndex = 2;
            this.label1.Values.Text = "Available Disk Space:";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(18, 22);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(103, 20);
            this.kryptonLabel1.TabIndex = 2;
            this.kryptonLabel1.Values.Text = "Storage Location";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(174, 20);
            this.label3.TabIndex = 2;
            this.label3.Values.Text = "Estimated Storage Remaining:";
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Location = new System.Drawing.Point(13, 46);
            this.groupBox.Name = "groupBox";
            // 
            // groupBox.Panel
            // 
            this.groupBox.Panel.Controls.Add(this.kryptonLabel1);
            this.groupBox.Panel.Controls.Add(this.StorageLocation);
            this.groupBox.Panel.Controls.Add(this.AvailableDiskSpaceLable);
            this.groupBox.Panel.Controls.Add(this.EstimatedStorageLeftLabel);
            this.groupBox.Panel.Controls.Add(this.lblDriveSpeed);
            this.groupBox.Panel.Controls.Add(this.lblWarningLabel);
            this.groupBox.Panel.Controls.Add(this.label2);
            this.groupBox.Panel.Controls.Add(this.label3);
            this.groupBox.Panel.Controls.Add(this.StorageLocationBrowse);
            this.groupBox.Panel.Controls.Add(this.label1);
            this.groupBox.Size = new System.Drawing.Size(369, 203);
            this.groupBox.TabIndex = 8;
            this.groupBox.Values.Heading = "";
            // 
            // AvailableDiskSpaceLable
            // 
            this.AvailableDiskSpaceLable.Location = new System.Drawing.Point(211, 89);
            this.AvailableDiskSpaceLable.Name = "AvailableDiskSpaceLable";
            this.AvailableDiskSpaceLable.Size = new System.Drawing.Size(14, 16);
            this.AvailableDiskSpaceLable.StateNormal.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AvailableDiskSpaceLable.TabIndex = 2;
            this.AvailableDiskSpaceLable.Values.Text = "-";
            // 
            // EstimatedStorageLeftLabel
            // 
            this.EstimatedStorageLeftLabel.Location = new System.Drawing.Point(211, 115);
            this.EstimatedStorageLeftLabel.Name = "EstimatedStorageLeftLabel";
            this.EstimatedStorageLeftLabel.Size = new System.Drawing.Size(121, 16);
            this.EstimatedStorageLeftLabel.StateNormal.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EstimatedStorageLeftLabel.TabIndex = 2;
            this.EstimatedStorageLeftLabel.Values.Text = "More than 60 months";
            // 
            // lblDriveSpeed
            // 
            this.lblDriveSpeed.Location = new System.Drawing.Point(211, 141);
            this.lblDriveSpeed.Name = "lblDriveSpeed";
            this.lblDriveSpeed.Size = new System.Drawing.Size(14, 16);
            this.lblDriveSpeed.StateNormal.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriveSpeed.TabIndex = 2;
            this.lblDriveSpeed.Values.Text = "-";
            // 
            // lblWarningLabel
            // 
            this.lblWarningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWarningLabel.Location = new System.Drawing.Point(3, 174);
            this.lblWarningLabel.Name = "lblWarningLabel";
            this.lblWarningLabel.Size = new System.Drawing.Size(146, 20);
            this.lblWarningLabel.TabIndex = 2;
            this.lblWarningLabel.Values.Text = "WARNING OF ANY KIND";
            this.lblWarningLabel.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 2;
            this.label2.Values.Text = "Drive Speed:";
            // 
            // HistoryLoggingSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.EnableLogging);
            this.Name = "HistoryLoggingSettingsControl";
            this.Size = new System.Drawing.Size(400, 267);
            this.groupBox.Panel.ResumeLayout(false);
            this.groupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox EnableLogging;
        private ComponentFactory.Krypton.Toolkit.KryptonButton StorageLocationBrowse;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox StorageLocation;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label3;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox groupBox;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDriveSpeed;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblWarningLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel AvailableDiskSpaceLable;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel EstimatedStorageLeftLabel;
    }
}
