using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DispatchCore.UserManager;
using GMap.NET.WindowsForms;
using GPSHandler;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// What the map draws for one subscriber: the marker, the route and the history markers along
    /// it, and their styling as the subscriber is selected or hovered. The route and history
    /// markers show only while the subscriber is selected or hovered.
    /// </summary>
    public class GPSUserGUIData
    {
        private const int SELECTED_Z_ORDER = 2;
        private const int HOVERED_Z_ORDER = 1;
        private const int OPAQUE = 255;
        private const int HOVER_ALPHA = 150;
        private const int TRANSPARENT_ALPHA = 70;
        private static readonly Color ROUTE_COLOR = Color.RoyalBlue;

        public GPSUserGUIData(GPSUser user, GMapControl map, DispatchSubscriberList subscriberList,
            SubscriberGPSStatusManager statusManager)
            {
            GPSUser = user;
            UserMarker = new UserMarker(map, user, subscriberList, statusManager);
            RouteGUI = new UserRouteGUI(map, user.RouteHistory);
            PathMarkers = new RenderableGroup<HistoryEventMarker>(map);
            Unselect();
        }

        public GPSUser GPSUser { get; private set; }

        public UserMarker UserMarker { get; private set; }

        public UserRouteGUI RouteGUI { get; private set; }

        public RenderableGroup<HistoryEventMarker> PathMarkers { get; private set; }

        /// <summary>
        /// The newest history marker; it gets its route when the next route arrives.
        /// </summary>
        public HistoryEventMarker MostRecentMarker { get; set; }

        /// <summary>
        /// Draws the subscriber on top of the others, with an opaque route when routes is set and
        /// its history markers when events is set.
        /// </summary>
        public void Select(bool events, bool routes)
        {
            Highlight(UserMarkerState.Selected, SELECTED_Z_ORDER, OPAQUE, events, routes);
        }

        public void Unselect()
        {
            Highlight(UserMarkerState.Normal, UserMarker.DEFAULT_Z_ORDER, OPAQUE, false, false);
        }

        /// <summary>
        /// Like Select, one level lower and with a see-through route.
        /// </summary>
        public void Hover(bool events, bool routes)
        {
            Highlight(UserMarkerState.Hovered, HOVERED_Z_ORDER, HOVER_ALPHA, events, routes);
        }

        public void Unhover()
        {
            Unselect();
        }

        /// <summary>
        /// The selected route drawn solid again.
        /// </summary>
        public void SelectedWithOpaqueRoute()
        {
            SetRouteAlpha(OPAQUE);
        }

        /// <summary>
        /// The selected route faded, so the map under it shows while it is dragged.
        /// </summary>
        public void SelectedWithTransparentRoute()
        {
            SetRouteAlpha(TRANSPARENT_ALPHA);
        }

        /// <summary>
        /// Takes the history markers of that route off the path and returns them.
        /// </summary>
        public List<HistoryEventMarker> RemoveHistoryMarkersFor(GPSRoute route)
        {
            List<HistoryEventMarker> removed = new List<HistoryEventMarker>();
            foreach (HistoryEventMarker marker in PathMarkers.ToArray())
            {
                if (marker.Route != null && marker.Route.Equals(route))
                {
                    PathMarkers.Remove(marker);
                    removed.Add(marker);
                }
            }
            if (removed.Contains(MostRecentMarker))
            {
                MostRecentMarker = null;
            }
            return removed;
        }

        private void Highlight(UserMarkerState state, int zOrder, int routeAlpha, bool events, bool routes)
        {
            UserMarker.State = state;
            UserMarker.ZOrder = zOrder;
            RouteGUI.IsVisible = routes;
            PathMarkers.IsVisible = events;
            SetRouteAlpha(routeAlpha);
        }

        /// <summary>
        /// The route is a coloured line inside a darker outline, both at this alpha. The pens
        /// replaced are left to the garbage collector, because a paint on another thread may still
        /// be using them.
        /// </summary>
        private void SetRouteAlpha(int alpha)
        {
            float width = (float)RouteGUI.StrokeWidth;
            RouteGUI.PathBorderPen = CreateRoutePen(Color.FromArgb(alpha, Color.MidnightBlue), width);
            RouteGUI.PathPen = CreateRoutePen(Color.FromArgb(alpha, ROUTE_COLOR), width - 4f);
        }

        private static Pen CreateRoutePen(Color color, float width)
        {
            Pen pen = new Pen(color, width);
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            pen.LineJoin = LineJoin.Round;
            return pen;
        }
    }
}
