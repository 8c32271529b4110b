using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace GPSDisplay.RealtimeMonitor
{
    /// <summary>
    /// Menu entry for a map type, named as the map type button shows it ("Google Map").
    /// </summary>
    public class MapTypeItem : KryptonContextMenuItem
    {
        public MapTypeItem(MapType mapType)
        {
            MapType = mapType;
            Text = mapType.ToString().Replace('_', ' ');
        }

        public MapType MapType { get; private set; }
    }
}
