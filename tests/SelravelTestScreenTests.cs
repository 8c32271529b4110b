/*
 * Opens Selravel's round panel test form and linear gradient brush editor, lets them lay out, and
 * checks them through the pixels they paint and the brush they report. Private controls are
 * fetched by field name with FormRunner.Field. Mouse and key input is delivered by calling the
 * slider's protected handlers directly, so no real input is needed. Draw renders a control into a
 * bitmap whose pixels the assertions read.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selravel.GUI;
using Selravel.GUI.Editors;
using Selravel.GUI.Testforms;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Selravel's test screens and brush editor, which nothing in the programs opens.
    /// </summary>
    [Collection("Forms")]
    public class SelravelTestScreenTests
    {
        /// <summary>
        /// Renders the control as it would paint on screen into a new bitmap of the control's own
        /// size; the caller owns the bitmap, and both tests dispose it with using.
        /// </summary>
        private static Bitmap Draw(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        [Fact]
        public void RoundPanelFormPaintsItsPanelsInTheirStyles()
        {
            using (RoundPanelForm form = new RoundPanelForm())
            {
                form.Show();
                // The condition never holds, so this call only lets queued messages run until its
                // limit, giving the form time to lay out and paint.
                FormRunner.PumpUntil(() => false, 1);
                RoundPanel solid = FormRunner.Field<RoundPanel>(form, "roundPanel1");
                using (Bitmap shown = Draw(solid))
                {
                    // The middle pixel must be exactly the panel's fill colour. The pixel four
                    // columns in from the left edge only has to be strongly red, which tolerates
                    // blending along the border.
                    Assert.Equal(Color.FromArgb(96, 0, 255).ToArgb(), shown.GetPixel(solid.Width / 2, solid.Height / 2).ToArgb());
                    Color border = shown.GetPixel(4, solid.Height / 2);
                    Assert.True(border.R > 200 && border.G < 50 && border.B < 50, border.ToString());
                }
            }
        }

        [Fact]
        public void BrushEditorMovesAndDeletesAGradientStopWithTheSlider()
        {
            GradientFillStyle gradient = new GradientFillStyle
            {
                Colors = new[] { Color.Red, Color.Lime, Color.Blue, Color.Yellow },
                Positions = new[] { 0f, 0.3f, 0.6f, 1f },
                Angle = 0
            };
            using (LinearFillEditor editor = new LinearFillEditor())
            {
                editor.Brush = gradient;
                editor.Show();
                Assert.True(FormRunner.PumpUntil(() => editor.Visible));
                MultiHandleSlider slider = FormRunner.Field<MultiHandleSlider>(editor, "sliderColor");
                // Only the inner stops get thumbs: of the positions 0, 0.3, 0.6 and 1, the ends
                // stay fixed and the slider shows 0.3 and 0.6.
                Assert.Equal(new[] { 0.3m, 0.6m }, slider.Thumbs.Select(t => decimal.Round(t.Value, 2)));

                // Drag the stop at 30% to 45% of the track, then delete the selected one (it).
                int y = slider.Padding.Top + (slider.Height - slider.Padding.Vertical) / 2;
                // A thumb's x is the left padding plus its fraction of this track width. With a
                // 200-pixel slider and 10 pixels of padding on each side, the track is 180, the
                // 0.3 stop sits at 10 + 54 = 64, and the 0.45 target at 10 + 81 = 91.
                int track = slider.Width - slider.Padding.Horizontal;
                FormRunner.Call(slider, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, slider.Padding.Left + (int)(0.3 * track), y, 0));
                FormRunner.Call(slider, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, slider.Padding.Left + (int)(0.45 * track), y, 0));
                FormRunner.Call(slider, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, slider.Padding.Left + (int)(0.45 * track), y, 0));
                GradientFillStyle edited = (GradientFillStyle)editor.Brush;
                // The drag changes only the grabbed stop's position; the colours keep their order,
                // so Lime now sits at 0.45.
                Assert.Equal(new[] { 0.0, 0.45, 0.6, 1.0 }, edited.Positions.Select(p => System.Math.Round(p, 2)));
                Assert.Equal(new[] { Color.Red, Color.Lime, Color.Blue, Color.Yellow }.Select(c => c.ToArgb()), edited.Colors.Select(c => c.ToArgb()));

                // Delete removes the stop that the mouse down selected, dropping both the 0.45
                // position and its Lime colour together.
                FormRunner.Call(slider, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                edited = (GradientFillStyle)editor.Brush;
                Assert.Equal(new[] { 0.0, 0.6, 1.0 }, edited.Positions.Select(p => System.Math.Round(p, 2)));
                Assert.Equal(new[] { Color.Red, Color.Blue, Color.Yellow }.Select(c => c.ToArgb()), edited.Colors.Select(c => c.ToArgb()));

                // The slider draws its track and the remaining stop's swatch.
                using (Bitmap shown = Draw(slider))
                {
                    // At 0.6 of the track, on the slider's vertical middle, the remaining Blue
                    // stop's swatch is painted.
                    Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(slider.Padding.Left + (int)(0.6 * track), y).ToArgb());
                }
            }
        }
    }
}
