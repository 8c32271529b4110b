namespace GPSDisplay {
    partial class ViewPresetButton {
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
            this.btnViewPreset = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.mapContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.SuspendLayout();
            // 
            // btnViewPreset
            // 
            this.btnViewPreset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnViewPreset.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.btnViewPreset.KryptonContextMenu = this.mapContextMenu;
            this.btnViewPreset.Location = new System.Drawing.Point(0, 0);
            this.btnViewPreset.Name = "btnViewPreset";
            this.btnViewPreset.Size = new System.Drawing.Size(136, 71);
            this.btnViewPreset.StateCommon.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.btnViewPreset.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.btnViewPreset.StateCommon.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.btnViewPreset.TabIndex = 0;
            this.btnViewPreset.Values.Image = global::GPSDisplay.Properties.Resources.home;
            this.btnViewPreset.Values.Text = "[NONE]";
            this.btnViewPreset.Click += new System.EventHandler(this.btnViewPreset_Click);
            // 
            // ViewPresetButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnViewPreset);
            this.Name = "ViewPresetButton";
            this.Size = new System.Drawing.Size(136, 71);
            this.Click += new System.EventHandler(this.ViewPresetButton_Click);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonContextMenu mapContextMenu;
        private ComponentFactory.Krypton.Toolkit.KryptonDropButton btnViewPreset;
    }
}
