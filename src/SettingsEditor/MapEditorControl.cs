using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GMap.NET;
using GPSDisplay;
using SelvoRix;

namespace SettingsEditor
{
    /// <summary>
    /// The layout the map-based GPS panels share: rows of fields at the top, a line of help or
    /// error text under them and the map, in the settings' map type and access mode, below.
    /// </summary>
    public class MapEditorControl : UserControl
    {
        protected readonly GPSFileSettings settings;
        protected readonly Panel fields;
        protected readonly KryptonLabel lblInfo;
        protected readonly GPSMapControl mapControl;

        protected MapEditorControl(GPSFileSettings settings, int fieldRows)
        {
            this.settings = settings;
            Size = new Size(520, 480);
            MinimumSize = new Size(420, 360);
            fields = new Panel { Dock = DockStyle.Top, Height = 14 + fieldRows * 30 };
            lblInfo = new KryptonLabel { Name = "lblInfo", Dock = DockStyle.Top, Height = 22 };
            mapControl = new GPSMapControl { Name = "mapControl", Dock = DockStyle.Fill, ShowStatusToolbar = false };
            mapControl.DispatchController = new NullDispatchControl();
            if (settings != null)
            {
                mapControl.Mode = settings.AccessMode;
                mapControl.MapType = settings.SelectedMapType;
            }
            Controls.Add(mapControl);
            Controls.Add(lblInfo);
            Controls.Add(fields);
        }

        /// <summary>
        /// A button (named by its text) in the given row of the fields, at the given left edge.
        /// </summary>
        protected KryptonButton AddButton(int row, int left, string text, System.EventHandler click)
        {
            KryptonButton button = new KryptonButton { Name = text, Location = new Point(left, 8 + row * 30), Size = new Size(150, 26) };
            button.Values.Text = text;
            button.Click += click;
            fields.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Shows the points on the map; with none the map stays where it is.
        /// </summary>
        protected void FitTo(IEnumerable<PointLatLng> points)
        {
            PointLatLng[] all = points.ToArray();
            if (all.Length > 0)
            {
                mapControl.CenterRectangle(mapControl.CreateRectFromPoints(all));
            }
        }

        protected static PointLatLng ToLatLng(PointDoubleData point)
        {
            return new PointLatLng(point.x, point.y);
        }

        protected static PointDoubleData ToPoint(PointLatLng point)
        {
            return new PointDoubleData(point.Lat, point.Lng);
        }
    }
}
