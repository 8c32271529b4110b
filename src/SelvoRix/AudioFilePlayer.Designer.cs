namespace SelvoRix
{
    partial class AudioFilePlayer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioFilePlayer));
            this.panel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.playButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.volumeButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.timeLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.progressTrackBar = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.saveLink = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tableLayoutPanel1);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(478, 44);
            this.panel.TabIndex = 10;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.playButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.volumeButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.timeLbl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressTrackBar, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.saveLink, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(478, 44);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // playButton
            // 
            this.playButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.playButton.Location = new System.Drawing.Point(3, 3);
            this.playButton.Name = "playButton";
            this.playButton.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.playButton.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.playButton.OverrideDefault.Border.Color1 = System.Drawing.Color.Transparent;
            this.playButton.OverrideDefault.Border.Color2 = System.Drawing.Color.Transparent;
            this.playButton.OverrideDefault.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.playButton.OverrideDefault.Content.Image.Transparency = -1F;
            this.playButton.OverrideFocus.Back.Color1 = System.Drawing.Color.Transparent;
            this.playButton.OverrideFocus.Back.Color2 = System.Drawing.Color.Transparent;
            this.playButton.OverrideFocus.Content.Image.Transparency = -1F;
            this.playButton.Size = new System.Drawing.Size(42, 38);
            this.playButton.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.playButton.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.playButton.StateCommon.Border.Color1 = System.Drawing.Color.Transparent;
            this.playButton.StateCommon.Border.Color2 = System.Drawing.Color.Transparent;
            this.playButton.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.playButton.StateCommon.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.playButton.StateCommon.Content.Image.Transparency = -1F;
            this.playButton.StateDisabled.Content.Image.Transparency = -1F;
            this.playButton.StateNormal.Content.Image.Transparency = -1F;
            this.playButton.StatePressed.Back.Color1 = System.Drawing.Color.Transparent;
            this.playButton.StatePressed.Back.Color2 = System.Drawing.Color.Transparent;
            this.playButton.StatePressed.Border.Color1 = System.Drawing.Color.Transparent;
            this.playButton.StatePressed.Border.Color2 = System.Drawing.Color.Transparent;
            this.playButton.StatePressed.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.playButton.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Dark;
            this.playButton.StatePressed.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.playButton.StatePressed.Content.Image.ImageV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.playButton.StatePressed.Content.Image.Transparency = 1F;
            this.playButton.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.playButton.StateTracking.Back.Color2 = System.Drawing.Color.Transparent;
            this.playButton.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Light;
            this.playButton.StateTracking.Content.Image.Transparency = 1F;
            this.playButton.TabIndex = 1;
            this.playButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("playButton.Values.Image")));
            this.playButton.Values.Text = "";
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // volumeButton
            // 
            this.volumeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.volumeButton.Location = new System.Drawing.Point(403, 8);
            this.volumeButton.Name = "volumeButton";
            this.volumeButton.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.volumeButton.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.volumeButton.OverrideDefault.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.volumeButton.OverrideDefault.Content.Image.Transparency = -1F;
            this.volumeButton.OverrideFocus.Back.Color1 = System.Drawing.Color.Transparent;
            this.volumeButton.OverrideFocus.Back.Color2 = System.Drawing.Color.Transparent;
            this.volumeButton.OverrideFocus.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.volumeButton.OverrideFocus.Content.Image.Transparency = -1F;
            this.volumeButton.Size = new System.Drawing.Size(30, 28);
            this.volumeButton.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.volumeButton.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.volumeButton.StateCommon.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.volumeButton.StateCommon.Content.Image.Transparency = -1F;
            this.volumeButton.StateDisabled.Content.Image.Transparency = -1F;
            this.volumeButton.StateNormal.Content.Image.Transparency = -1F;
            this.volumeButton.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Dark;
            this.volumeButton.StatePressed.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.volumeButton.StatePressed.Content.Image.ImageV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.volumeButton.StatePressed.Content.Image.Transparency = 1F;
            this.volumeButton.StateTracking.Content.Image.Transparency = -1F;
            this.volumeButton.TabIndex = 1;
            this.volumeButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("volumeButton.Values.Image")));
            this.volumeButton.Values.Text = "";
            this.volumeButton.Click += new System.EventHandler(this.volumeButton_Click);
            // 
            // timeLbl
            // 
            this.timeLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timeLbl.Location = new System.Drawing.Point(357, 12);
            this.timeLbl.Name = "timeLbl";
            this.timeLbl.Size = new System.Drawing.Size(40, 20);
            this.timeLbl.StateCommon.Image.Transparency = -1F;
            this.timeLbl.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.timeLbl.StateDisabled.Image.Transparency = -1F;
            this.timeLbl.StateNormal.Image.Transparency = -1F;
            this.timeLbl.TabIndex = 3;
            this.timeLbl.Values.Text = "00:00";
            // 
            // progressTrackBar
            // 
            this.progressTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressTrackBar.DrawBackground = true;
            this.progressTrackBar.Location = new System.Drawing.Point(51, 11);
            this.progressTrackBar.Maximum = 100;
            this.progressTrackBar.Name = "progressTrackBar";
            this.progressTrackBar.Size = new System.Drawing.Size(300, 21);
            this.progressTrackBar.TabIndex = 9;
            this.progressTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.progressTrackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
            this.progressTrackBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseMove);
            this.progressTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
            // 
            // progressTimer
            // 
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // saveLink
            // 
            this.saveLink.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.saveLink.Location = new System.Drawing.Point(439, 12);
            this.saveLink.Name = "saveLink";
            this.saveLink.Size = new System.Drawing.Size(36, 20);
            this.saveLink.TabIndex = 10;
            this.saveLink.Values.Text = "Save";
            this.saveLink.Click += new System.EventHandler(this.saveLink_Click);
            // 
            // AudioFilePlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "AudioFilePlayer";
            this.Size = new System.Drawing.Size(478, 44);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panel;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar progressTrackBar;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel timeLbl;
        private ComponentFactory.Krypton.Toolkit.KryptonButton playButton;
        private System.Windows.Forms.Timer progressTimer;
        private ComponentFactory.Krypton.Toolkit.KryptonButton volumeButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel saveLink;
    }
}
