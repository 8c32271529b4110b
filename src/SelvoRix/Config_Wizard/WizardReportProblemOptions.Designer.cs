namespace SelvoRix.Config_Wizard
{
    partial class WizardReportProblemOptions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.freeformTextOption = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.StaticTextOption = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.staticText = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.SuspendLayout();
			// 
			// freeformTextOption
			// 
			this.freeformTextOption.Location = new System.Drawing.Point(18, 22);
			this.freeformTextOption.Name = "freeformTextOption";
			this.freeformTextOption.OverrideFocus.Image.Transparency = -1F;
			this.freeformTextOption.Size = new System.Drawing.Size(255, 20);
			this.freeformTextOption.StateCommon.Image.Transparency = -1F;
			this.freeformTextOption.StateDisabled.Image.Transparency = -1F;
			this.freeformTextOption.StateNormal.Image.Transparency = -1F;
			this.freeformTextOption.TabIndex = 2;
			this.freeformTextOption.Values.Text = "Prompt user to enter a free-form message.";
			// 
			// StaticTextOption
			// 
			this.StaticTextOption.Location = new System.Drawing.Point(18, 48);
			this.StaticTextOption.Name = "StaticTextOption";
			this.StaticTextOption.OverrideFocus.Image.Transparency = -1F;
			this.StaticTextOption.Size = new System.Drawing.Size(92, 20);
			this.StaticTextOption.StateCommon.Image.Transparency = -1F;
			this.StaticTextOption.StateDisabled.Image.Transparency = -1F;
			this.StaticTextOption.StateNormal.Image.Transparency = -1F;
			this.StaticTextOption.TabIndex = 2;
			this.StaticTextOption.Values.Text = "Use this text:";
			// 
			// staticText
			// 
			this.staticText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.staticText.CueBannerText = "";
			this.staticText.Location = new System.Drawing.Point(39, 72);
			this.staticText.MaxLength = 140;
			this.staticText.Multiline = true;
			this.staticText.Name = "staticText";
			this.staticText.Size = new System.Drawing.Size(231, 36);
			this.staticText.StateCommon.Back.Color1 = System.Drawing.Color.White;
			this.staticText.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
			this.staticText.StateCommon.Border.Rounding = 5;
			this.staticText.StateCommon.Border.Width = 1;
			this.staticText.StateCommon.Content.Color1 = System.Drawing.Color.Gray;
			this.staticText.StateDisabled.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.staticText.TabIndex = 3;
			this.staticText.Text = "Text Message...";
			// 
			// WizardReportProblemOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.staticText);
			this.Controls.Add(this.StaticTextOption);
			this.Controls.Add(this.freeformTextOption);
			this.DoubleBuffered = true;
			this.Name = "WizardReportProblemOptions";
			this.Size = new System.Drawing.Size(280, 177);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton freeformTextOption;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton StaticTextOption;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox staticText;
    }
}
