namespace Selravel.GUI.Editors
{
    partial class LinearFillEditor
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinearFillEditor));
            MultiHandleSlider.TrackBarProperties trackBarProperties1 = new MultiHandleSlider.TrackBarProperties();
            RoundPanel.RoundedRectangleStyle roundedRectangleStyle1 = new RoundPanel.RoundedRectangleStyle();
            GradientFillStyle gradientFillStyle1 = new GradientFillStyle();
            FillStyle fillStyle1 = new FillStyle();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSolidBrush = new System.Windows.Forms.TabPage();
            this.solidColorSelectionPanel1 = new SolidColorSelectionPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tabGradientBrush = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.spnAngle = new System.Windows.Forms.TrackBar();
            this.spnAngle2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.panelActiveColor = new SolidColorSelectionPanel();
            this.panelEndColor = new SolidColorSelectionPanel();
            this.sliderColor = new MultiHandleSlider();
            this.panelStartColor = new SolidColorSelectionPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gradientPanel = new RoundPanel();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabSolidBrush.SuspendLayout();
            this.tabGradientBrush.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAngle2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addColorToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(129, 26);
            // 
            // addColorToolStripMenuItem
            // 
            this.addColorToolStripMenuItem.Name = "addColorToolStripMenuItem";
            this.addColorToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.addColorToolStripMenuItem.Text = "Add Color";
            this.addColorToolStripMenuItem.Click += new System.EventHandler(this.addColorToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSolidBrush);
            this.tabControl1.Controls.Add(this.tabGradientBrush);
            this.tabControl1.Location = new System.Drawing.Point(3, 7);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(381, 237);
            this.tabControl1.TabIndex = 14;
            this.tabControl1.TabIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
            // 
            // tabSolidBrush
            // 
            this.tabSolidBrush.BackColor = System.Drawing.SystemColors.Control;
            this.tabSolidBrush.Controls.Add(this.solidColorSelectionPanel1);
            this.tabSolidBrush.Controls.Add(this.label4);
            this.tabSolidBrush.Location = new System.Drawing.Point(4, 22);
            this.tabSolidBrush.Name = "tabSolidBrush";
            this.tabSolidBrush.Padding = new System.Windows.Forms.Padding(3);
            this.tabSolidBrush.Size = new System.Drawing.Size(373, 211);
            this.tabSolidBrush.TabIndex = 0;
            this.tabSolidBrush.Text = "Solid Brush";
            // 
            // solidColorSelectionPanel1
            // 
            this.solidColorSelectionPanel1.BackColor = System.Drawing.Color.FromArgb(126, 0, 240, 255);
            this.solidColorSelectionPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("solidColorSelectionPanel1.BackgroundImage")));
            this.solidColorSelectionPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidColorSelectionPanel1.Color = System.Drawing.Color.FromArgb(126, 0, 240, 255);
            this.solidColorSelectionPanel1.Location = new System.Drawing.Point(10, 26);
            this.solidColorSelectionPanel1.Name = "solidColorSelectionPanel1";
            this.solidColorSelectionPanel1.Size = new System.Drawing.Size(92, 57);
            this.solidColorSelectionPanel1.TabIndex = 1;
            this.solidColorSelectionPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.solidColorSelectionPanel1_MouseClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "Brush Color:";
            // 
            // tabGradientBrush
            // 
            this.tabGradientBrush.BackColor = System.Drawing.SystemColors.Control;
            this.tabGradientBrush.Controls.Add(this.label5);
            this.tabGradientBrush.Controls.Add(this.label3);
            this.tabGradientBrush.Controls.Add(this.label1);
            this.tabGradientBrush.Controls.Add(this.label2);
            this.tabGradientBrush.Controls.Add(this.spnAngle);
            this.tabGradientBrush.Controls.Add(this.spnAngle2);
            this.tabGradientBrush.Controls.Add(this.numericUpDown1);
            this.tabGradientBrush.Controls.Add(this.panelActiveColor);
            this.tabGradientBrush.Controls.Add(this.panelEndColor);
            this.tabGradientBrush.Controls.Add(this.sliderColor);
            this.tabGradientBrush.Controls.Add(this.panelStartColor);
            this.tabGradientBrush.Location = new System.Drawing.Point(4, 22);
            this.tabGradientBrush.Name = "tabGradientBrush";
            this.tabGradientBrush.Padding = new System.Windows.Forms.Padding(3);
            this.tabGradientBrush.Size = new System.Drawing.Size(373, 211);
            this.tabGradientBrush.TabIndex = 1;
            this.tabGradientBrush.Text = "Gradient Brush";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Gradient Colors:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(180, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Color Position:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(67, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Angle:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(107, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Active Color:";
            // 
            // spnAngle
            // 
            this.spnAngle.Location = new System.Drawing.Point(5, 160);
            this.spnAngle.Maximum = 360;
            this.spnAngle.Name = "spnAngle";
            this.spnAngle.Size = new System.Drawing.Size(355, 45);
            this.spnAngle.TabIndex = 5;
            this.spnAngle.TickFrequency = 10;
            this.spnAngle.ValueChanged += new System.EventHandler(this.spnAngle_ValueChanged);
            // 
            // spnAngle2
            // 
            this.spnAngle2.Location = new System.Drawing.Point(110, 134);
            this.spnAngle2.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spnAngle2.Name = "spnAngle2";
            this.spnAngle2.Size = new System.Drawing.Size(47, 20);
            this.spnAngle2.TabIndex = 6;
            this.spnAngle2.ValueChanged += new System.EventHandler(this.spnAngle2_ValueChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 1;
            this.numericUpDown1.Location = new System.Drawing.Point(181, 84);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(63, 20);
            this.numericUpDown1.TabIndex = 7;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // panelActiveColor
            // 
            this.panelActiveColor.BackColor = System.Drawing.Color.FromArgb(144, 144, 144);
            this.panelActiveColor.BackgroundImage = global::Selravel.Properties.Resources.checker_tile;
            this.panelActiveColor.Color = System.Drawing.Color.FromArgb(144, 144, 144);
            this.panelActiveColor.Location = new System.Drawing.Point(110, 84);
            this.panelActiveColor.Name = "panelActiveColor";
            this.panelActiveColor.Size = new System.Drawing.Size(64, 44);
            this.panelActiveColor.TabIndex = 9;
            this.panelActiveColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelActiveColor_MouseClick);
            // 
            // panelEndColor
            // 
            this.panelEndColor.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.panelEndColor.BackgroundImage = global::Selravel.Properties.Resources.checker_tile;
            this.panelEndColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEndColor.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.panelEndColor.Location = new System.Drawing.Point(307, 72);
            this.panelEndColor.Name = "panelEndColor";
            this.panelEndColor.Size = new System.Drawing.Size(53, 44);
            this.panelEndColor.TabIndex = 9;
            this.panelEndColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelEndColor_MouseClick);
            // 
            // sliderColor
            // 
            this.sliderColor.Location = new System.Drawing.Point(5, 29);
            this.sliderColor.Max = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderColor.Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderColor.Name = "sliderColor";
            this.sliderColor.NumberOfTicks = 10;
            this.sliderColor.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sliderColor.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.sliderColor.ShowTicks = true;
            this.sliderColor.ShowTrackBar = true;
            this.sliderColor.Size = new System.Drawing.Size(355, 39);
            this.sliderColor.TabIndex = 1;
            this.sliderColor.ThumbOffset = 0;
            this.sliderColor.Thumbs = new MultiHandleThumb[0];
            this.sliderColor.TickStyle = System.Windows.Forms.VisualStyles.EdgeStyle.Bump;
            trackBarProperties1.CollisionBehavior = MultiHandleSlider.TrackBarProperties.CollisionStyle.BLOCK;
            trackBarProperties1.NumberStyle = MultiHandleSlider.TrackBarProperties.NumericStyle.WHOLE;
            this.sliderColor.TrackProperties = trackBarProperties1;
            this.sliderColor.ValueHandler += new MultiHandleSlider.ValueChangedHandler(this.valueChanged);
            this.sliderColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sliderColor_KeyDown);
            // 
            // panelStartColor
            // 
            this.panelStartColor.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.panelStartColor.BackgroundImage = global::Selravel.Properties.Resources.checker_tile;
            this.panelStartColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStartColor.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.panelStartColor.Location = new System.Drawing.Point(5, 72);
            this.panelStartColor.Name = "panelStartColor";
            this.panelStartColor.Size = new System.Drawing.Size(53, 44);
            this.panelStartColor.TabIndex = 9;
            this.panelStartColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelStartColor_MouseClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(308, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(227, 368);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gradientPanel
            // 
            this.gradientPanel.BackColor = System.Drawing.Color.Transparent;
            this.gradientPanel.BackgroundImage = global::Selravel.Properties.Resources.checker_tile;
            this.gradientPanel.Location = new System.Drawing.Point(15, 250);
            this.gradientPanel.Name = "gradientPanel";
            this.gradientPanel.Size = new System.Drawing.Size(354, 112);
            this.gradientPanel.StyleDisabled = null;
            gradientFillStyle1.Angle = 0F;
            gradientFillStyle1.Color = System.Drawing.Color.Empty;
            gradientFillStyle1.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(0, 0, 0),
            System.Drawing.Color.FromArgb(0, 0, 0)};
            gradientFillStyle1.Positions = new float[] {
            0F,
            1F};
            gradientFillStyle1.Rectangle = new System.Drawing.Rectangle(0, 0, 354, 112);
            roundedRectangleStyle1.BackStyle = gradientFillStyle1;
            fillStyle1.Color = System.Drawing.Color.Empty;
            roundedRectangleStyle1.BorderStyle = fillStyle1;
            roundedRectangleStyle1.BorderWidth = 0F;
            roundedRectangleStyle1.Corners = Selravel.Util.RoundedRectangle.RectangleCorners.All;
            roundedRectangleStyle1.Radius = 10F;
            this.gradientPanel.StyleEnabled = roundedRectangleStyle1;
            this.gradientPanel.TabIndex = 11;
            this.gradientPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gradientPanel_MouseClick);
            // 
            // LinearFillEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 399);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gradientPanel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LinearFillEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Brush Editor";
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabSolidBrush.ResumeLayout(false);
            this.tabSolidBrush.PerformLayout();
            this.tabGradientBrush.ResumeLayout(false);
            this.tabGradientBrush.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAngle2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addColorToolStripMenuItem;
        private RoundPanel gradientPanel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSolidBrush;
        private SolidColorSelectionPanel solidColorSelectionPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabGradientBrush;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar spnAngle;
        private System.Windows.Forms.NumericUpDown spnAngle2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private SolidColorSelectionPanel panelActiveColor;
        private SolidColorSelectionPanel panelEndColor;
        private MultiHandleSlider sliderColor;
        private SolidColorSelectionPanel panelStartColor;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
