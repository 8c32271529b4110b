using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// A drop-down that shows one control (such as a volume slider) and closes when the user
    /// clicks elsewhere.
    /// </summary>
    public class CustomPopupMenu : ToolStripDropDown
    {
        public CustomPopupMenu(Control content)
        {
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Size = content.Size;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            Padding = Padding.Empty;
            Items.Add(host);
        }
    }
}
