/*
 * Draws a RoutePath as a polyline through the route's points projected onto the map. Map drag, map
 * zoom changes and the route's update-complete event all only set a dirty flag. The next read of
 * InvadateBounds or call to Render then rebuilds the pixel bounding box and the GraphicsPath
 * before using them. Assigning RoutePath moves the update subscription from the old route to the
 * new one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System;

using GMap.NET;
using GMap.NET.WindowsForms.Markers;
using GPSHandler;
using System.Linq;
using GMap.NET.WindowsForms;
using System.Windows.Forms;

namespace GPSDisplay.MapGUI {
   
    public class UserRouteGUI : AbstractRenderable {
        /// <summary>
        /// Pixel coordinates depend on zoom and map position, so any change to those or to the
        /// route makes both bounds and GraphicsPath stale until this flag is handled.
        /// </summary>
        private bool isDirty = false;
        private Rectangle bounds;
        private double strokeWidth;
        private Pen pathPen ;

        private RoutePath routePath;

        public UserRouteGUI(GMapControl map, RoutePath routePath) : base(map) {
            RoutePath = routePath;
            GraphicsPath = new GraphicsPath();
            this.PathPen = new Pen(Color.Black);
            this.PathPen.EndCap = LineCap.Round;
            this.PathPen.StartCap = LineCap.Round;
            this.PathPen.LineJoin = LineJoin.Round;
            this.StrokeWidth = 10.0d;
            // Only drag and zoom events are handled here.
            Map.OnMapDrag += Map_OnMapDrag;

            Map.OnMapZoomChanged += Map_OnMapZoomChanged;

            // Setting the flag makes the first bounds read or render build the path.
            isDirty = true;
        }

        public void MarkDirty() {
            isDirty = true;
        }

        private void Map_OnMapZoomChanged() {
           UpdateGUI();
        }

        private void Map_OnMapDrag() {
            UpdateGUI();
        }

        private void UpdateGUI() {
            isDirty = true;
        }

        /// <summary>
        /// Update the graphics path variable.
        /// </summary>
        private void UpdateGraphicsPath() {
            if(this.RoutePath != null) {
                List<TimestampGPSPoint> points = RoutePath.Points;
                GPoint? prev = null;
                // Reset discards the segments from the previous build so that they are not drawn
                // again after a pan or zoom.
                GraphicsPath.Reset();
                foreach(TimestampGPSPoint p in points) {
                    GPoint localPoint = Map.FromLatLngToLocal(p.Point);
                    if (prev != null) {
                        GPoint prevPoint = prev.Value;

                        // Consecutive points that project to the same pixel add no segment; a
                        // route with a single point yields an empty path.
                        if (prevPoint.X != localPoint.X || prevPoint.Y != localPoint.Y) {
                            GraphicsPath.AddLine((float)prevPoint.X, (float)prevPoint.Y, (float)localPoint.X, (float)localPoint.Y);
                        }
                    }
                    prev = localPoint;
                }
            }
        }

        /// <summary>
        /// Update the current bounds.
        /// </summary>
        private void UpdateBounds() {
            if (this.RoutePath != null) {
                Rectangle? rec = null;
                foreach (TimestampGPSPoint p in RoutePath.Points) {
                    GPoint point = Map.FromLatLngToLocal(p.Point);

                    if (rec != null) {
                        // Unioning 1x1 rectangles gives the pixel bounding box: points (10,20) and
                        // (40,5) give (10,5,31,16).
                        rec = Rectangle.Union(rec.Value, new Rectangle((int)point.X, (int)point.Y, 1, 1));
                    } else {
                        rec = new Rectangle((int)point.X, (int)point.Y, 1, 1);
                    }
                }
                if(rec != null) {
                    bounds = rec.Value;
                }
                else {
                    // A route with no points gives empty bounds. A null RoutePath leaves the
                    // previous bounds unchanged.
                    bounds = Rectangle.Empty;
                }
            }
        }


        public override Rectangle InvadateBounds {
            get {
                if (isDirty) {
                    UpdateBounds();
                    UpdateGraphicsPath();
                    isDirty = false;
                }
                return bounds;
            }
            }

        /// <summary>
        /// Hit-testing uses the bounding box, so a click anywhere inside the box around the route
        /// counts as a hit, even far from the line.
        /// </summary>
        public override bool Contains(int x, int y) {
            return InvadateBounds.Contains(x, y);
        }

        /// <summary>
        /// Gets or sets the path's stroke width.
        /// </summary>
        public double StrokeWidth {
            get { return strokeWidth; }
            set {
                strokeWidth = value;
            }
        }

        private double CalcDistance(GPoint p1, GPoint p2) {
            var xDist = p1.X - p2.X;
            var yDist = p1.Y - p2.Y;

            return Math.Sqrt((double)(xDist * xDist) + (double)(yDist * yDist));
        }

        public Pen PathPen {
            get { return pathPen; }
            set {
                if (value == null) {
                    // Rejecting null keeps Render's unconditional DrawPath(PathPen, ...) call
                    // valid.
                    throw new ArgumentNullException("Path pen cannot be null.");
                }
                pathPen = value;
            }
        }

        public Pen PathBorderPen { get; set; }

        public RoutePath RoutePath {
            get { return routePath; }
            set {
                // Unsubscribing from the previous route first means a replaced route no longer
                // marks this GUI dirty.
                if(routePath != null) {
                    routePath.OnRouteUpdatesComplete -= routePath_OnRouteUpdatesComplete;
                }
                routePath = value;
                if(routePath != null) {
                    routePath.OnRouteUpdatesComplete += routePath_OnRouteUpdatesComplete;
                }
            }
        }

        

        private void routePath_OnRouteUpdatesComplete(RoutePath path) {
            UpdateGUI();
        }

        /// <summary>
        /// Gets or set the graphics path.
        /// </summary>
        private GraphicsPath GraphicsPath { get; set; }


        public override void Render(Graphics g) {
            if (IsVisible) {
                if (isDirty) {
                    UpdateBounds();
                    UpdateGraphicsPath();
                    isDirty = false;
                }
                // The border pen is drawn first, so the main pen paints over its centre.
                if (PathBorderPen != null) {
                    g.DrawPath(PathBorderPen, GraphicsPath);
                }

                g.DrawPath(PathPen, GraphicsPath);
            }
        }

        public override void Dispose() {
            // Setting RoutePath to null goes through the setter, which removes the route-update
            // subscription.
            PathPen.Dispose();pathPen = null;
            GraphicsPath.Dispose();GraphicsPath = null;
            RoutePath = null;
        }
    }
}
