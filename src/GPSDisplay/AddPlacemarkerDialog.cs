/*
 * Builds a fixed-size dialog in code around a placemarker control with OK and Cancel buttons. Each
 * name, bubble or radius change from the control updates the given marker at once and repaints the
 * map, so the user sees the marker change while editing. After the dialog closes, callers read the
 * chosen values back through the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GPSDisplay.MapGUI;
using SelvoRix;

namespace GPSDisplay
{
    /// <summary>
    /// Asks for a new place marker's name, bubble and radius, showing each change on the marker
    /// being placed on the map. OK is enabled once the marker has a name.
    /// </summary>
    public class AddPlacemarkerDialog : Form
    {
        private readonly PlacemarkerDialogControl placemarker = new PlacemarkerDialogControl();
        private readonly Button ok = new Button();

        public AddPlacemarkerDialog(GPSMapControl map, LabeledMarkerGUI marker)
        {
            Text = "Add Place Marker";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(320, 230);
            placemarker.SetBounds(0, 0, 320, 185);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            // OK stays disabled until the name handler first sees a non-blank name.
            ok.Enabled = false;
            ok.SetBounds(150, 195, 75, 26);
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(235, 195, 75, 26);
            // Enter and Esc act on these buttons, and each button's DialogResult closes the dialog
            // with that result.
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { placemarker, ok, cancel });

            placemarker.OnNameChanged += (sender, e) =>
            {
                // A name of only spaces trims to length 0 and keeps OK disabled, but the marker
                // still shows the untrimmed text.
                ok.Enabled = DisplayName.Trim().Length > 0;
                marker.Text = DisplayName;
                map.Invalidate(true);
            };
            placemarker.OnImageChanged += (sender, image) =>
            {
                // The image is built again from the selected bubble and does not use the handler's
                // argument.
                marker.Image = new ImageWrapper(CommonImages.GetMapBubble(SelectedMapBubble));
                map.Invalidate(true);
            };
            placemarker.OnRadiusChanged += (sender, radius) =>
            {
                // Treats the control's radius as kilometres and converts it to the GPS
                // controller's output unit; with miles as that unit, 2 becomes about 1.24.
                marker.Radius = DistanceConvertUtil.GetConvertFor(DistanceUnit.Kilometer).Convert(radius, map.DispatchController.GPSController.DistanceConversion.OutputUnits);
                map.Invalidate(true);
            };
        }

        /// <summary>
        /// The marker's opacity, from 0 to 1.
        /// </summary>
        public new double Opacity
        {
            // Because of "new", this property is used only when the dialog is referenced as this
            // type, and reading it never changes the form's own opacity.
            get { return placemarker.Opacity; }
        }

        /// <summary>
        /// In the map's distance unit.
        /// </summary>
        public double Radius
        {
            get { return placemarker.Radius; }
        }

        public MapBubble SelectedMapBubble
        {
            get { return placemarker.SelectedMapBubble; }
        }

        public string DisplayName
        {
            get { return placemarker.DisplayName; }
        }
    }
}
