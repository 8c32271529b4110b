namespace GPSDisplay {
    partial class TestFormBufferedGPS {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestFormBufferedGPS));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dateselector = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.timeselector = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.gpsMapControl1 = new GPSDisplay.GPSMapControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.timeselector);
            this.panel1.Controls.Add(this.dateselector);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(818, 70);
            this.panel1.TabIndex = 1;
            // 
            // dateselector
            // 
            this.dateselector.Location = new System.Drawing.Point(12, 12);
            this.dateselector.Name = "dateselector";
            this.dateselector.Size = new System.Drawing.Size(250, 21);
            this.dateselector.TabIndex = 1;
            // 
            // timeselector
            // 
            this.timeselector.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeselector.Location = new System.Drawing.Point(12, 39);
            this.timeselector.Name = "timeselector";
            this.timeselector.Size = new System.Drawing.Size(250, 21);
            this.timeselector.TabIndex = 1;
            this.timeselector.ValueNullable = new System.DateTime(2013, 5, 21, 0, 0, 0, 0);
            // 
            // gpsMapControl1
            // 
            this.gpsMapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpsMapControl1.GPSHistoryEventMarker = ((System.Drawing.Image)(resources.GetObject("gpsMapControl1.GPSHistoryEventMarker")));
            this.gpsMapControl1.Location = new System.Drawing.Point(0, 70);
            this.gpsMapControl1.MapType = SelvoRix.MapType.OpenStreet_Map;
            this.gpsMapControl1.Mode = GMap.NET.AccessMode.ServerAndCache;
            this.gpsMapControl1.Name = "gpsMapControl1";
            this.gpsMapControl1.Position = new GMap.NET.PointLatLng(39.5, -98.35);
            this.gpsMapControl1.ShowStatusToolbar = false;
            this.gpsMapControl1.Size = new System.Drawing.Size(818, 398);
            this.gpsMapControl1.TabIndex = 0;
            this.gpsMapControl1.ToolTipMarker = null;
            this.gpsMapControl1.Zoom = 4D;
            this.gpsMapControl1.ZoomMax = 20;
            this.gpsMapControl1.ZoomMin = 1;
            // 
            // TestFormBufferedGPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 468);
            this.Controls.Add(this.gpsMapControl1);
            this.Controls.Add(this.panel1);
            this.Name = "TestFormBufferedGPS";
            this.Text = "TestFormBufferedGPS";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private GPSMapControl gpsMapControl1;
        private System.Windows.Forms.Panel panel1;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker timeselector;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dateselector;
    }
}
