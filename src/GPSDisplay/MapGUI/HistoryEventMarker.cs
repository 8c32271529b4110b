using System;
using GMap.NET.WindowsForms;
using GPSHandler;
using TurboVUi;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// Marker of one GPS history event on a subscriber's path.
    /// </summary>
    public class HistoryEventMarker : MarkerGUI
    {
        public HistoryEventMarker(GMapControl map, ImageWrapper image, HistoryEventV2 evt, DateTime utcReceived, GPSRoute route)
            : base(map, image)
            {
            Event = evt;
            UtcReceived = utcReceived;
            Route = route;
        }

        public HistoryEventV2 Event { get; private set; }

        public DateTime UtcReceived { get; private set; }

        /// <summary>
        /// The route segment that starts at this event; removing that route removes the marker.
        /// Null until the segment is known.
        /// </summary>
        public GPSRoute Route { get; set; }
    }
}
