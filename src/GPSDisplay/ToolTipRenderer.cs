using System.Windows.Forms;

namespace GPSDisplay
{
    /// <summary>
    /// Shows hover texts through one ToolTip. The tip is set again only when the text or the
    /// control changes, so moving the mouse within the same item does not make it flicker; empty
    /// text hides it.
    /// </summary>
    public class ToolTipRenderer
    {
        private readonly ToolTip tooltip;
        private Control lastControl;
        private string lastText;

        public ToolTipRenderer(ToolTip tooltip)
        {
            this.tooltip = tooltip;
        }

        public void SetToolTip(Control control, string text)
        {
            if (control == lastControl && text == lastText)
            {
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                tooltip.Hide(control);
            }
            tooltip.SetToolTip(control, text);
            lastControl = control;
            lastText = text;
        }
    }
}
