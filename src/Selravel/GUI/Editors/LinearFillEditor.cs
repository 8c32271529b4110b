/*
 * Dialog that edits a fill style shown in a rounded preview panel, either as a solid color on the
 * first tab or as a linear gradient on the second. For a gradient, the start and end color panels
 * supply the stops at 0 and 1, and each thumb on the multi-handle slider adds an interior stop
 * with its own color and position. RefreshGradient rebuilds the color and position arrays from
 * these controls and pushes them, with the track-bar angle, into the preview's GradientFillStyle.
 * selectedThumb is shared state: selecting, adding or deleting a thumb changes it, and the active
 * color panel and the position box edit it. The Brush property loads a style into the controls and
 * returns the preview's current style.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Selravel.GUI.Editors{
	/*
	 * The LinearFillEditor is a dialog box that facilitates the editing of FillStyles
	 * It allows the creation and modification of Brushes (Fill Styles).  
	 * The BrushEditor uses the MultiHandleSlider component to assign values to individual ColorThumbs.
	 */
    public partial class LinearFillEditor : Form {

        /// <summary>
        /// The thumb that is highlighted and edited through the active color panel and the position
        /// box; null when no thumb is selected, such as after a delete.
        /// </summary>
        private ColorThumb selectedThumb;
        //mouse location
        private Point rightClick;
        public LinearFillEditor() {
            InitializeComponent();            

            //Associate Event Handlers
            sliderColor.ValueHandler += new MultiHandleSlider.ValueChangedHandler(valueChanged);
            sliderColor.ThumbSelected += new MultiHandleSlider.ThumbSelectedHandler(thumbSelected);
        }

        /// <summary>
        /// Moves the highlight from the previous thumb to the new one and loads its color and
        /// position into the editors. Ignored while the style is solid.
        /// </summary>
        public void thumbSelected(Object sender, ThumbSelectedEvent thumb)
        {
            // Perform thumb selected
            if (gradientPanel.StyleEnabled.BackStyle is GradientFillStyle)
            {
                if (selectedThumb != null) selectedThumb.HighlightBackground = false;
                selectedThumb = (ColorThumb)thumb.SelectedThumb;
                selectedThumb.HighlightBackground = true;                
                panelActiveColor.Color = selectedThumb.Color;
                // The box shows percent, so a thumb value of 0.25 appears as 25. Setting it raises
                // numericUpDown1_ValueChanged, which writes the value divided by 100 back to this
                // same thumb and rebuilds the preview.
                numericUpDown1.Value = selectedThumb.Value * 100;
                sliderColor.Refresh();                
            }
        }

        public void valueChanged(Object sender, ValueChangedEvent e)
        {
            // Value Changed
            if (gradientPanel.StyleEnabled.BackStyle is GradientFillStyle)
            {
                if (selectedThumb != null)
                {
                    numericUpDown1.Value = selectedThumb.Value * 100;
                }
                RefreshGradient();
            }
        }

        /// <summary>
        /// Does nothing until the form is visible, or while the style is solid. Thumbs fill the
        /// interior stops in the order the slider returns them: with thumbs at 0.3 and 0.7, the
        /// positions become [0, 0.3, 0.7, 1] and the colors [start, thumb 1, thumb 2, end].
        /// </summary>
        private void RefreshGradient()
        {
            if (this.Visible) { 
            if (gradientPanel.StyleEnabled.BackStyle is GradientFillStyle)
            {
                MultiHandleThumb[] collection = sliderColor.Thumbs;
                // Add color 1 and 2 (starting and ending gradient colors)                
                Color[] colorArray = new Color[collection.Length + 2];
                colorArray[0] = panelStartColor.Color;
                colorArray[colorArray.Length - 1] = panelEndColor.Color;
                float[] positionArray = new float[collection.Length + 2];
                positionArray[0] = 0f;
                positionArray[positionArray.Length - 1] = 1f;
                // start at 1 and end at thumbs - 1 (because 0 and thumbs are the beginning and endpoints
                for (int z = 1; z < positionArray.Length - 1; z++)
                {
                    ColorThumb curThumb = (ColorThumb)collection[z - 1];
                    positionArray[z] = (float)curThumb.Value;
                    colorArray[z] = curThumb.Color;
                }
                // Clean up
                gradientPanel.StyleEnabled.BackStyle.Brush.Dispose();
                GradientFillStyle gFS = (GradientFillStyle)gradientPanel.StyleEnabled.BackStyle;
                float angle = spnAngle.Value;
                // Set colors for use
                gFS.SetInterpolationColors(colorArray, positionArray);
                gFS.Angle = angle;
                gradientPanel.StyleEnabled.BackStyle = gFS;
                gradientPanel.Refresh();
                
            }
            }
        }

        //get or set the brush (FillStyle)
        public FillStyle Brush {
            get {
                return gradientPanel.StyleEnabled.BackStyle;                
            }
            // Rejects null with an exception. The tab is switched before the style is stored
            // because a tab change replaces the preview style with a fresh default one; assigning
            // afterwards keeps the given style.
            set {
                if (value == null)
                {
                    throw new NotImplementedException("Invalid fill style.");
                }
                tabControl1.SelectedIndex = value is GradientFillStyle ? 1 : 0;
                gradientPanel.StyleEnabled.BackStyle = value;
                if (value is GradientFillStyle)
                {
                    GradientFillStyle gfs = (GradientFillStyle)value;
                    // The angle is truncated to an integer for the track bar, so 122.7 degrees
                    // shows as 122.
                    spnAngle.Value = (int)gfs.Angle;
                    Color[] colors = gfs.Colors;
                    panelStartColor.Color = colors[0];
                    panelEndColor.Color = colors[colors.Length - 1];
                    float[] positions = gfs.Positions;
                    // Only interior stops become thumbs, because the first and last colors go to
                    // the start and end panels. A style with four colors yields two thumbs, from
                    // indices 1 and 2.
                    for (int z = 1; z < colors.Length - 1; z++)
                    {
                        ColorBlendPoint cbp = new ColorBlendPoint(positions[z], colors[z]);
                        ColorThumb nThum = new ColorThumb(cbp);
                        nThum.Value = (decimal)positions[z];
                        nThum.ThumbType = MultiHandleThumb.Type.TWO;                                               
                        sliderColor.AddThumb(nThum);                       
                    }
                    tabControl1.SelectedIndex = 1;
                    RefreshGradient();
                } else if (value != null)
                {
                    // The solid color is read from the style's brush as a SolidBrush to seed the
                    // solid color panel.
                    solidColorSelectionPanel1.Color = ((SolidBrush)gradientPanel.StyleEnabled.BackStyle.Brush).Color;
                    tabControl1.SelectedIndex = 0;
                }
                                
                gradientPanel.Refresh();
            }
        }

        // Angle change
        private void spnAngle_ValueChanged(object sender, EventArgs e)
        {
            // Only a gradient style takes the angle. Writing spnAngle2 raises its handler, which
            // writes the same value back and rebuilds the preview; the track bar raises no second
            // change because its value is already equal.
            if (gradientPanel.StyleEnabled.BackStyle is GradientFillStyle)
            {
                // Update FillStyle
                ((GradientFillStyle)gradientPanel.StyleEnabled.BackStyle).Angle = spnAngle.Value;
                spnAngle2.Value = spnAngle.Value;
            }
        }

        // Add Color
        private void addColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new stop's offset is the right-click X as a fraction of the preview width: a
            // click at x 177 on the 354-pixel panel gives 0.5. The new thumb starts black and
            // becomes the selected one.
            float offset = (float)rightClick.X / gradientPanel.Width;
            ColorBlendPoint cbp = new ColorBlendPoint(offset, Color.Black);
            ColorThumb thumb = new ColorThumb(cbp);
            if (selectedThumb != null) selectedThumb.HighlightBackground = false;
            selectedThumb = thumb;
            thumb.HighlightBackground = true;
            sliderColor.AddThumb(thumb);            
            panelActiveColor.Color = selectedThumb.Color;
            RefreshGradient();
            numericUpDown1.Value = selectedThumb.Value * 100;                        
        }        

       
        //Right click on gradientPanel
        void gradientPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // right click
            if (e.Button == MouseButtons.Right)
            {
                // The click point is kept in panel coordinates for addColorToolStripMenuItem_Click
                // and is converted to screen coordinates only to place the menu.
                rightClick = e.Location;
                Point p = gradientPanel.PointToScreen(rightClick);
                // open menu
                contextMenuStrip1.Show(p);
            }
        }

        // Active color panel chosen
        void SetPanelColor(SolidColorSelectionPanel p)
        {           
            RefreshGradient();          
        }

        // active color change
        private void panelActiveColor_MouseClick(object sender, MouseEventArgs e)
        {
            SetPanelColor(panelActiveColor);
            // Copies the active panel's color onto the selected thumb, if there is one, before the
            // preview is rebuilt.
            if (selectedThumb != null)
                selectedThumb.Color = panelActiveColor.Color;
            RefreshGradient();
        }

        // first gradient color change
        private void panelStartColor_MouseClick(object sender, MouseEventArgs e)
        {
            // The start and end panels feed the first and last gradient stops directly, so a click
            // needs only a rebuild.
            SetPanelColor((SolidColorSelectionPanel)sender);
        }

        // ending gradient color change
        private void panelEndColor_MouseClick(object sender, MouseEventArgs e)
        {
            SetPanelColor((SolidColorSelectionPanel)sender);
        }

        // Delete or backspace thumb
        private void sliderColor_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete or Backspace removes the selected thumb, clears the selection and rebuilds
            // the preview. The start and end stops are panels, not thumbs, so they cannot be
            // removed this way.
            if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && selectedThumb != null)
            {
                selectedThumb.HighlightBackground = false;
                sliderColor.RemoveThumb(selectedThumb);
                selectedThumb = null;
                RefreshGradient();
            }
        }

        // angle numericUpDown change
        private void spnAngle2_ValueChanged(object sender, EventArgs e)
        {
            // Copies the typed angle into the track bar, whose handler updates the style's angle,
            // then rebuilds the preview.
            spnAngle.Value = (int)spnAngle2.Value;
            RefreshGradient();
        }

        // Position of color numericUpDown value changed
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (selectedThumb != null) {
                // The box holds percent, so 25 sets the thumb value to 0.25. With no selected
                // thumb, the edit is ignored.
                selectedThumb.Value = numericUpDown1.Value / 100;
                RefreshGradient();
                sliderColor.Refresh();
            }
        }        

        // OK button
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog; the edited style stays readable through
            // Brush.
            this.DialogResult = DialogResult.OK;
        }

        // Cancel button
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void solidColorSelectionPanel1_MouseClick(object sender, MouseEventArgs e)
        {
            // Writes the chosen solid color into the preview style's Color and repaints.
            gradientPanel.StyleEnabled.BackStyle.Color = solidColorSelectionPanel1.Color;
            gradientPanel.Refresh();
        }

        // Brush change
        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            this.Text = "" + tabControl1.SelectedIndex;
            // Each tab switch disposes the current brush and installs a new default style. On the
            // gradient tab, that style is then rebuilt from the start, end and thumb controls; the
            // solid tab starts from a new FillStyle.
            if (gradientPanel.StyleEnabled.BackStyle.Brush != null) gradientPanel.StyleEnabled.BackStyle.Brush.Dispose();
            if (tabControl1.SelectedIndex == 1)
            {
                gradientPanel.StyleEnabled.BackStyle = new GradientFillStyle();
                RefreshGradient();
            } else if (tabControl1.SelectedIndex == 0)
            {
              gradientPanel.StyleEnabled.BackStyle = new FillStyle();  
            }
            gradientPanel.Refresh();
        }
        
    }
}
