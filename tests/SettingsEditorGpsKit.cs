using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GMap.NET;
using GPSDisplay;
using GPSDisplay.MapGUI;
using GPSHandler;

namespace SelvoRix.Tests
{
    /// <summary>
    /// For the GPS editor tests: settings files with a GPS part, the mouse on a map, and the Quick
    /// Map of GPSDisplay on a saved file.
    /// </summary>
    public static class SettingsEditorGpsKit
    {
        /// <summary>
        /// A settings file with one gateway (none listening unless given), two allowed map types
        /// and whatever more adds.
        /// </summary>
        public static string WriteSettings(TestFolder folder, string gateway = "127.0.0.1:1", System.Action<DispatchFileSettings> more = null)
        {
            string path = folder.File("settings.txt");
            DispatchFileSettings settings = new DispatchFileSettings(path);
            settings.gateways = new List<GatewayConnectionSettings> { new GatewayConnectionSettings(gateway, "0.0.0.0", "", new SharedProperties(), 0) };
            settings.gpsSettings.SetAllowedMapTypes(new[] { MapType.Google_Map, MapType.OpenStreet_Map });
            settings.gpsSettings.SelectedMapType = MapType.OpenStreet_Map;
            if (more != null)
            {
                more(settings);
            }
            settings.SaveSettings();
            return path;
        }

        public static DispatchFileSettings Reload(string path)
        {
            DispatchFileSettings settings = new DispatchFileSettings(path);
            settings.LoadSettings();
            return settings;
        }

        /// <summary>
        /// GPSDisplay's Quick Map on the saved file, with its GPS engine, behind the licence check
        /// with a full licence; not connected to gateways.
        /// </summary>
        public static GPSForm OpenQuickMap(string path, TestFolder folder)
        {
            DispatchFileSettings settings = Reload(path);
            DispatchController controller = new DispatchController(null) { Username = "dispatcher" };
            controller.SetLicense(SettingsEditorWindow.FullLicense);
            controller.GPSController = new DefaultGPSControl(settings.gpsSettings, controller.DispatchUserList, new NullReverseGeocoder(), folder.Path);
            GPSForm form = new GPSForm(controller);
            form.FormClosed += delegate { controller.Shutdown(); };
            form.Show();
            FormRunner.PumpUntil(() => false, 1);
            return form;
        }

        public static GPSMapControl MapOf(Control parent)
        {
            return FormRunner.Find<GPSMapControl>(parent).First();
        }

        /// <summary>
        /// The renderables of one of the map's layers (a private group, e.g. "geofenceGroup").
        /// </summary>
        public static List<IRenderable> Layer(GPSMapControl map, string group)
        {
            return FormRunner.Field<System.Collections.IList>(FormRunner.Field<object>(map, group), "renderableList").Cast<IRenderable>().ToList();
        }

        public static System.Drawing.Point Local(GPSMapControl map, PointLatLng at)
        {
            GPoint p = map.Map.FromLatLngToLocal(at);
            return new System.Drawing.Point((int)p.X, (int)p.Y);
        }

        /// <summary>
        /// Presses the left button at one position of the map, moves to another and lets go there.
        /// </summary>
        public static void Drag(GPSMapControl map, PointLatLng from, PointLatLng to)
        {
            System.Drawing.Point a = Local(map, from), b = Local(map, to);
            FormRunner.Call(map.Map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
            FormRunner.Call(map.Map, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (a.X + b.X) / 2, (a.Y + b.Y) / 2, 0));
            FormRunner.Call(map.Map, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
            FormRunner.Call(map.Map, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
            Application.DoEvents();
        }

        public static void Click(GPSMapControl map, PointLatLng at)
        {
            Drag(map, at, at);
        }
    }
}
