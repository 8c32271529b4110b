namespace SettingsEditor
{
    namespace UserControls
    {
        partial class HotkeySettingsControl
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
                this.ctrlCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
                this.shiftCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
                this.altCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
                this.textBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
                this.button1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
                this.button2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
                this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
                this.actionSelectionComboBox = new ActionSelectionComboBox();
                ((System.ComponentModel.ISupportInitialize)(this.actionSelectionComboBox)).BeginInit();
                this.SuspendLayout();
                // 
                // ctrlCheckBox
                // 
                this.ctrlCheckBox.Checked = true;
                this.ctrlCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                this.ctrlCheckBox.Location = new System.Drawing.Point(201, 31);
                this.ctrlCheckBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
                this.ctrlCheckBox.Name = "ctrlCheckBox";
                this.ctrlCheckBox.OverrideFocus.Image.Transparency = -1F;
                this.ctrlCheckBox.Size = new System.Drawing.Size(75, 24);
                this.ctrlCheckBox.StateCommon.Image.Transparency = -1F;
                this.ctrlCheckBox.StateDisabled.Image.Transparency = -1F;
                this.ctrlCheckBox.StateNormal.Image.Transparency = -1F;
                this.ctrlCheckBox.TabIndex = 3;
                this.ctrlCheckBox.Values.Text = "Control";
                this.ctrlCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
                // 
                // shiftCheckBox
                // 
                this.shiftCheckBox.Checked = true;
                this.shiftCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                this.shiftCheckBox.Location = new System.Drawing.Point(320, 31);
                this.shiftCheckBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
                this.shiftCheckBox.Name = "shiftCheckBox";
                this.shiftCheckBox.OverrideFocus.Image.Transparency = -1F;
                this.shiftCheckBox.Size = new System.Drawing.Size(55, 24);
                this.shiftCheckBox.StateCommon.Image.Transparency = -1F;
                this.shiftCheckBox.StateDisabled.Image.Transparency = -1F;
                this.shiftCheckBox.StateNormal.Image.Transparency = -1F;
                this.shiftCheckBox.TabIndex = 2;
                this.shiftCheckBox.Values.Text = "Shift";
                this.shiftCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
                // 
                // altCheckBox
                // 
                this.altCheckBox.Location = new System.Drawing.Point(416, 31);
                this.altCheckBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
                this.altCheckBox.Name = "altCheckBox";
                this.altCheckBox.OverrideFocus.Image.Transparency = -1F;
                this.altCheckBox.Size = new System.Drawing.Size(43, 24);
                this.altCheckBox.StateCommon.Image.Transparency = -1F;
                this.altCheckBox.StateDisabled.Image.Transparency = -1F;
                this.altCheckBox.StateNormal.Image.Transparency = -1F;
                this.altCheckBox.TabIndex = 1;
                this.altCheckBox.Values.Text = "Alt";
                this.altCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
                // 
                // textBox1
                // 
                this.textBox1.BackColor = System.Drawing.Color.White;
                this.textBox1.CueBannerText = "";
                this.textBox1.Location = new System.Drawing.Point(39, 27);
                this.textBox1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
                this.textBox1.MaxLength = 1;
                this.textBox1.Name = "textBox1";
                this.textBox1.ReadOnly = true;
                this.textBox1.Size = new System.Drawing.Size(133, 27);
                this.textBox1.TabIndex = 0;
                this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
                // 
                // button1
                // 
                this.button1.Location = new System.Drawing.Point(371, 85);
                this.button1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
                this.button1.Name = "button1";
                this.button1.OverrideDefault.Content.Image.Transparency = -1F;
                this.button1.OverrideFocus.Content.Image.Transparency = -1F;
                this.button1.Size = new System.Drawing.Size(127, 39);
                this.button1.StateCommon.Content.Image.Transparency = -1F;
                this.button1.StateDisabled.Content.Image.Transparency = -1F;
                this.button1.StateNormal.Content.Image.Transparency = -1F;
                this.button1.StatePressed.Content.Image.Transparency = -1F;
                this.button1.StateTracking.Content.Image.Transparency = -1F;
                this.button1.TabIndex = 5;
                this.button1.Values.Text = "Set";
                this.button1.Click += new System.EventHandler(this.button1_Click);
                // 
                // button2
                // 
                this.button2.Location = new System.Drawing.Point(39, 85);
                this.button2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
                this.button2.Name = "button2";
                this.button2.OverrideDefault.Content.Image.Transparency = -1F;
                this.button2.OverrideFocus.Content.Image.Transparency = -1F;
                this.button2.Size = new System.Drawing.Size(127, 39);
                this.button2.StateCommon.Content.Image.Transparency = -1F;
                this.button2.StateDisabled.Content.Image.Transparency = -1F;
                this.button2.StateNormal.Content.Image.Transparency = -1F;
                this.button2.StatePressed.Content.Image.Transparency = -1F;
                this.button2.StateTracking.Content.Image.Transparency = -1F;
                this.button2.TabIndex = 4;
                this.button2.Values.Text = "Clear";
                this.button2.Click += new System.EventHandler(this.button2_Click);
                // 
                // kryptonLabel1
                // 
                this.kryptonLabel1.Location = new System.Drawing.Point(39, 175);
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
                this.actionSelectionComboBox.Location = new System.Drawing.Point(165, 175);
                this.actionSelectionComboBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.actionSelectionComboBox.Name = "actionSelectionComboBox";
                this.actionSelectionComboBox.SelectedAction = ((uint)(0u));
                this.actionSelectionComboBox.Size = new System.Drawing.Size(333, 25);
                this.actionSelectionComboBox.StateCommon.Item.Content.Image.Transparency = -1F;
                this.actionSelectionComboBox.StateDisabled.Item.Content.Image.Transparency = -1F;
                this.actionSelectionComboBox.StateNormal.Item.Content.Image.Transparency = -1F;
                this.actionSelectionComboBox.StateTracking.Item.Content.Image.Transparency = -1F;
                this.actionSelectionComboBox.TabIndex = 2;
                // 
                // HotkeySettingsControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.button2);
                this.Controls.Add(this.button1);
                this.Controls.Add(this.textBox1);
                this.Controls.Add(this.altCheckBox);
                this.Controls.Add(this.shiftCheckBox);
                this.Controls.Add(this.ctrlCheckBox);
                this.Controls.Add(this.actionSelectionComboBox);
                this.Controls.Add(this.kryptonLabel1);
                this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.Name = "HotkeySettingsControl";
                this.Size = new System.Drawing.Size(545, 249);
                this.Load += new System.EventHandler(this.HotkeySettingsControl_Load);
                ((System.ComponentModel.ISupportInitialize)(this.actionSelectionComboBox)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            #endregion

            private ComponentFactory.Krypton.Toolkit.KryptonCheckBox ctrlCheckBox;
            private ComponentFactory.Krypton.Toolkit.KryptonCheckBox shiftCheckBox;
            private ComponentFactory.Krypton.Toolkit.KryptonCheckBox altCheckBox;
            private ComponentFactory.Krypton.Toolkit.KryptonTextBox textBox1;
            private ComponentFactory.Krypton.Toolkit.KryptonButton button1;
            private ComponentFactory.Krypton.Toolkit.KryptonButton button2;
            private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
            private ActionSelectionComboBox actionSelectionComboBox;
        }
    }
}
