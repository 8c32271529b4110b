using System;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace DatabaseViewer
{
    public class AboutDabaseViewerForm : KryptonForm
    {
        private System.ComponentModel.IContainer components = null;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel3;
        private KryptonLabel kryptonLabel4;
        private KryptonLinkLabel kryptonLinkLabel1;
        private KryptonPanel kryptonPanel1;

        public AboutDabaseViewerForm()
        {
            InitializeComponent();

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            kryptonLabel1.Values.Text = "RadioPro Database Viewer " + version.ToString();
        }

        private void kryptonLinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Process.Start hands the address to the shell, which opens the default browser;
                // any failure is caught and ignored, so the dialog stays open.
                Process.Start("http://www.fabrikam.example");
            }
            catch { }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDabaseViewerForm));
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLinkLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(44, 15);
            this.kryptonLabel1.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(205, 24);
            this.kryptonLabel1.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel1.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel1.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel1.TabIndex = 0;
            this.kryptonLabel1.Values.Text = "RadioPro Archive History 2.5";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(44, 48);
            this.kryptonLabel3.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(277, 24);
            this.kryptonLabel3.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel3.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel3.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel3.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel3.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel3.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel3.TabIndex = 0;
            this.kryptonLabel3.Values.Text = "Copyright 2016-2025 Fabrikam, Inc.";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(44, 80);
            this.kryptonLabel4.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(145, 24);
            this.kryptonLabel4.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel4.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel4.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel4.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel4.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLabel4.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel4.TabIndex = 0;
            this.kryptonLabel4.Values.Text = "All Rights Reserved.";
            // 
            // kryptonLinkLabel1
            // 
            this.kryptonLinkLabel1.Location = new System.Drawing.Point(44, 112);
            this.kryptonLinkLabel1.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonLinkLabel1.Name = "kryptonLinkLabel1";
            this.kryptonLinkLabel1.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLinkLabel1.OverrideFocus.Image.Transparency = -1F;
            this.kryptonLinkLabel1.OverrideNotVisited.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLinkLabel1.OverrideNotVisited.Image.Transparency = -1F;
            this.kryptonLinkLabel1.OverridePressed.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLinkLabel1.OverridePressed.Image.Transparency = -1F;
            this.kryptonLinkLabel1.OverrideVisited.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLinkLabel1.OverrideVisited.Image.Transparency = -1F;
            this.kryptonLinkLabel1.Size = new System.Drawing.Size(196, 24);
            this.kryptonLinkLabel1.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLinkLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLinkLabel1.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLinkLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLinkLabel1.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.kryptonLinkLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLinkLabel1.TabIndex = 1;
            this.kryptonLinkLabel1.Values.Text = "Visit us at Fabrikam.example";
            this.kryptonLinkLabel1.LinkClicked += new System.EventHandler(this.kryptonLinkLabel1_LinkClicked);
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel1.Controls.Add(this.kryptonLinkLabel1);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel3);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel4);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(385, 152);
            this.kryptonPanel1.TabIndex = 2;
            // 
            // AboutDabaseViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(385, 152);
            this.Controls.Add(this.kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDabaseViewerForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Archive History";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
