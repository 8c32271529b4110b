namespace SelvoRix.Config_Wizard
{
    partial class WizardTelemetryDeviceSelection
    {
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbTelemetryDevices;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;

        private System.ComponentModel.IContainer components = null;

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
            this.cmbTelemetryDevices = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTelemetryDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbTelemetryDevices
            // 
            this.cmbTelemetryDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTelemetryDevices.DropDownWidth = 252;
            this.cmbTelemetryDevices.Location = new System.Drawing.Point(3, 29);
            this.cmbTelemetryDevices.Name = "cmbTelemetryDevices";
            this.cmbTelemetryDevices.Size = new System.Drawing.Size(252, 23);
            this.cmbTelemetryDevices.StateCommon.ComboBox.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.TopBottomLeftRight;
            this.cmbTelemetryDevices.StateCommon.ComboBox.Border.Rounding = 3;
            this.cmbTelemetryDevices.StateNormal.ComboBox.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.TopBottomLeftRight;
            this.cmbTelemetryDevices.StateNormal.ComboBox.Border.Rounding = 3;
            this.cmbTelemetryDevices.TabIndex = 0;
            this.cmbTelemetryDevices.SelectedIndexChanged += new System.EventHandler(this.cmbTelemetryDevices_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 20);
            this.label1.TabIndex = 1;
            this.label1.Values.Text = "Select Telemetry Device:";
            // 
            // WizardTelemetryDeviceSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTelemetryDevices);
            this.Name = "WizardTelemetryOptions";
            this.Size = new System.Drawing.Size(262, 220);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTelemetryDevices)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
