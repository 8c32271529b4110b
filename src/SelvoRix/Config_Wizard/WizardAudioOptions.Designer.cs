namespace SelvoRix.Config_Wizard
{
    partial class WizardAudioOptions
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.transmitAfterDekey = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.waitForFreeChannelOption = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.toneOnly = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.SuspendLayout();
            // 
            // transmitAfterDekey
            // 
            this.transmitAfterDekey.Location = new System.Drawing.Point(16, 15);
            this.transmitAfterDekey.Name = "transmitAfterDekey";
            this.transmitAfterDekey.OverrideFocus.Image.Transparency = ((short)(-1));
            this.transmitAfterDekey.Size = new System.Drawing.Size(135, 20);
            this.transmitAfterDekey.StateCommon.Image.Transparency = ((short)(-1));
            this.transmitAfterDekey.StateDisabled.Image.Transparency = ((short)(-1));
            this.transmitAfterDekey.StateNormal.Image.Transparency = ((short)(-1));
            this.transmitAfterDekey.TabIndex = 1;
            this.transmitAfterDekey.Values.Text = "Transmit after dekey";
            // 
            // waitForFreeChannelOption
            // 
            this.waitForFreeChannelOption.Location = new System.Drawing.Point(16, 55);
            this.waitForFreeChannelOption.Name = "waitForFreeChannelOption";
            this.waitForFreeChannelOption.OverrideFocus.Image.Transparency = ((short)(-1));
            this.waitForFreeChannelOption.Size = new System.Drawing.Size(329, 20);
            this.waitForFreeChannelOption.StateCommon.Image.Transparency = ((short)(-1));
            this.waitForFreeChannelOption.StateDisabled.Image.Transparency = ((short)(-1));
            this.waitForFreeChannelOption.StateNormal.Image.Transparency = ((short)(-1));
            this.waitForFreeChannelOption.TabIndex = 1;
            this.waitForFreeChannelOption.Values.Text = "Wait for the channel to become free before transmitting";
            // 
            // toneOnly
            // 
            this.toneOnly.Location = new System.Drawing.Point(16, 92);
            this.toneOnly.Name = "toneOnly";
            this.toneOnly.OverrideFocus.Image.Transparency = ((short)(-1));
            this.toneOnly.Size = new System.Drawing.Size(191, 20);
            this.toneOnly.StateCommon.Image.Transparency = ((short)(-1));
            this.toneOnly.StateDisabled.Image.Transparency = ((short)(-1));
            this.toneOnly.StateNormal.Image.Transparency = ((short)(-1));
            this.toneOnly.TabIndex = 1;
            this.toneOnly.Values.Text = "Tone Only  (no voice to follow)";
            // 
            // WizardAudioOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toneOnly);
            this.Controls.Add(this.waitForFreeChannelOption);
            this.Controls.Add(this.transmitAfterDekey);
            this.DoubleBuffered = true;
            this.Name = "WizardAudioOptions";
            this.Size = new System.Drawing.Size(351, 124);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox transmitAfterDekey;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox waitForFreeChannelOption;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox toneOnly;
    }
}
