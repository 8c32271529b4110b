using System.Drawing;
using System.Windows.Forms;
using SelvoRix;

namespace GPSDisplay
{
    /// <summary>
    /// The map with its own bar above it: the map type button and the view preset button. The
    /// dispatch controller is the map's.
    /// </summary>
    public class FullGPSControl : UserControl
    {
        private readonly GPSMapControl map = new GPSMapControl();
        private readonly MapTypeDropButton btnMapTypes = new MapTypeDropButton();
        private readonly ViewPresetButton btnViewPresets = new ViewPresetButton();

        public FullGPSControl()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Top;
            bar.Height = 30;
            bar.WrapContents = false;
            btnMapTypes.Size = new Size(150, 26);
            btnViewPresets.Size = new Size(150, 26);
            bar.Controls.Add(btnMapTypes);
            bar.Controls.Add(btnViewPresets);
            map.Dock = DockStyle.Fill;
            Controls.Add(map);
            Controls.Add(bar);

            btnMapTypes.OnMapTypeSelected += new MapTypeSelected(btnMapTypes_OnMapTypeSelected);
            btnViewPresets.OnPresetSelected += new PresetSelected(btnViewPresets_OnPresetSelected);
        }

        public GPSMapControl Map
        {
            get { return map; }
        }

        public IDispatchControl DispatchController
        {
            get { return map.DispatchController; }
            set { map.DispatchController = value; }
        }

        /// <summary>
        /// The map types the button offers.
        /// </summary>
        public MapType[] MapTypes
        {
            get { return btnMapTypes.MapTypes; }
            set { btnMapTypes.MapTypes = value; }
        }

        /// <summary>
        /// Setting it shows that map type on the map.
        /// </summary>
        public MapType SelectedMapType
        {
            get { return btnMapTypes.SelectedMapType; }
            set { btnMapTypes.SelectedMapType = value; }
        }

        /// <summary>
        /// The views the preset button goes to; the first is selected.
        /// </summary>
        public GPSViewPreset[] ViewPresets
        {
            get { return btnViewPresets.Presets; }
            set { btnViewPresets.Presets = value; }
        }

        private void btnMapTypes_OnMapTypeSelected(MapType mapType)
        {
            map.MapType = mapType;
        }

        private void btnViewPresets_OnPresetSelected(ViewItem preset)
        {
            map.GoToPreset(preset);
        }
    }
}
