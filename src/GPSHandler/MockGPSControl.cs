/*
 * Supplies an IGPSControl that does nothing: its operations have empty bodies, queries return
 * empty collections, null or fixed values, and none of the declared events is raised anywhere in
 * the class. The constructor still builds real geocoder, settings, distance, geofence condition,
 * point filter and subscriber status objects, so the properties that expose them give callers
 * usable non-null instances.
 */
using System;
using System.Collections.Generic;
using SelvoRix;

namespace GPSHandler
{
    /// <summary>
    /// Used to provide a no-op IGPSControl to customers when in demo mode.
    /// All actions, should, ideally, call no functionality.
    /// </summary>
    public class MockGPSControl : IGPSControl, IDisposable
    {
        GeoFenceConditionManager conditionManager;
        private readonly IGPSPointFilter pointFilter;

        public MockGPSControl()
        {
            this.Geocoder = new NullReverseGeocoder();
            this.Settings = new GPSFileSettings();
            this.DistanceConversion = new MileUnitConverter();
            this.conditionManager = new GeoFenceConditionManager(new DispatchCore.UserManager.DispatchSubscriberList(new DispatchCore.UserManager.GatewaySubscriberList()));
            PlacemarkerManager pm = new PlacemarkerManager(this.conditionManager, string.Empty);
            this.pointFilter = new DistanceGPSPointFilter(0.0); // user won't see it at all, so it doesn't matter
            // Must run after Geocoder and pointFilter are assigned; the status manager receives
            // the same instances that the Geocoder and GPSPointFilter properties return.
            this.SubscriberGPSStatusManager = new SubscriberGPSStatusManager(Geocoder, pointFilter);
        }

        #region IGPSControl Members
        public IGPSPointFilter GPSPointFilter
        {
            get { return this.pointFilter; }
        }

        public IReverseGeocoder Geocoder { get; private set; }

        public GPSFileSettings Settings { get; private set; }

        #region IGPSControl Members

        public event Action<PlacemarkerFence> OnPlacemarkerAdded;

        public event Action<PlacemarkerFence> OnPlacemarkerRemoved;
        #endregion


        public void ClearUsers()
        {
        }

        public SubscriberGPSStatusManager SubscriberGPSStatusManager { get; private set; }

        public GeoFenceConditionManager GeoFenceConditionManager
        {
            get { return this.conditionManager; }
        }

        /// <summary>
        /// Unlike the other managers this one is null, so callers must check before using it.
        /// </summary>
        public RouteRequestManager RouteRequestManager
        {
            get { return null; }
        }

        public void AddPlacemarker(PlacemarkerData placemarker)
        {
        }

        public void RemovePlacemarker(PlacemarkerData placemarker)
        {
        }

        /// <summary>
        /// Each call returns a fresh empty list, so a caller that adds to it changes nothing seen
        /// by later calls; the other Get methods below behave the same way.
        /// </summary>
        public List<PlacemarkerFence> GetPlacemarkers()
        {
            return new List<PlacemarkerFence>();
        }

        public List<ImageOverlayData> GetImageOverlayData()
        {
            return new List<ImageOverlayData>();
        }

        public List<GeoFenceData> GetGeoFenceData()
        {
            return new List<GeoFenceData>();
        }

        public List<GPSViewPreset> GetGPSViewPresets()
        {
            return new List<GPSViewPreset>();
        }

        /// <summary>
        /// Plain settable value, false until assigned; nothing in this class reads it.
        /// </summary>
        public bool AdvancedFeaturesAllowed
        {
            get;
            set;
        }

        public IDistanceConvert DistanceConversion
        {
            get;
            set;
        }

        #region IGPSControl Members

        public event ConditionMet OnGeofenceConditionMet;

        public event ConditionFinished OnGeofenceConditionFinished;

        public event GPSSettingsChanged OnGPSSettingsChanged;

        public event GPSUserUpdate OnGPSUserAddDelete;

        public event HistoryEventUpdate OnHistoryEventUpdate;

        public event RouteUpdate OnRouteUpdate;

        public event RouteCallback OnAnyRouteUpdate;

        public event GPSFrequencyStatusChanged OnGPSFrequencyStatusChanged;


        #endregion

        /// <summary>
        /// A new empty array each time, so enumerating it yields no users.
        /// </summary>
        public IEnumerable<GPSUser> GPSUsers
        {
            get { return new GPSUser[] { }; }
        }

        /// <summary>
        /// Returns null for every user, matching the empty GPSUsers sequence.
        /// </summary>
        public GPSUser GetGPSUserFor(TurboVUi.User user)
        {
            return null;
        }

        /// <summary>
        /// Incoming positions are dropped, so no GPSUser is created or updated through this
        /// control.
        /// </summary>
        public void UpdateUserLocation(TurboVUi.User user, DateTime dt, float lat, float lng, float speed, bool isInfoCurrent)
        {
            //noop
        }

        public void AddHistoryEvent(TurboVUi.User user, TurboVUi.HistoryEventV2 evt)
        {
            //noop
        }

        /// <summary>
        /// Stored only; no code here consults it, and Start and Stop ignore it.
        /// </summary>
        public bool ShouldRequestRoutes { get; set; }

        public void Start()
        {
            //noop
        }

        public void Stop()
        {
            //noop
        }

        /// <summary>
        /// Nothing is released here; the objects built in the constructor are left to the garbage
        /// collector.
        /// </summary>
        public void Dispose()
        {
            //noop
        }

        #endregion

        #region IGPSControl Members


        /// <summary>
        /// Always 1 and read-only; the Settings object created in the constructor is not consulted.
        /// </summary>
        public double MinutesToTrackRoutes
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// A new one-element array on each call; SelectedMapType returns that same single entry, so
        /// the two stay consistent.
        /// </summary>
        public MapType[] MapTypes
        {
            get
            {
                return new MapType[] { MapType.Google_Map };
            }
        }
        #endregion

        #region IGPSControl Members


        public MapType SelectedMapType
        {
            get
            {
                return MapType.Google_Map;
            }
        }

        #endregion

        #region IGPSControl Members


        /// <summary>
        /// All display flags report true and have no setters, so every user category, events and
        /// routes count as visible.
        /// </summary>
        public bool DisplaySelectedUser
        {
            get
            {
                return true;
            }
        }

        public bool DisplayAvailableUsers
        {
            get
            {
                return true;
            }
        }

        public bool DisplayUnavailableUsers
        {
            get
            {
                return true;
            }
        }

        public bool ShowEvents
        {
            get
            {
                return true;
            }
        }

        public bool ShowRoutes
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region IGPSControl Members

        /// <summary>
        /// Fixed to the GMap.NET mode that uses both the tile server and the local cache.
        /// </summary>
        public GMap.NET.AccessMode AccessMode
        {
            get
            {
                return GMap.NET.AccessMode.ServerAndCache;
            }
        }

        #endregion

    }
}
