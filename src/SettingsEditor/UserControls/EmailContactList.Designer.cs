using ComponentFactory.Krypton.Toolkit;
using System.ComponentModel;
using System.Windows.Forms;

namespace SettingsEditor.UserControls
{
    partial class EmailContactList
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
            this.kryptonCheckedListBox1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
            this.SuspendLayout();
            // 
            // kryptonCheckedListBox1
            // 
            this.kryptonCheckedListBox1.Dock = DockStyle.Fill;
            this.kryptonCheckedListBox1.Location = new System.Drawing.Point(0, 0);
            this.kryptonCheckedListBox1.Name = "kryptonCheckedListBox1";
            this.kryptonCheckedListBox1.Size = new System.Drawing.Size(220, 173);
            this.kryptonCheckedListBox1.TabIndex = 0;
            // 
            // EmailContactList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonCheckedListBox1);
            this.Name = "EmailContactList";
            this.Size = new System.Drawing.Size(220, 173);
            this.ResumeLayout(false);

        }

        #endregion

        private KryptonCheckedListBox kryptonCheckedListBox1;
    }
}
