namespace SettingsEditor
{
    partial class ViewPresetButton
    {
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
            this.btnViewPreset.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.btnViewPreset.StateCommon.Border.Rounding = 3;
            this.btnViewPreset.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.btnViewPreset.TabIndex = 0;
            this.btnViewPreset.Values.Image = global::SettingsEditor.Properties.Resources.home;
            this.btnViewPreset.Values.Text = "[NONE]";
            this.btnViewPreset.Click += new System.EventHandler(this.btnViewPreset_Click);
            // 
            // ViewPresetButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnViewPreset);
            this.Name = "ViewPresetButton";
            this.Size = new System.Drawing.Size(136, 71);
            this.Click += new System.EventHandler(this.ViewPresetButton_Click);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonDropButton btnViewPreset;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenu mapContextMenu;
    }
}
