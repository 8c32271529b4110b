/*
 * Shows a map to move and zoom and a checked list of the supported map types, ticked where the
 * settings' allowed map types hold them. After the dialog closes with OK, the caller reads the
 * area from MapView, MapPosition and MapZoom, and the layers from MapTypes. OK stays enabled only
 * while at least one type is ticked.
 */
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
    /// Chooses the area and map types of an offline map to request: the map's view is the area,
    /// and the ticked map types (at least one) are the layers. It starts with the settings'
    /// allowed map types ticked.
    /// </summary>
    public class OfflineMapSelectorDialog : Form
    {
        private readonly GPSMapControl mapControl;
        private readonly KryptonCheckedListBox lstMapTypes;
        private readonly Button btnOK;

        public OfflineMapSelectorDialog(GPSFileSettings settings)
        {
            Text = "Request Offline Map";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 440);
            Label help = new Label { Dock = DockStyle.Top, Height = 24, Padding = new Padding(6, 6, 6, 0),
                Text = "Move and zoom the map to the area wanted, tick the map types, then press OK." };
            mapControl = new GPSMapControl { Name = "mapControl", Dock = DockStyle.Fill, ShowStatusToolbar = false };
            mapControl.DispatchController = new NullDispatchControl();
            mapControl.Mode = settings.AccessMode;
            mapControl.MapType = settings.SelectedMapType;
            Panel side = new Panel { Dock = DockStyle.Right, Width = 170 };
            lstMapTypes = new KryptonCheckedListBox { Name = "lstMapTypes", Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (MapType type in MapTypeUtil.GetSupportedMapTypes())
            {
                // Allowed map types that the supported list lacks are not shown, so MapTypes can
                // never return them.
                lstMapTypes.Items.Add(new MapTypeWrapper(type), settings.AllowedMapTypesCopy.Contains(type));
            }
            btnOK = new Button { Name = "btnOK", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            // Docking follows the reverse of the order added: Cancel takes the bottom edge first,
            // OK sits above it, and the list fills the rest.
            side.Controls.Add(lstMapTypes);
            side.Controls.Add(btnOK);
            side.Controls.Add(cancel);
            // The help label is added last, so it spans the full width at the top; the side panel
            // then takes the right edge below it, and the map fills what remains.
            Controls.Add(mapControl);
            Controls.Add(side);
            Controls.Add(help);
            AcceptButton = btnOK;
            CancelButton = cancel;
            // ItemCheck fires before the tick changes, so CheckedItems.Count still holds the old
            // count. For example, unticking the only ticked type gives 1 + (-1) = 0, which
            // disables OK.
            lstMapTypes.ItemCheck += (s, e) => btnOK.Enabled = lstMapTypes.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : -1) > 0;
            // The handler is attached only after the items are added, so the starting state is set
            // here.
            btnOK.Enabled = lstMapTypes.CheckedItems.Count > 0;
        }

        /// <summary>
        /// The ticked map types.
        /// </summary>
        public MapType[] MapTypes
        {
            get { return lstMapTypes.CheckedItems.Cast<MapTypeWrapper>().Select(w => w.type).ToArray(); }
        }

        public PointLatLng MapPosition
        {
            get { return mapControl.Position; }
        }

        public RectLatLng MapView
        {
            get { return mapControl.Map.ViewArea; }
        }

        public double MapZoom
        {
            get { return mapControl.Zoom; }
        }
    }
}
