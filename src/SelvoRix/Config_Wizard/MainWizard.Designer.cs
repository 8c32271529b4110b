namespace SelvoRix.Config_Wizard
{
	partial class MainWizard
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWizard));
			this.AudioCallButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.TextButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.EmergButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnTelemetry = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.pButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.radioCheckBtn = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.updateGPS = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.reportProblem = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// AudioCallButton
			// 
			this.AudioCallButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.AudioCallButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.AudioCallButton.Checked = true;
			this.AudioCallButton.Location = new System.Drawing.Point(3, 3);
			this.AudioCallButton.Name = "AudioCallButton";
			this.AudioCallButton.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.AudioCallButton.Size = new System.Drawing.Size(200, 47);
			this.AudioCallButton.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.AudioCallButton.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.AudioCallButton.StateCommon.Border.Rounding = 10;
			this.AudioCallButton.StateCommon.Border.Width = 1;
			this.AudioCallButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.AudioCallButton.StateCommon.Content.Image.Transparency = 0.1F;
			this.AudioCallButton.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.AudioCallButton.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.AudioCallButton.TabIndex = 2;
			this.AudioCallButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("AudioCallButton.Values.Image")));
			this.AudioCallButton.Values.Text = "    Audio Call";
			// 
			// TextButton
			// 
			this.TextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.TextButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.TextButton.Location = new System.Drawing.Point(209, 3);
			this.TextButton.Name = "TextButton";
			this.TextButton.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.TextButton.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.TextButton.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.TextButton.Size = new System.Drawing.Size(200, 47);
			this.TextButton.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.TextButton.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.TextButton.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.TextButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.TextButton.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.TextButton.StateCommon.Border.Rounding = 10;
			this.TextButton.StateCommon.Border.Width = 1;
			this.TextButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.TextButton.StateCommon.Content.Image.Transparency = ((short)(1));
			this.TextButton.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.TextButton.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.TextButton.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.TextButton.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.TextButton.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.TextButton.TabIndex = 2;
			this.TextButton.Values.Text = "    Text Message";
			// 
			// EmergButton
			// 
			this.EmergButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.EmergButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.EmergButton.Location = new System.Drawing.Point(3, 56);
			this.EmergButton.Name = "EmergButton";
			this.EmergButton.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.EmergButton.Size = new System.Drawing.Size(200, 47);
			this.EmergButton.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.EmergButton.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.EmergButton.StateCommon.Border.Rounding = 10;
			this.EmergButton.StateCommon.Border.Width = 1;
			this.EmergButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.EmergButton.StateCommon.Content.Image.Transparency = ((short)(1));
			this.EmergButton.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.EmergButton.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.EmergButton.TabIndex = 2;
			this.EmergButton.Values.Text = "    Transmit Emergency";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.AudioCallButton);
			this.flowLayoutPanel1.Controls.Add(this.TextButton);
			this.flowLayoutPanel1.Controls.Add(this.EmergButton);
			this.flowLayoutPanel1.Controls.Add(this.btnTelemetry);
			this.flowLayoutPanel1.Controls.Add(this.pButton);
			this.flowLayoutPanel1.Controls.Add(this.radioCheckBtn);
			this.flowLayoutPanel1.Controls.Add(this.updateGPS);
			this.flowLayoutPanel1.Controls.Add(this.reportProblem);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(456, 237);
			this.flowLayoutPanel1.TabIndex = 3;
			// 
			// btnTelemetry
			// 
			this.btnTelemetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTelemetry.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.btnTelemetry.Location = new System.Drawing.Point(209, 56);
			this.btnTelemetry.Name = "btnTelemetry";
			this.btnTelemetry.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.btnTelemetry.Size = new System.Drawing.Size(200, 47);
			this.btnTelemetry.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.btnTelemetry.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.btnTelemetry.StateCommon.Border.Rounding = 10;
			this.btnTelemetry.StateCommon.Border.Width = 1;
			this.btnTelemetry.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.btnTelemetry.StateCommon.Content.Image.Transparency = ((short)(1));
			this.btnTelemetry.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.btnTelemetry.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.btnTelemetry.TabIndex = 2;
			this.btnTelemetry.Values.Text = "    Telemetry Output";
			// 
			// pButton
			// 
			this.pButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.pButton.Location = new System.Drawing.Point(3, 109);
			this.pButton.Name = "pButton";
			this.pButton.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.pButton.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.pButton.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.pButton.Size = new System.Drawing.Size(200, 47);
			this.pButton.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.pButton.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.pButton.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.pButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.pButton.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.pButton.StateCommon.Border.Rounding = 10;
			this.pButton.StateCommon.Border.Width = 1;
			this.pButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.pButton.StateCommon.Content.Image.Transparency = ((short)(1));
			this.pButton.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.pButton.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.pButton.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.pButton.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.pButton.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.pButton.TabIndex = 2;
			this.pButton.Values.Text = "    P Button";
			// 
			// radioCheckBtn
			// 
			this.radioCheckBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioCheckBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.radioCheckBtn.Location = new System.Drawing.Point(209, 109);
			this.radioCheckBtn.Name = "radioCheckBtn";
			this.radioCheckBtn.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.radioCheckBtn.Size = new System.Drawing.Size(200, 47);
			this.radioCheckBtn.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.radioCheckBtn.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.radioCheckBtn.StateCommon.Border.Rounding = 10;
			this.radioCheckBtn.StateCommon.Border.Width = 1;
			this.radioCheckBtn.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.radioCheckBtn.StateCommon.Content.Image.Transparency = ((short)(1));
			this.radioCheckBtn.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.radioCheckBtn.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.radioCheckBtn.TabIndex = 2;
			this.radioCheckBtn.Values.Text = "    Radio Check";
			// 
			// updateGPS
			// 
			this.updateGPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.updateGPS.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.updateGPS.Location = new System.Drawing.Point(3, 162);
			this.updateGPS.Name = "updateGPS";
			this.updateGPS.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.updateGPS.Size = new System.Drawing.Size(200, 47);
			this.updateGPS.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.updateGPS.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.updateGPS.StateCommon.Border.Rounding = 10;
			this.updateGPS.StateCommon.Border.Width = 1;
			this.updateGPS.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.updateGPS.StateCommon.Content.Image.Transparency = ((short)(1));
			this.updateGPS.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.updateGPS.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.updateGPS.TabIndex = 2;
			this.updateGPS.Values.Text = "    GPS Update";
			// 
			// reportProblem
			// 
			this.reportProblem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.reportProblem.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.reportProblem.Location = new System.Drawing.Point(209, 162);
			this.reportProblem.Name = "reportProblem";
			this.reportProblem.OverrideDefault.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.OverrideFocus.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
			this.reportProblem.Size = new System.Drawing.Size(200, 47);
			this.reportProblem.StateCheckedNormal.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.StateCheckedPressed.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.StateCheckedTracking.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.reportProblem.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
			this.reportProblem.StateCommon.Border.Rounding = 10;
			this.reportProblem.StateCommon.Border.Width = 1;
			this.reportProblem.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.reportProblem.StateCommon.Content.Image.Transparency = ((short)(1));
			this.reportProblem.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.reportProblem.StateDisabled.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.StateNormal.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.StatePressed.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.StateTracking.Content.Image.Transparency = ((short)(-1));
			this.reportProblem.TabIndex = 3;
			this.reportProblem.Values.Text = "    Report Problem";
			// 
			// MainWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.flowLayoutPanel1);
			this.DoubleBuffered = true;
			this.Name = "MainWizard";
			this.Size = new System.Drawing.Size(456, 237);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		} 
		#endregion

		public event OnWizardFormChangeDel OnWizardFormChange;
		private ActionControlSettings wizardControlSettings = new ActionControlSettings();
		private DispatchFileSettings fileSettings;
		private DispatchLicenseSettings licenseSettings;
		private ContactSettings _contactSettings = null;
		private IClientManagerReadOnlyInterface clientManager;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton AudioCallButton;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton TextButton;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton EmergButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnTelemetry;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton pButton;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton radioCheckBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton updateGPS;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton reportProblem;
	}
}
