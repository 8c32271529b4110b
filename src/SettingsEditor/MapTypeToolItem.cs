using System;
using ComponentFactory.Krypton.Toolkit;
using GMap.NET.WindowsForms;
using SelvoRix;

namespace SettingsEditor
{
    /// <summary>
    /// Menu entry for a map type, named as the map type button shows it ("Google Map"); choosing
    /// it shows that map type on the map.
    /// </summary>
    public class MapTypeToolItem : KryptonContextMenuItem
    {
        public readonly MapType mapType;
        private readonly GMapControl map;

        public MapTypeToolItem(MapType mapType, GMapControl map)
        {
            this.mapType = mapType;
            this.map = map;
            Text = mapType.ToString().Replace('_', ' ');
            Click += MapTypeToolItem_Click;
        }

        private void MapTypeToolItem_Click(object sender, EventArgs e)
        {
            map.MapProvider = MapTypeUtil.GetMapProviderFor(mapType);
        }
    }
}
