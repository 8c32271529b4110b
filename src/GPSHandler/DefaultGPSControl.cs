/*
 * Tracks GPS state per radio user and turns each incoming fix into route segments, history events,
 * status updates and geofence checks, then raises events for the UI. UpdateUserLocation decides
 * whether a fix counts as live and passes it to AddHistoryEvent. AddHistoryEvent builds a straight
 * segment from the previous point and asks RouteRequestManager to resolve it; RouteCallback later
 * swaps the resolved path into the user's RouteHistory. LoadSettings rebuilds fence conditions and
 * copied settings lists, and every fence condition is wired to the shared met/finished handlers. A
 * one-second timer flags users whose last fix is older than the configured frequency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using CustomSerializer;
using DispatchCore.UserManager;
using GMap.NET;
using GMap.NET.MapProviders;
using TurboVUi;
using SelvoRix;
using MapBubbleType = SelvoRix.MapBubble;

namespace GPSHandler
{
    /// <summary>
    /// This tracks all our GPS state as it comes in, and then fires update events.
    /// </summary>
    public class DefaultGPSControl : IGPSControl, IDisposable
    {
        public event Action<PlacemarkerFence> OnPlacemarkerAdded;
        public event Action<PlacemarkerFence> OnPlacemarkerRemoved;

        public event ConditionMet OnGeofenceConditionMet;
        public event ConditionFinished OnGeofenceConditionFinished;
        public event GPSUserUpdate OnGPSUserAddDelete;
        public event HistoryEventUpdate OnHistoryEventUpdate;
        public event RouteUpdate OnRouteUpdate;
        public event RouteCallback OnAnyRouteUpdate;
        public event GPSFrequencyStatusChanged OnGPSFrequencyStatusChanged;

        private readonly UserHash<GPSUser> gpsUserHash;
        private readonly GeoFenceConditionManager geofenceLogicManager;
        private readonly RouteRequestManager routeRequestManager;
        private readonly PlacemarkerManager placemarkerManager;
        private readonly IGPSPointFilter pointFilter;
        private readonly SubscriberGPSStatusManager gpsStatusManager;
        /// <summary>
        /// Fires every 1000 ms; its handler recomputes each user's fresh/stale flag.
        /// </summary>
        private readonly Timer gpsLastUpdateTimer;

        private double gpsUpdateFrequencySeconds;
        private double minutesToTrackRoutes;

        /// <summary>
        /// The three lists below are refilled by LoadSettings and handed out only as copied lists
        /// by the Get methods.
        /// </summary>
        private readonly List<GeoFenceData> geofenceData;
        private readonly List<ImageOverlayData> imageOverlays;
        private readonly List<GPSViewPreset> gpsViewPresets;

        /// <summary>
        /// Uses default settings, an empty gateway-backed subscriber list, a NullReverseGeocoder
        /// and an empty data directory.
        /// </summary>
        public DefaultGPSControl()
            : this(new GPSFileSettings(), new DispatchSubscriberList(new GatewaySubscriberList()), new NullReverseGeocoder(), "")
        {

        }
        public DefaultGPSControl(GPSFileSettings gpsFileSettings, DispatchSubscriberList subscriberList, IReverseGeocoder reverseGeocoder, string allUsersDataDir)
        {
            // The settings argument is not null-checked here, but it is dereferenced below, so
            // null settings fail further on.
            if (subscriberList == null) throw new ArgumentNullException("Subscriber list cannot be null");
            if (reverseGeocoder == null) throw new ArgumentNullException("Reverse geocoder cannot be null");

            this.Geocoder = reverseGeocoder;
            this.Settings = gpsFileSettings;

            string shareDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            geofenceData = new List<GeoFenceData>();
            imageOverlays = new List<ImageOverlayData>();
            gpsViewPresets = new List<GPSViewPreset>();

            // The timer starts before LoadSettings sets gpsUpdateFrequencySeconds, so any tick
            // that runs first compares against 0.
            this.gpsLastUpdateTimer = new Timer(1000);
            this.gpsLastUpdateTimer.Elapsed += new ElapsedEventHandler(gpsLastUpdateTimer_Elapsed);
            this.gpsLastUpdateTimer.Start();
            this.AdvancedFeaturesAllowed = true;
            this.gpsUserHash = new UserHash<GPSUser>();
            // The geofence manager must exist before PlacemarkerManager, which receives it.
            this.geofenceLogicManager = new GeoFenceConditionManager(subscriberList);
            this.geofenceLogicManager.OnFenceConditionAdded += new FenceConditionAdded(geofenceLogicManager_OnFenceConditionAdded);
            this.geofenceLogicManager.OnFenceConditionRemove += new FenceConditionRemoved(geofenceLogicManager_OnFenceConditionRemove);
            this.placemarkerManager = new PlacemarkerManager(geofenceLogicManager, allUsersDataDir);
            this.placemarkerManager.OnPlacemarkerAdded += new Action<PlacemarkerFence>(placemarkerManager_OnPlacemarkerAdded);
            this.placemarkerManager.OnPlacemarkerRemoved += new Action<PlacemarkerFence>(placemarkerManager_OnPlacemarkerRemoved);

            // The settings threshold is in feet but the filter takes kilometers.
            this.pointFilter = new DistanceGPSPointFilter(feetToKilometers(gpsFileSettings.GPSErrorThresholdFeet));
            this.gpsStatusManager = new SubscriberGPSStatusManager(this.Geocoder, this.pointFilter);

            this.routeRequestManager = new RouteRequestManager();

            // Runs after routeRequestManager exists, because LoadSettings sets ShouldResolveRoute
            // on it and loads fences into the managers built above.
            LoadSettings(gpsFileSettings);

            this.routeRequestManager.OnAnyRouteResolved += new RouteCallback(routeRequestManager_OnAnyRouteResolved);
        }

        /// <summary>
        /// Divides by feet per kilometer, for example 328.084 feet gives 0.1 km.
        /// </summary>
        private static double feetToKilometers(double feet)
        {
            double feetPerKilometer = 3280.84;

            return feet / feetPerKilometer;
        }

        public IGPSPointFilter GPSPointFilter { get { return this.pointFilter; } }
        public SubscriberGPSStatusManager SubscriberGPSStatusManager { get { return gpsStatusManager; } }
        /// <summary>
        /// Detaches this class's condition handlers from the marker's fence before telling
        /// listeners the marker is gone.
        /// </summary>
        private void placemarkerManager_OnPlacemarkerRemoved(PlacemarkerFence marker)
        {
            this.UnloadFenceConditionLogic(marker.Geofence);
            if(OnPlacemarkerRemoved != null)
            {
                OnPlacemarkerRemoved(marker);
            }
        }

        /// <summary>
        /// Wires the marker's fence conditions to the shared met/finished handlers before
        /// forwarding the add.
        /// </summary>
        private void placemarkerManager_OnPlacemarkerAdded(PlacemarkerFence marker)
        {
            this.LoadFenceConditionLogic(marker.Geofence);
            if(OnPlacemarkerAdded != null)
            {
                OnPlacemarkerAdded(marker);
            }
        }

        public IReverseGeocoder Geocoder { get; private set; }
        public GPSFileSettings Settings { get; private set; }

        /// <summary>
        /// Takes a snapshot and clears it under the lock, then raises the removal outside the lock
        /// with every user that was removed.
        /// </summary>
        public void ClearUsers()
        {
            GPSUser[] values = null;
            lock (this.gpsUserHash)
            {
                values = this.gpsUserHash.GetValues();
                this.gpsUserHash.Clear();
            }

            this.SubscriberGPSStatusManager.Clear();

            if (OnGPSUserAddDelete != null) OnGPSUserAddDelete(UpdateType.ACTION_REMOVE, values);

        }

        /// <summary>
        /// Builds a circle fence at the marker's position and radius, checked by one INSIDE hit
        /// test inside a composite. If ViewName is empty, the marker's image enum text is used as
        /// the name.
        /// </summary>
        private AbstractFenceConditionLogic CreateFenceForMarker(PlacemarkerData data)
        {
            FenceConditionFileSettings settings = new FenceConditionFileSettings(0, new User[0], "", FenceType.HIT_TEST, HitTestType.INSIDE);
            string name = "";
            if(String.IsNullOrEmpty(data.ViewName))
            {
                name = data.imageEnum + "";
            }
            else name = data.ViewName;

            settings.SetName(name);

            CircleGeoFence fence= new CircleGeoFence("Marker", data.Lat, data.Lng, data.RadiusKm, new GMapsDistanceMeasurer());
            FenceHitCheck hitCheck = new FenceHitCheck(fence, settings);
            CompositeFenceCheck composite = new CompositeFenceCheck(fence, settings, new AbstractFenceConditionLogic[] { hitCheck });

            return composite;
        }

        /// <summary>
        /// Gets all markers except the ones that are only available to the map.
        /// </summary>
        /// <returns>All the placemards we have for rendering.</returns>
        public List<PlacemarkerFence> GetPlacemarkers()
        {
            // Markers whose bubble is MapOnly are left out.
            return placemarkerManager.GetPlacemarkerFences().Where<PlacemarkerFence>(p => p.PlacemarkerData.MapBubble != MapBubbleType.MapOnly).ToList();
        }

        /// <summary>
        /// Returns a new list so callers cannot add to or remove from the internal one. The
        /// GeoFenceData objects themselves are shared.
        /// </summary>
        public List<GeoFenceData> GetGeoFenceData()
        {
            List<GeoFenceData> geoFencesClone = new List<GeoFenceData>();
            geoFencesClone.AddRange(geofenceData);

            return geoFencesClone;
        }

        public List<ImageOverlayData> GetImageOverlayData()
        {
            List<ImageOverlayData> overlayImagesClone = new List<ImageOverlayData>();
            overlayImagesClone.AddRange(imageOverlays);

            return overlayImagesClone;
        }

        public List<GPSViewPreset> GetGPSViewPresets()
        {
            List<GPSViewPreset> presetsClone = new List<GPSViewPreset>();
            presetsClone.AddRange(gpsViewPresets);

            return presetsClone;
        }

        public void AddPlacemarker(PlacemarkerData placemarker)
        {
            this.placemarkerManager.Add(placemarker);
        }

        public void RemovePlacemarker(PlacemarkerData placemarker)
        {
            this.placemarkerManager.RemovePlacemarker(placemarker);
        }
        /// <summary>
        /// Forwarded from the geofence manager, so conditions it drops stop reporting through this
        /// class.
        /// </summary>
        private void geofenceLogicManager_OnFenceConditionRemove(AbstractFenceConditionLogic fenceCondition)
        {
            this.UnloadFenceConditionLogic(fenceCondition);
        }

        private void geofenceLogicManager_OnFenceConditionAdded(AbstractFenceConditionLogic fenceCondition)
        {
            this.LoadFenceConditionLogic(fenceCondition);
        }

        public GeoFenceConditionManager GeoFenceConditionManager { get { return geofenceLogicManager; } }

        /// <summary>
        /// Entry point for a raw fix. The fix only extends the route and history when it is
        /// current, or when it is replayed for a user with no GPSUser yet.
        /// </summary>
        public void UpdateUserLocation(User user, DateTime dt, float lat, float lng, float speed, 
            bool isInfoCurrent)
        {
            if (user == null)
            {
                throw new ArgumentNullException("Cannot pass null user.");
            }

            // Only radio users that are not groups carry positions.
            if (user.isMototrboRadio == false || user.isGroup)
            {
                // Do not do anything if the user is not a GPS emitter.
                return;
            }

            // A fix where either coordinate is exactly 0 is treated as having no GPS.
            if(lat == 0 || lng == 0)
            {
                // no gps.
                return;
            }

            // Negative speeds are clamped to 0.
            speed = Math.Max(0, speed);

            bool doesLocationUpdate = isInfoCurrent || 
                (!isInfoCurrent && this.GetGPSUserFor(user) == null);

            // SpecifyKind marks the time as UTC without converting it, so dt must already be UTC.
            GPSHistoryEventV2 evt = new GPSHistoryEventV2(DateTime.SpecifyKind(dt, DateTimeKind.Utc), user, 0, 0, lat, lng, speed);

            if (doesLocationUpdate)
            {
                this.AddHistoryEvent(user, evt);
            }

            // A replayed fix for a user already tracked leaves both the route and the status
            // unchanged.
            if(doesLocationUpdate || this.SubscriberGPSStatusManager.GetStatus(user) == null)
            {
                // Only update the status if doesLocationUpdate (we are live), or we have never seen this guy before (i.e. replaying, but never saw him.
                this.SubscriberGPSStatusManager.TrackStatus(evt);
            }
        }

        /// <summary>
        /// Example: with a 30-second frequency, a user last seen 45 s ago becomes STALE. The event
        /// fires only when the status actually changes.
        /// </summary>
        void gpsLastUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            foreach(GPSUser user in this.GPSUsers)
            {
                // A user with no point keeps MaxValue, so it counts as stale against any finite
                // frequency.
                double deadTime = double.MaxValue;
                if(user.MostRecentPoint != null)
                {
                    deadTime = ((System.DateTime.UtcNow) - user.MostRecentPoint.TimeStamp).TotalSeconds;
                }

                GPSFrequency status = GPSFrequency.FRESH;
                if(deadTime > this.gpsUpdateFrequencySeconds)
                {
                    status = GPSFrequency.STALE;
                }

                if(status != user.GPSFrequencyStatus)
                {
                    user.GPSFrequencyStatus = status;
                    if(this.OnGPSFrequencyStatusChanged != null)
                    {
                        this.OnGPSFrequencyStatusChanged(user);
                    }
                }
            }
        }

        public RouteRequestManager RouteRequestManager { get { return this.routeRequestManager; } }

        /// <summary>
        /// Relays every resolved route, whoever requested it, to OnAnyRouteUpdate.
        /// </summary>
        private void routeRequestManager_OnAnyRouteResolved(MapRoute route, RouteRequest request)
        {
            if (this.OnAnyRouteUpdate != null)
            {
                this.OnAnyRouteUpdate(route, request);
            }
        }


        public bool AdvancedFeaturesAllowed
        {
            get;
            set;
        }

        /// <summary>
        /// Shared handler that every loaded fence condition is attached to. It forwards the state
        /// to this class's listeners.
        /// </summary>
        private void fenceCheck_OnConditionMet(FenceConditionState state)
        {
            if (this.OnGeofenceConditionMet != null)
            {
                this.OnGeofenceConditionMet(state);
            }
        }

        private void fenceCheck_OnConditionFinished(FenceConditionState state)
        {
            if (this.OnGeofenceConditionFinished != null)
            {
                this.OnGeofenceConditionFinished(state);
            }
        }

        /// <summary>
        /// Wipes the tile caches first, so the imported database replaces the old tiles instead of
        /// mixing with them. Returns the import result.
        /// </summary>
        public static bool ImportOfflineMap(string offlineSQLiteCachePath)
        {
            ClearMapDatabase();
            GMaps.Instance.MemoryCache.Clear();
            return GMaps.Instance.ImportFromGMDB(offlineSQLiteCachePath);
        }

        /// <summary>
        /// A cutoff of DateTime.MaxValue, which every cached tile predates, empties the primary and
        /// secondary caches.
        /// </summary>
        public static void ClearMapDatabase()
        {
            GMaps.Instance.MemoryCache.Clear();
            PureImageCache primary = GMaps.Instance.PrimaryCache;
            PureImageCache secondary = GMaps.Instance.SecondaryCache;

            primary.DeleteOlderThan(DateTime.MaxValue, null);

            secondary.DeleteOlderThan(DateTime.MaxValue, null);
        }

        #region IDisposable Members

        /// <summary>
        /// Stopping and disposing the timer ends staleness callbacks. Unlike ClearUsers, clearing
        /// the users here raises no removal event.
        /// </summary>
        public void Dispose()
        {
            this.gpsUserHash.Clear();
            this.gpsLastUpdateTimer.Stop();
            this.gpsLastUpdateTimer.Dispose();
            this.routeRequestManager.Dispose();
        }

        #endregion

        public IDistanceConvert DistanceConversion { get; private set; }

        /// <summary>
        /// Applies settings again from scratch. The fence conditions are detached and cleared, then
        /// rebuilt from placemarkers, per-fence conditions and the global fence.
        /// </summary>
        private void LoadSettings(GPSFileSettings settings)
        {
            this.gpsUpdateFrequencySeconds = settings.GPSUpdateFrequencySeconds;
            // The field is read when new users are created. The property set below exposes the
            // same value.
            this.minutesToTrackRoutes = settings.MinutesToTrackRoutes;

            this.ShowRoutes = settings.ShowRoutes;
            this.ShowEvents = settings.ShowEvents;

            this.SelectedMapType = settings.SelectedMapType;
            this.DisplaySelectedUser = settings.DisplaySelectedUser;
            this.DisplayUnavailableUsers = settings.DisplayUnavailableUsers;
            this.DisplayAvailableUsers = settings.DisplayAvailableUsers;
            this.MapTypes = settings.AllowedMapTypesCopy.ToArray();
            this.MinutesToTrackRoutes = settings.MinutesToTrackRoutes;
            this.AccessMode = settings.AccessMode;

            UnloadFenceConditions();
            // Users that already exist get the new route-tracking window too.
            foreach (GPSUser user in this.gpsUserHash.GetValues())
            {
                user.RouteHistory.MinutesToTrackRoutes = settings.MinutesToTrackRoutes;
            }

            this.routeRequestManager.ShouldResolveRoute = false;

            // Any unit other than Mile or Kilometer throws at this point, after the earlier fields
            // have already been changed.
            switch (settings.SpeedUnits)
            {
                case DistanceUnit.Mile: this.DistanceConversion = new MileUnitConverter(); break;
                case DistanceUnit.Kilometer: this.DistanceConversion = new KilometerUnitConverter(); break;
                default: throw new NotImplementedException("Unhandled unit type " + settings.SpeedUnits);
            }

            // Placemarker fences are re-added here because UnloadFenceConditions just cleared the
            // manager.
            LoadPlacemarkerFences();
            LoadGPSViewPresets(settings);
            LoadGeofenceData(settings);
            LoadImageOverlayData(settings);
            LoadAllFenceConditions(settings);
        }

        private void LoadPlacemarkerFences()
        {
            foreach(PlacemarkerFence fence in this.placemarkerManager.GetPlacemarkerFences())
            {
                this.geofenceLogicManager.Add(fence.Geofence);
            }
        }

        private void LoadGPSViewPresets(GPSFileSettings settings)
        {
            this.gpsViewPresets.Clear();

            // Each entry is stored as a copy, so later edits to the settings object do not reach
            // these lists.
            foreach (GPSViewPreset preset in settings.PresetsCopy)
            {
                gpsViewPresets.Add(new GPSViewPreset(preset));
            }
        }

        private void LoadImageOverlayData(GPSFileSettings settings)
        {
            this.imageOverlays.Clear();

            foreach (ImageOverlayData imageOverlayData in settings.ImageOverlayData)
            {
                imageOverlays.Add(new ImageOverlayData(imageOverlayData));
            }
        }

        private void LoadGeofenceData(GPSFileSettings settings)
        {
            this.geofenceData.Clear();

            foreach(GeoFenceData geoFenceData in settings.GeoFenceData)
            {
                this.geofenceData.Add((GeoFenceData)geoFenceData.Clone());
            }
        }

        /// <summary>
        /// Works on an array snapshot, so the manager can be cleared after every condition is
        /// detached.
        /// </summary>
        private void UnloadFenceConditions()
        {
            foreach (AbstractFenceConditionLogic checker in geofenceLogicManager.ToArray())
            {
                UnloadFenceConditionLogic(checker);
            }
            geofenceLogicManager.Clear();
        }

        private void UnloadFenceConditionLogic(AbstractFenceConditionLogic checker)
        {
            checker.OnConditionMet -= new ConditionMet(fenceCheck_OnConditionMet);
            checker.OnConditionFinished -= new ConditionFinished(fenceCheck_OnConditionFinished);
        }
        
        /// <summary>
        /// Builds the logic for one condition on one fence, wires it, then registers it with the
        /// manager.
        /// </summary>
        private void LoadFenceCondition(FenceConditionFileSettings temp, GeoFenceData fence)
        {
            FenceConditionLogicBuilder logicBuilder = new FenceConditionLogicBuilder();
            AbstractFenceConditionLogic logic = logicBuilder.GetFenceLogicFor(fence, temp);
            // The builder makes no logic for congestion conditions, which are not checked per user.
            if (logic == null)
            {
                return;
            }
            this.LoadFenceConditionLogic(logic);

            geofenceLogicManager.Add(logic);
        }

        /// <summary>
        /// Removes the handlers before adding them, so repeated calls for the same logic leave one
        /// subscription each. Removal with a new delegate works because delegates with the same
        /// target and method compare equal.
        /// </summary>
        private void LoadFenceConditionLogic(AbstractFenceConditionLogic logic)
        {
            logic.OnConditionFinished -= new ConditionFinished(fenceCheck_OnConditionFinished);
            logic.OnConditionMet -= new ConditionMet(fenceCheck_OnConditionMet);
            logic.OnConditionMet += new ConditionMet(fenceCheck_OnConditionMet);
            logic.OnConditionFinished += new ConditionFinished(fenceCheck_OnConditionFinished);
        }

        /// <summary>
        /// The global fence's conditions use the global fence itself as their fence.
        /// </summary>
        private void LoadAllFenceConditions(GPSFileSettings settings)
        {
            foreach (GeoFenceData fenceData in settings.GeoFenceData)
            {
                // Sets up the conditions for a geofence.
                foreach (FenceConditionFileSettings temp in fenceData.FenceConditionData)
                {
                    LoadFenceCondition(temp, fenceData);
                }
            }

            // Sets up the conditions for a geofence.
            foreach (FenceConditionFileSettings temp in settings.globalFence.FenceConditionData)
            {
                LoadFenceCondition(temp, settings.globalFence);
            }
        }

        public double MinutesToTrackRoutes
        {
            get;
            private set;
        }

        public MapType[] MapTypes
        {
            get;
            private set;
        }

        public MapType SelectedMapType
        {
            get;
            private set;
        }

        public bool DisplaySelectedUser
        {
            get;
            private set;
        }

        public bool DisplayAvailableUsers
        {
            get;
            private set;
        }

        public bool DisplayUnavailableUsers
        {
            get;
            private set;
        }

        public bool ShowEvents
        {
            get;
            private set;
        }

        public bool ShowRoutes
        {
            get;
            private set;
        }

        public double PlacemarkerRadiusMiles
        {
            get;
            private set;
        }

        public AccessMode AccessMode
        {
            get;
            private set;
        }
        #region IGPSControl Members


        /// <summary>
        /// Reads the values under the same lock that guards inserts and clears.
        /// </summary>
        public System.Collections.Generic.IEnumerable<GPSUser> GPSUsers
        {
            get { lock (gpsUserHash) { return gpsUserHash.GetValues(); } }
        }


        /// <summary>
        /// Returns null when the user has never sent a fix or after ClearUsers.
        /// </summary>
        public GPSUser GetGPSUserFor(User user)
        {
            lock (gpsUserHash)
            {
                if (gpsUserHash.ContainsKey(user))
                {
                    return (GPSUser)this.gpsUserHash[user];
                }
            }
            return null;
        }


        /// <summary>
        /// A new user gets a RoutePath sized by the current minutesToTrackRoutes and its route and
        /// history events subscribed before it is stored. ACTION_ADD is raised outside the lock.
        /// </summary>
        private GPSUser GetOrCreateGPSUser(User user)
        {

            GPSUser gpsUser = this.GetGPSUserFor(user);
            if (gpsUser == null)
            {
                RoutePath path = new RoutePath(this.minutesToTrackRoutes);
                gpsUser = new GPSUser(user, path);
                gpsUser.OnUserGPSRouteAdded += new UserGPSRouteAdded(gpsUser_OnUserGPSRouteAdded);
                gpsUser.OnUserGPSRouteRemoved += new UserGPSRouteRemoved(gpsUser_OnUserGPSRouteRemoved);
                gpsUser.OnUserGPSRouteModified += new UserGPSRouteModified(gpsUser_OnUserGPSRouteModified);
                gpsUser.OnUserHistoryEventRemoved += new UserHistoryEventRemoved(gpsUser_OnUserHistoryEventRemoved);

                lock (this.gpsUserHash)
                {
                    this.gpsUserHash[user] = gpsUser;
                }
                if (OnGPSUserAddDelete != null)
                {
                    OnGPSUserAddDelete(UpdateType.ACTION_ADD, new GPSUser[] { gpsUser });
                }
            }
            return gpsUser;
        }

        private void gpsUser_OnUserHistoryEventRemoved(GPSUser user, GPSPositionedHistoryEvent state)
        {
            if (OnHistoryEventUpdate != null)
            {
                OnHistoryEventUpdate(UpdateType.ACTION_REMOVE, user, state);
            }
        }

        private void gpsUser_OnUserGPSRouteModified(GPSUser user, GPSRoute oldRoute, GPSRoute newRoute)
        {
            if (this.OnRouteUpdate != null)
            {
                OnRouteUpdate(UpdateType.ACTION_CHANGE, user, oldRoute, newRoute);
            }
        }

        /// <summary>
        /// Cancels any pending resolution for the route before listeners hear that it is gone.
        /// </summary>
        private void gpsUser_OnUserGPSRouteRemoved(GPSUser user, GPSRoute route)
        {
            routeRequestManager.CancelRouteReqeustFor(route);
            if (OnRouteUpdate != null)
            {
                OnRouteUpdate(UpdateType.ACTION_REMOVE, user, route, null);
            }
        }

        /// <summary>
        /// The same route is passed as both the old and the new argument.
        /// </summary>
        private void gpsUser_OnUserGPSRouteAdded(GPSUser user, GPSRoute route)
        {
            if (OnRouteUpdate != null)
            {
                OnRouteUpdate(UpdateType.ACTION_ADD, user, route, route);
            }
        }

        /// <summary>
        /// Assumes that an evt is always paired with a route.  As new history events come in, we
        /// assume that they do so in chronological order
        /// </summary>
        private void AddHistoryEvent(User user, HistoryEventV2 evt)
        {

            // Runs first, so a GPSUser exists even for events that are not GPS events.
            GPSUser gpsUser = this.GetOrCreateGPSUser(user);

            if (evt is GPSHistoryEventV2)
            {
                GPSHistoryEventV2 gpsEvt = (GPSHistoryEventV2)evt;

                // Fence conditions see every GPS fix, including ones later ignored as out of
                // order.
                geofenceLogicManager.UpdateConditions(gpsEvt);

                PointLatLng pointLatLng = new PointLatLng(gpsEvt.lat, gpsEvt.lon);

                TimestampGPSPoint gpsPoint = new TimestampGPSPoint(pointLatLng, gpsEvt.timestamp, gpsEvt);
                TimestampGPSPoint previousPoint = gpsUser.RouteHistory.GetPreviousPointFromTimestamp(gpsEvt.timestamp);
                // Only fixes newer than the last one stored can extend the route.
                bool isPointInMostRecentRoutePath = gpsUser.RouteHistory.IsAfterLastUpdate(gpsEvt.timestamp);
                bool showRoute = true;

                if (previousPoint != null)
                {
                    showRoute = !this.GPSPointFilter.DiscardPoint(
                        previousPoint.Point.Lat,
                        previousPoint.Point.Lng,
                        gpsPoint.Point.Lat,
                        gpsPoint.Point.Lng,
                        gpsEvt.speed);

                    showRoute = true;  // Always show the route.
                }

                if (isPointInMostRecentRoutePath)
                {
                    if (showRoute)
                    {
                        // only history points that make it through our filter.
                        GPSPositionedHistoryEvent historyEvent;
                        // With a previous point, a two-point straight segment is stored and sent
                        // for resolution. If Add returns a route it replaced, that route is
                        // requested again, with the event stored on its start point as its state.
                        if (previousPoint != null)
                        {
                            List<TimestampGPSPoint> points = new List<TimestampGPSPoint>();
                            points.Add(new TimestampGPSPoint(previousPoint.Point, previousPoint.TimeStamp, gpsEvt));
                            points.Add(new TimestampGPSPoint(pointLatLng, gpsEvt.timestamp, gpsEvt));
                            GPSRoute route = new GPSRoute(points);
                            GPSRoute oldRoute = gpsUser.RouteHistory.Add(route);
                            RouteRequest routeRequest = new RouteRequest(route, this.RouteCallback, new GPSUserState(gpsUser, evt));
                            this.routeRequestManager.RequestRoute(routeRequest);
                            if (oldRoute != null)
                            {
                                RouteRequest routeRequest2 =
                                    new RouteRequest(oldRoute, this.RouteCallback, new GPSUserState(gpsUser,
                                        (HistoryEventV2)oldRoute.StartPoint.State));
                                this.routeRequestManager.RequestRoute(routeRequest2);
                            }
                        }
                        else
                        {
                            // The first point has nothing to connect to, so a single-point route
                            // is stored and no resolution is requested.
                            List<TimestampGPSPoint> points = new List<TimestampGPSPoint>();
                            points.Add(new TimestampGPSPoint(pointLatLng, gpsEvt.timestamp, gpsEvt));
                            GPSRoute route = new GPSRoute(points);
                            gpsUser.RouteHistory.Add(route);
                        }

                        historyEvent = new GPSPositionedHistoryEvent(gpsEvt.timestamp, gpsEvt, pointLatLng);

                        if (OnHistoryEventUpdate != null)
                        {
                            OnHistoryEventUpdate(UpdateType.ACTION_ADD, gpsUser, historyEvent);
                        }

                        // The staleness timer reads this timestamp.
                        gpsUser.MostRecentPoint = gpsPoint;
                    }
                    else
                    {
                        // Only update to say that it was received.
                        gpsUser.MostRecentPoint = new TimestampGPSPoint(gpsUser.MostRecentPoint.Point,
                           gpsEvt.timestamp, gpsUser.MostRecentPoint.State);
                    }
                }
                else
                {
                    // Ignore points not "after the last route point".
                }
            }
        }



        /// <summary>
        /// not thread safe
        /// </summary>
        private void RouteCallback(MapRoute route, RouteRequest request)
        {
            // Every request built in AddHistoryEvent carries a GPSUserState, which this cast
            // relies on.
            GPSUserState state = (GPSUserState)request.State;
            GPSUser gpsUser = state.gpsUser;
            GPSRoute gpsRoute = request.Route;

            List<TimestampGPSPoint> points = new List<TimestampGPSPoint>();

            // With no result, or fewer than 2 points, the route falls back to the straight
            // start-to-end segment.
            if (route == null || (route.Points.Count < 2))
            {
                points.Add(request.Start);
                points.Add(request.End);
            }
            else
            {
                // Points inside the route get DateTime.Now and no state. Start and end keep their
                // own timestamps. Example: a 5-point result gives a 7-point route.
                foreach (PointLatLng p in route.Points)
                {
                    points.Add(new TimestampGPSPoint(p, DateTime.Now, null));
                }

                points.Insert(0, request.Start);
                points.Add(request.End);
            }

            GPSRoute updatedRoute = new GPSRoute(points);
            // Replaces the segment that was requested, gpsRoute, with the updated one.
            gpsUser.RouteHistory.UpdateRoute(updatedRoute, gpsRoute);
        }

        #endregion
    }
}
