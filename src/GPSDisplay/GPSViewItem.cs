using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace GPSDisplay
{
    /// <summary>
    /// Menu entry for a view preset or a placemarker, shown by its view name.
    /// </summary>
    public class GPSViewItem : KryptonContextMenuItem
    {
        public GPSViewItem(ViewItem preset)
        {
            Preset = preset;
            Text = preset.ViewName;
        }

        public ViewItem Preset { get; private set; }
    }
}
