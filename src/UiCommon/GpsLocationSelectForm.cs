/*
 * A dialog for picking a map position and zoom, built around a GMap control that starts at zoom 4
 * centred on (39.5, -98.35), with a position label docked on top and an OK/Cancel row at the
 * bottom. The caller reads Position and Zoom after it closes. The map's position-changed and
 * zoom-changed events keep the label current. MouseDown records where a press began so that
 * MouseUp can tell a click from a drag, and only a click recentres the map.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;

namespace UiCommon.Settings
{
    /// <summary>
    /// Picks a location on a map: the position under the cross in the middle of the map, and the
    /// map's zoom. Dragging moves the map; a click brings the point clicked under the cross.
    /// </summary>
    public class GpsLocationSelectForm : Form
    {
        private readonly GMapControl map;
        private readonly Label lblPosition;
        private Point pressedAt;

        public GpsLocationSelectForm()
        {
            Text = "Select GPS Location";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 420);
            map = new GMapControl
            {
                Name = "map", Dock = DockStyle.Fill, MapProvider = GoogleMapProvider.Instance, DragButton = MouseButtons.Left,
                MinZoom = 1, MaxZoom = 20, ShowCenter = true, MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter
            };
            map.Zoom = 4;
            map.Position = new PointLatLng(39.5, -98.35);
            // Saves the press point for map_MouseUp, which compares it with the release point.
            map.MouseDown += (s, e) => pressedAt = e.Location;
            map.MouseUp += map_MouseUp;
            map.OnPositionChanged += p => showPosition();
            map.OnMapZoomChanged += showPosition;
            lblPosition = new Label { Dock = DockStyle.Top, Height = 24, Padding = new Padding(6, 6, 6, 0) };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            // With FlowDirection RightToLeft, the first button added sits rightmost, so Cancel
            // ends up on the right and OK to its left.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // The map is added first, so it is docked last and its Fill takes only the space that
            // the label and button row leave.
            Controls.Add(map);
            Controls.Add(lblPosition);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // The handlers were attached after the starting zoom and position were set, so no
            // event has filled the label yet.
            showPosition();
        }

        /// <summary>
        /// The location chosen: the centre of the map.
        /// </summary>
        public PointLatLng Position
        {
            get { return map.Position; }
            set { map.Position = value; }
        }

        public double Zoom
        {
            get { return map.Zoom; }
            set { map.Zoom = value; }
        }

        private void map_MouseUp(object sender, MouseEventArgs e)
        {
            // Counts as a click only if the left button moved at most 3 pixels on each axis. A
            // press at (100,100) released at (103,98) recentres the map, while a release at
            // (104,100) counts as a drag, which the left DragButton has already applied.
            if (e.Button == MouseButtons.Left && Math.Abs(e.X - pressedAt.X) <= 3 && Math.Abs(e.Y - pressedAt.Y) <= 3)
            {
                // Moving the clicked point to the centre puts it under the ShowCenter cross, and
                // OnPositionChanged then refreshes the label.
                map.Position = map.FromLocalToLatLng(e.X, e.Y);
            }
        }

        private void showPosition()
        {
            // The invariant culture keeps '.' as the decimal mark in every locale, and five
            // decimals turn 39.5 into "39.50000".
            lblPosition.Text = string.Format(CultureInfo.InvariantCulture, "Location: {0:0.00000}, {1:0.00000}   Zoom: {2}",
                map.Position.Lat, map.Position.Lng, map.Zoom);
        }
    }
}
