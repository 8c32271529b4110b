namespace SettingsEditor.UserControls
{
	partial class UserLoginSettingsControl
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
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.userCurrentWindowsAccount = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.SuspendLayout();
			// 
			// userCurrentWindowsAccount
			// 
			this.userCurrentWindowsAccount.Location = new System.Drawing.Point(24, 31);
			this.userCurrentWindowsAccount.Name = "userCurrentWindowsAccount";
			this.userCurrentWindowsAccount.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.userCurrentWindowsAccount.OverrideFocus.Image.Transparency = -1F;
			this.userCurrentWindowsAccount.Size = new System.Drawing.Size(389, 20);
			this.userCurrentWindowsAccount.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.userCurrentWindowsAccount.StateCommon.Image.Transparency = -1F;
			this.userCurrentWindowsAccount.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.userCurrentWindowsAccount.StateDisabled.Image.Transparency = -1F;
			this.userCurrentWindowsAccount.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
			this.userCurrentWindowsAccount.StateNormal.Image.Transparency = -1F;
			this.userCurrentWindowsAccount.TabIndex = 0;
			this.userCurrentWindowsAccount.Values.Text = "Use the currently logged in Windows Account as the Dispatch user.";
			// 
			// UserLoginSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.userCurrentWindowsAccount);
			this.Name = "UserLoginSettingsControl";
			this.Size = new System.Drawing.Size(450, 79);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public ComponentFactory.Krypton.Toolkit.KryptonCheckBox userCurrentWindowsAccount;

	}
}
