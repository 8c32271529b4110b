/*
 * A plain form that hosts a single CustomScroller set up to show the numbers 1 to 4 centered, 100
 * pixels apart, without animation.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DatabaseViewer
{
    public class CustomScrollerForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CustomScrollTest.CustomScroller customScroller1;

        public CustomScrollerForm()
        {
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SelectedNum = 0 lies outside 1 to 4, so no number is drawn as selected, and its
        /// NumberClicked has no subscriber at this point.
        /// </summary>
        private void InitializeComponent()
        {
            this.customScroller1 = new CustomScrollTest.CustomScroller();
            this.SuspendLayout();
            // 
            // customScroller1
            // 
            this.customScroller1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.customScroller1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.customScroller1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customScroller1.Location = new System.Drawing.Point(8, 44);
            this.customScroller1.MaxNumber = 4;
            this.customScroller1.MinNumber = 1;
            this.customScroller1.Name = "customScroller1";
            this.customScroller1.NumberSpacing = 100;
            this.customScroller1.SelectedNum = 0;
            this.customScroller1.Size = new System.Drawing.Size(467, 47);
            this.customScroller1.TabIndex = 0;
            this.customScroller1.UseAnimation = false;
            // 
            // CustomScrollerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 262);
            this.Controls.Add(this.customScroller1);
            this.Name = "CustomScrollerForm";
            this.Text = "CustomScrollerForm";
            this.ResumeLayout(false);
        }
    }
}
