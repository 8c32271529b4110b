/*
 * Builds a road-following fence from map clicks. The first click sets a start point. Each later
 * click sends a request for the road route from the last waypoint to the clicked point, and the
 * route that comes back is added as a segment on the UI thread. The fields start, lastWaypoint,
 * segments and pendingRequests are shared by the click handlers, the buttons and the route
 * callback. Every change goes through changed(), which redraws a fence built from the current
 * segments and size and updates the hint. SettingsToForm works out start and lastWaypoint from the
 * loaded segments, and FormToSettings writes the segments, points and size back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GMap.NET;
using GPSDisplay.MapGUI;
using GPSHandler;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    /// <summary>
    /// Edits a route fence on the map: the first click sets where the route starts (its handle
    /// can be dragged), each further click asks the route manager for the road route from the
    /// last waypoint and adds it as a segment. The segments are kept in order; the buttons take
    /// back the last segment or the whole route. The size is the fence's distance from the route.
    /// </summary>
    public class GeoFenceRouteEditorControl : MapEditorControl, ISettingsControl<GeoFenceRouteData>
    {
        private readonly RouteRequestManager routeRequests;
        private readonly GeoFenceRouteData fence;
        private readonly KryptonNumericUpDown spnSize;
        private readonly KryptonLabel lblName;
        private readonly MapHandleEditor editor;
        private List<RouteData> segments = new List<RouteData>();
        private PointLatLng? start;
        private PointLatLng? lastWaypoint;
        private int pendingRequests;

        public GeoFenceRouteEditorControl(GPSFileSettings settings, RouteRequestManager routeRequests, GeoFenceRouteData fence)
            : base(settings, 2)
        {
            this.routeRequests = routeRequests;
            this.fence = fence;
            spnSize = PanelLayout.AddRow(fields, 0, "Size (km):", new KryptonNumericUpDown { Name = "spnSize", DecimalPlaces = 3, Minimum = 0.01m, Maximum = 50, Increment = 0.1m }, 80, 90);
            spnSize.ValueChanged += (s, e) => changed();
            lblName = new KryptonLabel { Location = new System.Drawing.Point(200, 12), Size = new System.Drawing.Size(300, 20) };
            fields.Controls.Add(lblName);
            AddButton(1, 10, "Remove Last Segment", removeLast_Click);
            // Clearing start as well as lastWaypoint means the next click sets a new start instead
            // of requesting a route.
            AddButton(1, 170, "Clear Route", (s, e) => { segments.Clear(); start = null; lastWaypoint = null; changed(); });
            // The start handle exists only while start is set and no segment has been added yet,
            // so the start can be dragged only before the first segment arrives.
            editor = new MapHandleEditor(mapControl, () => segments.Count == 0 && start.HasValue ? new[] { start.Value } : new PointLatLng[0]);
            editor.OnClicked += addWaypoint;
            editor.OnHandleMoved += (i, p) => { start = lastWaypoint = p; changed(); };
        }

        public void SetFenceName(string name)
        {
            lblName.Values.Text = "Route: " + name;
        }

        private void addWaypoint(PointLatLng point)
        {
            if (!lastWaypoint.HasValue)
            {
                start = lastWaypoint = point;
                changed();
                return;
            }
            GPSRoute leg = new GPSRoute(new List<TimestampGPSPoint>
            {
                new TimestampGPSPoint(lastWaypoint.Value, DateTime.Now, null),
                new TimestampGPSPoint(point, DateTime.Now, null)
            });
            // The waypoint moves on before the route returns, so quick further clicks each
            // continue from the last clicked point.
            lastWaypoint = point;
            // Counts unanswered requests; while it is above zero the hint says the route is being
            // found.
            pendingRequests++;
            changed();
            routeRequests.RequestRoute(new RouteRequest(leg, routeResolved));
        }

        /// <summary>
        /// Called on the route manager's thread; the segment is added on the UI thread.
        /// </summary>
        private void routeResolved(MapRoute route, RouteRequest request)
        {
            // BeginInvoke needs a window handle, so a reply that arrives after the control is
            // closed is dropped.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                pendingRequests--;
                // A route with fewer than two points adds no segment, but the counter still goes
                // down so the hint moves on.
                if (route != null && route.Points.Count > 1)
                {
                    segments.Add(new RouteData(route.Points));
                }
                changed();
            }));
        }

        private void removeLast_Click(object sender, EventArgs e)
        {
            if (segments.Count > 0)
            {
                segments.RemoveAt(segments.Count - 1);
                // After an undo the next leg starts at the end of the previous segment, or at
                // start once no segments remain.
                lastWaypoint = segments.Count > 0 ? ToLatLng(segments.Last().LastPoint) : start;
                changed();
            }
        }

        /// <summary>
        /// The fence as edited: its name and colour with the edited segments and size.
        /// </summary>
        private GeoFenceRouteData edited()
        {
            return new GeoFenceRouteData(fence.Name, fence.Color, segments, (double)spnSize.Value);
        }

        private void changed()
        {
            editor.Redraw(new GeoFenceRoute(mapControl.Map, edited()));
            // The pending message takes priority, so it shows even before a start has been set.
            lblInfo.Values.Text = pendingRequests > 0 ? "Finding the route..."
                : !start.HasValue ? "Click the map where the route starts."
                : "Click the map to add the route to the next waypoint.";
        }

        public void SettingsToForm(GeoFenceRouteData settingsObject)
        {
            SetFenceName(settingsObject.Name);
            segments = settingsObject.RouteSegmentsCopy;
            start = segments.Count > 0 ? ToLatLng(segments[0].FirstPoint) : (PointLatLng?)null;
            lastWaypoint = segments.Count > 0 ? ToLatLng(segments.Last().LastPoint) : (PointLatLng?)null;
            // Keeps the stored size within the spinner's 0.01 to 50 range: 0 shows as 0.01 and 80
            // as 50.
            spnSize.Value = Math.Max(spnSize.Minimum, Math.Min(spnSize.Maximum, (decimal)settingsObject.SizeInKilometers));
            FitTo(settingsObject.Points.Select(ToLatLng));
            changed();
        }

        public void FormToSettings(GeoFenceRouteData settingsObject)
        {
            GeoFenceRouteData route = edited();
            settingsObject.RouteSegmentsCopy = route.RouteSegmentsCopy;
            // The points come from the fence built by edited(), not from the segments list
            // directly.
            settingsObject.Points = route.Points;
            settingsObject.SizeInKilometers = route.SizeInKilometers;
        }
    }
}
