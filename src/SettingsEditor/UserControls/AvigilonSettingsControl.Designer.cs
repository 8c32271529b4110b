namespace SettingsEditor.UserControls
{
	partial class AvigilonSettingsControl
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

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.nvrServer = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.username = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.password = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.testConnection = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.alarmsList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.triggerAlarm = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.port = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.alarmGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.alarmNote = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.alarmGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmGroup.Panel)).BeginInit();
			this.alarmGroup.Panel.SuspendLayout();
			this.alarmGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.kryptonLabel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.kryptonLabel2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.kryptonLabel3, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.nvrServer, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.username, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.password, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.kryptonLabel5, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.port, 1, 1);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(334, 109);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// kryptonLabel1
			// 
			this.kryptonLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.kryptonLabel1.Location = new System.Drawing.Point(3, 3);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new System.Drawing.Size(72, 20);
			this.kryptonLabel1.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel1.StateCommon.Image.Transparency = -1F;
			this.kryptonLabel1.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel1.StateDisabled.Image.Transparency = -1F;
			this.kryptonLabel1.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel1.StateNormal.Image.Transparency = -1F;
			this.kryptonLabel1.TabIndex = 0;
			this.kryptonLabel1.Values.Text = "NVR Server";
			// 
			// kryptonLabel2
			// 
			this.kryptonLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.kryptonLabel2.Location = new System.Drawing.Point(10, 57);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.Size = new System.Drawing.Size(65, 20);
			this.kryptonLabel2.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel2.StateCommon.Image.Transparency = -1F;
			this.kryptonLabel2.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel2.StateDisabled.Image.Transparency = -1F;
			this.kryptonLabel2.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel2.StateNormal.Image.Transparency = -1F;
			this.kryptonLabel2.TabIndex = 0;
			this.kryptonLabel2.Values.Text = "Username";
			// 
			// kryptonLabel3
			// 
			this.kryptonLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.kryptonLabel3.Location = new System.Drawing.Point(13, 85);
			this.kryptonLabel3.Name = "kryptonLabel3";
			this.kryptonLabel3.Size = new System.Drawing.Size(62, 20);
			this.kryptonLabel3.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel3.StateCommon.Image.Transparency = -1F;
			this.kryptonLabel3.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel3.StateDisabled.Image.Transparency = -1F;
			this.kryptonLabel3.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel3.StateNormal.Image.Transparency = -1F;
			this.kryptonLabel3.TabIndex = 0;
			this.kryptonLabel3.Values.Text = "Password";
			// 
			// nvrServer
			// 
			this.nvrServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nvrServer.CueBannerText = "";
			this.nvrServer.Location = new System.Drawing.Point(81, 3);
			this.nvrServer.Name = "nvrServer";
			this.nvrServer.Size = new System.Drawing.Size(250, 23);
			this.nvrServer.TabIndex = 1;
			// 
			// username
			// 
			this.username.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.username.CueBannerText = "";
			this.username.Location = new System.Drawing.Point(81, 57);
			this.username.Name = "username";
			this.username.Size = new System.Drawing.Size(250, 23);
			this.username.TabIndex = 1;
			// 
			// password
			// 
			this.password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.password.CueBannerText = "";
			this.password.Location = new System.Drawing.Point(81, 84);
			this.password.Name = "password";
			this.password.Size = new System.Drawing.Size(250, 23);
			this.password.TabIndex = 1;
			// 
			// testConnection
			// 
			this.testConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.testConnection.Location = new System.Drawing.Point(204, 118);
			this.testConnection.Name = "testConnection";
			this.testConnection.OverrideDefault.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.testConnection.OverrideDefault.Content.Image.Transparency = -1F;
			this.testConnection.OverrideFocus.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.testConnection.OverrideFocus.Content.Image.Transparency = -1F;
			this.testConnection.Size = new System.Drawing.Size(130, 25);
			this.testConnection.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.testConnection.StateCommon.Content.Image.Transparency = -1F;
			this.testConnection.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.testConnection.StateDisabled.Content.Image.Transparency = -1F;
			this.testConnection.StateNormal.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.testConnection.StateNormal.Content.Image.Transparency = -1F;
			this.testConnection.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.testConnection.StatePressed.Content.Image.Transparency = -1F;
			this.testConnection.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.testConnection.StateTracking.Content.Image.Transparency = -1F;
			this.testConnection.TabIndex = 1;
			this.testConnection.Values.Text = "Test Connection";
			this.testConnection.Click += new System.EventHandler(this.testConnection_Click);
			// 
			// alarmsList
			// 
			this.alarmsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.alarmsList.Location = new System.Drawing.Point(11, 16);
			this.alarmsList.Name = "alarmsList";
			this.alarmsList.OverrideFocus.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.OverrideFocus.Item.Content.Image.Transparency = -1F;
			this.alarmsList.Size = new System.Drawing.Size(306, 86);
			this.alarmsList.StateCheckedNormal.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StateCheckedNormal.Item.Content.Image.Transparency = -1F;
			this.alarmsList.StateCheckedPressed.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StateCheckedPressed.Item.Content.Image.Transparency = -1F;
			this.alarmsList.StateCheckedTracking.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StateCheckedTracking.Item.Content.Image.Transparency = -1F;
			this.alarmsList.StateCommon.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StateCommon.Item.Content.Image.Transparency = -1F;
			this.alarmsList.StateDisabled.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StateDisabled.Item.Content.Image.Transparency = -1F;
			this.alarmsList.StateNormal.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StateNormal.Item.Content.Image.Transparency = -1F;
			this.alarmsList.StatePressed.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StatePressed.Item.Content.Image.Transparency = -1F;
			this.alarmsList.StateTracking.Item.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.alarmsList.StateTracking.Item.Content.Image.Transparency = -1F;
			this.alarmsList.TabIndex = 2;
			// 
			// triggerAlarm
			// 
			this.triggerAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.triggerAlarm.Location = new System.Drawing.Point(11, 143);
			this.triggerAlarm.Name = "triggerAlarm";
			this.triggerAlarm.OverrideDefault.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.triggerAlarm.OverrideDefault.Content.Image.Transparency = -1F;
			this.triggerAlarm.OverrideFocus.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.triggerAlarm.OverrideFocus.Content.Image.Transparency = -1F;
			this.triggerAlarm.Size = new System.Drawing.Size(115, 25);
			this.triggerAlarm.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.triggerAlarm.StateCommon.Content.Image.Transparency = -1F;
			this.triggerAlarm.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.triggerAlarm.StateDisabled.Content.Image.Transparency = -1F;
			this.triggerAlarm.StateNormal.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.triggerAlarm.StateNormal.Content.Image.Transparency = -1F;
			this.triggerAlarm.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.triggerAlarm.StatePressed.Content.Image.Transparency = -1F;
			this.triggerAlarm.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.triggerAlarm.StateTracking.Content.Image.Transparency = -1F;
			this.triggerAlarm.TabIndex = 3;
			this.triggerAlarm.Values.Text = "Trigger Alarm";
			this.triggerAlarm.Click += new System.EventHandler(this.triggerAlarm_Click);
			// 
			// kryptonLabel5
			// 
			this.kryptonLabel5.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.kryptonLabel5.Location = new System.Drawing.Point(42, 30);
			this.kryptonLabel5.Name = "kryptonLabel5";
			this.kryptonLabel5.Size = new System.Drawing.Size(33, 20);
			this.kryptonLabel5.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel5.StateCommon.Image.Transparency = -1F;
			this.kryptonLabel5.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel5.StateDisabled.Image.Transparency = -1F;
			this.kryptonLabel5.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.kryptonLabel5.StateNormal.Image.Transparency = -1F;
			this.kryptonLabel5.TabIndex = 0;
			this.kryptonLabel5.Values.Text = "Port";
			// 
			// port
			// 
			this.port.Location = new System.Drawing.Point(81, 30);
			this.port.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.port.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.port.Name = "port";
			this.port.Size = new System.Drawing.Size(120, 22);
			this.port.TabIndex = 2;
			this.port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.port.Value = new decimal(new int[] {
			8443,
			0,
			0,
			0});
			// 
			// alarmGroup
			// 
			this.alarmGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.alarmGroup.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.GroupBoxCaption;
			this.alarmGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
			this.alarmGroup.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlGroupBox;
			this.alarmGroup.Location = new System.Drawing.Point(3, 149);
			this.alarmGroup.Name = "alarmGroup";
			// 
			// alarmGroup.Panel
			// 
			this.alarmGroup.Panel.Controls.Add(this.alarmNote);
			this.alarmGroup.Panel.Controls.Add(this.kryptonLabel4);
			this.alarmGroup.Panel.Controls.Add(this.alarmsList);
			this.alarmGroup.Panel.Controls.Add(this.triggerAlarm);
			this.alarmGroup.Size = new System.Drawing.Size(331, 202);
			this.alarmGroup.TabIndex = 5;
			this.alarmGroup.Values.Heading = "Test Alarms";
			// 
			// kryptonLabel4
			// 
			this.kryptonLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.kryptonLabel4.Location = new System.Drawing.Point(11, 108);
			this.kryptonLabel4.Name = "kryptonLabel4";
			this.kryptonLabel4.Size = new System.Drawing.Size(73, 20);
			this.kryptonLabel4.TabIndex = 4;
			this.kryptonLabel4.Values.Text = "Alarm Note";
			// 
			// alarmNote
			// 
			this.alarmNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.alarmNote.CueBannerText = "";
			this.alarmNote.Location = new System.Drawing.Point(90, 108);
			this.alarmNote.Name = "alarmNote";
			this.alarmNote.Size = new System.Drawing.Size(227, 23);
			this.alarmNote.TabIndex = 5;
			this.alarmNote.Text = "Test alarm";
			// 
			// AvigilonSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.alarmGroup);
			this.Controls.Add(this.testConnection);
			this.Controls.Add(this.tableLayoutPanel1);
			this.DoubleBuffered = true;
			this.Name = "AvigilonSettingsControl";
			this.Size = new System.Drawing.Size(340, 354);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.alarmGroup.Panel)).EndInit();
			this.alarmGroup.Panel.ResumeLayout(false);
			this.alarmGroup.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.alarmGroup)).EndInit();
			this.alarmGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox nvrServer;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox username;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox password;
		private ComponentFactory.Krypton.Toolkit.KryptonButton testConnection;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox alarmsList;
		private ComponentFactory.Krypton.Toolkit.KryptonButton triggerAlarm;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown port;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox alarmGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox alarmNote;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
	}
}
