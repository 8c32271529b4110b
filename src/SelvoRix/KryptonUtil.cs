using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace SelvoRix
{
    /// <summary>
    /// Helpers that make plain Krypton controls match the console's ribbon.
    /// </summary>
    public static class KryptonUtil
    {
        /// <summary>
        /// Gives a button (or drop button) the look of a large ribbon button: no back or border
        /// until the mouse is over it, the ribbon's gold when tracked or pressed, and its text
        /// under the image. Calling it again puts back these colours after a caller changed them.
        /// </summary>
        public static void StyleAsRibbonButton(KryptonButton button)
        {
            button.StateCommon.Back.Color1 = Color.Transparent;
            button.StateCommon.Back.Color2 = Color.Transparent;
            button.StateCommon.Border.Color1 = Color.Transparent;
            button.StateCommon.Border.Color2 = Color.Transparent;
            button.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            button.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Far;

            button.StateTracking.Back.Color1 = Color.FromArgb(248, 225, 135);
            button.StateTracking.Back.Color2 = Color.FromArgb(251, 248, 224);
            button.StateTracking.Back.ColorAngle = 90F;
            button.StateTracking.Back.ColorStyle = PaletteColorStyle.Switch25;
            button.StateTracking.Border.Color1 = Color.FromArgb(237, 201, 88);
            button.StateTracking.Border.Width = 1;

            button.StatePressed.Back.Color1 = Color.FromArgb(255, 228, 138);
            button.StatePressed.Back.Color2 = Color.FromArgb(194, 118, 43);
            button.StatePressed.Back.ColorAngle = 90F;
            button.StatePressed.Back.ColorStyle = PaletteColorStyle.Switch25;
            button.StatePressed.Border.Color1 = Color.FromArgb(194, 118, 43);
            button.StatePressed.Border.Width = 1;
        }
    }
}
