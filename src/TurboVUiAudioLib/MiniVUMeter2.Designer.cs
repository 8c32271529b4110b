namespace TurboVUiAudioLib
{
    partial class MiniVUMeter2
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MiniVUMeter2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "MiniVUMeter2";
            this.Size = new System.Drawing.Size(74, 176);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MiniVUMeter_Paint);
            this.ResumeLayout(false);
        }
    }
}
