namespace GPSHandler
{
    /// <summary>
    /// This travels as the route request's state so that RouteCallback can find the user whose
    /// route to update.
    /// </summary>
    internal class GPSUserState
    {
        public GPSUser gpsUser { get; private set; }
        public ZenroBex.HistoryEventV2 evt { get; private set; }

        public GPSUserState(GPSUser user, ZenroBex.HistoryEventV2 evt)
        {
            this.gpsUser = user;
            this.evt = evt;
        }
    }
}
