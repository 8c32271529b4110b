/*
 * Declares the contracts shared across the GPS code: the geocoder, fence, route resolver and point
 * filter interfaces, the delegate signatures for user, route, history event, fence and settings
 * notifications, and a few small enums. Nothing here holds logic; the delegates fix the argument
 * order handlers receive. Most pairs pass the old value before the new one, as RouteModified and
 * PositionChanged do, but GPSSettingsChanged passes the new settings first. Parallel sets exist
 * for the same kinds of change, some keyed by GPSUser and some by RoutePath.
 */
using System;
using GMap.NET;
using SelvoRix;

namespace GPSHandler
{
    /// <summary>
    /// Converts in both directions between positions and addresses, and also lists parcel outlines
    /// and known address positions inside a map rectangle.
    /// </summary>
    public interface IReverseGeocoder
    {
        /// <summary>
        /// The hint lets a caller pick among the GeocodeAccuracyHint values, Fast, Precise or
        /// Address, when turning a position into an address.
        /// </summary>
        Address LocationToAddress(GeocodeAccuracyHint accuracyHint, Location loc);
        Location AddressToLocation(Address address);

        /// <summary>
        /// The address with its position filled in; changed tells whether the geocoder also
        /// corrected the address itself.
        /// </summary>
        Address AddressToLocation(Address address, ref bool changed);

        /// <summary>
        /// Outlines of the land parcels inside rect, at most max of them.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeoPolygon> GetParcelsInRect(RectLatLng rect, int max);

        /// <summary>
        /// Positions of the known street addresses inside rect, at most max of them.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeoLocation> GetAddressesInRect(RectLatLng rect, int max);
    }

    /// <summary>
    /// Exposes the underlying history event of whatever object implements it.
    /// </summary>
    public interface IHistoryEventWrapper { TurboVUi.HistoryEventV2 HistoryEvent { get; } }

    public delegate void UserHistoryEventAdded(GPSUser user, GPSPositionedHistoryEvent state);
    public delegate void UserHistoryEventRemoved(GPSUser user, GPSPositionedHistoryEvent state);

    public delegate void RouteAdded(GPSUser user, GPSRoute route); 
    public delegate void RouteRemoved(GPSUser user, GPSRoute route); 
    public delegate void RouteModified(GPSUser user, GPSRoute oldRoute, GPSRoute newRoute); 

    public delegate void HistoryEventAdded(RoutePath history, GPSPositionedHistoryEvent historyEvent); 
    public delegate void HistoryEventRemoved(RoutePath history, GPSPositionedHistoryEvent historyEvent);

    /// <summary>
    /// Note the order: new settings first, old settings second, unlike the route and position
    /// delegates.
    /// </summary>
    public delegate void GPSSettingsChanged(GPSFileSettings newSettings, GPSFileSettings oldSettings);

    /// <summary>
    /// Indicates whether priority should be given to faster responses or to better 
    /// accuracy of geocoded reverse locations.
    /// </summary>
    public enum GeocodeAccuracyHint { Fast, Precise, Address }

    public enum PayloadFormat { XML, JSON, SDF, HTML }

    /// <summary>
    /// Receives the previous position first and the new one second.
    /// </summary>
    public delegate void PositionChanged(PointLatLng oldPos, PointLatLng newPos);

    public delegate void UserGPSRouteAdded(GPSUser user, GPSRoute route);
    public delegate void UserGPSRouteRemoved(GPSUser user, GPSRoute route);
    public delegate void UserGPSRouteModified(GPSUser user, GPSRoute oldRoute, GPSRoute newRoute);

    public delegate void GPSRouteAdded(RoutePath history, GPSRoute route);
    public delegate void GPSRouteRemoved(RoutePath history, GPSRoute route);
    public delegate void GPSRouteModified(RoutePath history, GPSRoute oldRoute, GPSRoute newRoute);

    public delegate void GPSFrequencyChanged(GPSUser user);

    public delegate void GPSFrequencyStatusChanged(GPSUser user);

    public delegate void UserHistoryPointAdded(GPSUser user, TimestampGPSPoint point); 
    public delegate void UserHistoryPointRemoved(GPSUser user, TimestampGPSPoint point); 

    public delegate void MajorRoutePointAdded(RoutePath history, GPSRoute route, TimestampGPSPoint point);
    public delegate void MajorRoutePointRemoved(RoutePath history, GPSRoute route, TimestampGPSPoint point);

    /// <summary>
    /// Carries the status arguments, the position as float latitude and longitude, and how long the
    /// subscriber had been stopped.
    /// </summary>
    public delegate void ExitStoppedState(SubscriberGPSStatusEventArgs status, float lat, float lon, TimeSpan stoppedFor);

    public delegate void FenceConditionAdded(AbstractFenceConditionLogic fenceCondition);
    public delegate void FenceConditionRemoved(AbstractFenceConditionLogic fenceCondition);

    public enum UpdateType { ACTION_ADD, ACTION_REMOVE, ACTION_CHANGE }

    /// <summary>
    /// A named area that answers whether a coordinate pair falls inside it.
    /// </summary>
    public interface IGeoFence
    {
        string Name { get; }
        bool HitTest(double x, double y);
    }

    public interface IGPSRouteResolver
    {
        /// <summary>
        /// Turns two positions into a MapRoute; RouteRequestManager calls it from its worker
        /// thread.
        /// </summary>
        MapRoute ResolveRoute(PointLatLng start, PointLatLng end);
    }

    public interface IGPSPointFilter
    {
        /// <summary>
        /// Returns true when the new fix should be dropped, judged from the previous fix, the new
        /// fix and the speed the device reported.
        /// </summary>
        bool DiscardPoint(double lastLat, double lastLng, double lat, double lng, double reportedMPH);
    }
}
