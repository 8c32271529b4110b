using GPSHandler;
using SelvoRix;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// Tag of a placemarker on the map: its stored data and the geofence logic watching its circle.
    /// </summary>
    public class PlacemarkerDataWrapper
    {
        public readonly PlacemarkerData placemarkerData;
        public readonly AbstractFenceConditionLogic fenceLogic;

        public PlacemarkerDataWrapper(PlacemarkerData placemarkerData, AbstractFenceConditionLogic fenceLogic)
        {
            this.placemarkerData = placemarkerData;
            this.fenceLogic = fenceLogic;
        }
    }
}
