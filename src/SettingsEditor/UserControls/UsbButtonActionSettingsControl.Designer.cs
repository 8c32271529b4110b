namespace SettingsEditor.UserControls
{
	partial class UsbButtonActionSettingsControl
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
			this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.actionSelectionComboBox = new SettingsEditor.UserControls.ActionSelectionComboBox();
			((System.ComponentModel.ISupportInitialize)(this.actionSelectionComboBox)).BeginInit();
			this.SuspendLayout();
			// 
			// kryptonLabel1
			// 
			this.kryptonLabel1.Location = new System.Drawing.Point(16, 20);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new System.Drawing.Size(46, 20);
			this.kryptonLabel1.TabIndex = 1;
			this.kryptonLabel1.Values.Text = "Action";
			// 
			// actionSelectionComboBox
			// 
			this.actionSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.actionSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.actionSelectionComboBox.DropDownWidth = 322;
			this.actionSelectionComboBox.Location = new System.Drawing.Point(68, 20);
			this.actionSelectionComboBox.Name = "actionSelectionComboBox";
			this.actionSelectionComboBox.SelectedAction = ((uint)(0u));
			this.actionSelectionComboBox.Size = new System.Drawing.Size(166, 21);
			this.actionSelectionComboBox.TabIndex = 2;
			// 
			// UsbButtonActionSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.actionSelectionComboBox);
			this.Controls.Add(this.kryptonLabel1);
			this.DoubleBuffered = true;
			this.Name = "UsbButtonActionSettingsControl";
			this.Size = new System.Drawing.Size(251, 67);
			((System.ComponentModel.ISupportInitialize)(this.actionSelectionComboBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
		private ActionSelectionComboBox actionSelectionComboBox;

	}
}
