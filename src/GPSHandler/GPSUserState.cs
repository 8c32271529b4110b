/*
 * Holds the GPS user and event carried as a RouteRequest's state, which RouteCallback reads back.
 */
namespace GPSHandler
{
    internal class GPSUserState
    {
        public GPSUser gpsUser { get; private set; }
        public TurboVUi.HistoryEventV2 evt { get; private set; }

        public GPSUserState(GPSUser user, TurboVUi.HistoryEventV2 evt)
        {
            this.gpsUser = user;
            this.evt = evt;
        }
    }
}
