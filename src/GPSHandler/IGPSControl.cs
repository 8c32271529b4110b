/*
 * Defines the interface through which the rest of the program reaches the GPS layer: change events
 * for users, routes, history events, placemarkers and geofence conditions, the managers and
 * settings it owns, and the display flags. Positions are pushed in through UpdateUserLocation.
 * Because the interface extends IDisposable, whoever holds the implementation is responsible for
 * disposing it.
 */
using System;
using System.Collections.Generic;
using GMap.NET;
using TurboVUi;
using SelvoRix;

namespace GPSHandler
{
    /// <summary>
    /// Because this delegate sits in the GPSHandler namespace, code inside that namespace resolves
    /// Action&lt;T&gt; to it ahead of System.Action&lt;T&gt; imported by using, so the placemarker
    /// events below use this type.
    /// </summary>
    public delegate void Action<T>(T result);

    /// <summary>
    /// An array lets a single notification report several users added, removed or changed together.
    /// </summary>
    public delegate void GPSUserUpdate(UpdateType type, GPSUser[] user);

    /// <summary>
    /// Gives the change kind with both route versions, so handlers can tell what was replaced.
    /// </summary>
    public delegate void RouteUpdate(UpdateType type, GPSUser user, GPSRoute oldRoute, GPSRoute newRoute);
    public delegate void RouteUpdatesComplete(RoutePath path);
    public delegate void HistoryEventUpdate(UpdateType type, GPSUser user, GPSPositionedHistoryEvent evt);
    public delegate void ConditionMet(FenceConditionState state);
    public delegate void ConditionFinished(FenceConditionState state);
    
    /// <summary>
    /// Tracks how current a user's GPS reports are, with UNKNOWN for users whose status has not yet
    /// been judged.
    /// </summary>
    public enum GPSFrequency { UNKNOWN, FRESH, STALE } 
    
    public interface IGPSControl : IDisposable
    {
        event ConditionMet OnGeofenceConditionMet;
        event ConditionFinished OnGeofenceConditionFinished;

        event Action<PlacemarkerFence> OnPlacemarkerAdded;
        event Action<PlacemarkerFence> OnPlacemarkerRemoved;
        event GPSUserUpdate OnGPSUserAddDelete;
        event HistoryEventUpdate OnHistoryEventUpdate;
        event RouteUpdate OnRouteUpdate;
        /// <summary>
        /// Uses RouteRequestManager's RouteCallback signature, so handlers get the resolved route,
        /// which may be null, together with its request.
        /// </summary>
        event RouteCallback OnAnyRouteUpdate;


        /// <summary>
        /// Position and speed arrive as floats; isInfoCurrent tells whether the report is live
        /// data.
        /// </summary>
        void UpdateUserLocation(User user, DateTime dt, float lat, float lng, float speed, bool isInfoCurrent);

        event GPSFrequencyStatusChanged OnGPSFrequencyStatusChanged;

        RouteRequestManager RouteRequestManager { get; }
        GeoFenceConditionManager GeoFenceConditionManager { get; }
        IEnumerable<GPSUser> GPSUsers { get; }
        GPSUser GetGPSUserFor(User user);
        IReverseGeocoder Geocoder { get; }
        GPSFileSettings Settings { get; }
        SubscriberGPSStatusManager SubscriberGPSStatusManager { get; }
        double MinutesToTrackRoutes { get; }
        IDistanceConvert DistanceConversion { get; }
        IGPSPointFilter GPSPointFilter { get; }
        SelvoRix.MapType[] MapTypes { get; }
        SelvoRix.MapType SelectedMapType { get; }
        bool DisplaySelectedUser { get; }
        bool DisplayAvailableUsers { get; }
        bool DisplayUnavailableUsers { get; }
        bool ShowEvents { get; }
        bool ShowRoutes { get; }

        void AddPlacemarker(PlacemarkerData placemarker);

        void RemovePlacemarker(PlacemarkerData placemarker);

        List<PlacemarkerFence> GetPlacemarkers();

        List<GeoFenceData> GetGeoFenceData();

        List<ImageOverlayData> GetImageOverlayData();

        List<GPSViewPreset> GetGPSViewPresets();

        GMap.NET.AccessMode AccessMode { get; }
        /// <summary>
        /// Removes every tracked user at once.
        /// </summary>
        void ClearUsers();        
    }
}
