/*
 * Keeps the image path, a private copy of the picture, the transparency and two corners in fields,
 * and redraws the overlay on the map after each edit through changed. SettingsToForm fills the
 * fields with the loading flag set, so the name box's change does not raise OnRenamed, then
 * centres the map on the corners. FormToSettings writes every field back, including a path whose
 * image could not be read. The control owns the decoded picture: a new one disposes the old, and
 * disposing the control disposes the last.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GMap.NET;
using GPSDisplay.MapGUI;
using SelvoRix;

namespace SettingsEditor
{
    /// <summary>
    /// Edits an image overlay: the image file, its name, how see-through it is, and where it
    /// lies, by dragging its two corner handles on the map.
    /// </summary>
    public class ImageOverlayEditor : MapEditorControl, ISettingsControl<ImageOverlayData>
    {
        /// <summary>
        /// Raised with the text the overlay's node shows (the name, else the image's file name)
        /// when the name or the image changes.
        /// </summary>
        public event Rename OnRenamed;

        private readonly KryptonTextBox txtImage;
        private readonly KryptonTextBox txtName;
        private readonly KryptonNumericUpDown spnTransparency;
        private readonly MapHandleEditor editor;
        /// <summary>
        /// Index 0 is the top-left and 1 the bottom-right corner. The handle editor's callback
        /// reads this field each time, so it sees the array that SettingsToForm puts in its place.
        /// </summary>
        private PointLatLng[] corners = new PointLatLng[2];
        private string imagePath;
        private Image picture;
        private bool loading;

        public ImageOverlayEditor(GPSFileSettings settings, ImageOverlayData data)
            : base(settings, 3)
        {
            txtImage = PanelLayout.AddRow(fields, 0, "Image:", new KryptonTextBox { Name = "txtImage", ReadOnly = true }, 90, 260);
            AddButton(0, 360, "Browse...", browse_Click);
            txtName = PanelLayout.AddRow(fields, 1, "Name:", new KryptonTextBox { Name = "txtName" }, 90, 260);
            txtName.TextChanged += (s, e) => renamed();
            // The minimum stays at the control's default of 0, so the box covers 0 to 100 percent.
            spnTransparency = PanelLayout.AddRow(fields, 2, "Transparency %:", new KryptonNumericUpDown { Name = "spnTransparency", Maximum = 100 }, 90, 70);
            spnTransparency.ValueChanged += (s, e) => changed();
            editor = new MapHandleEditor(mapControl, () => corners);
            editor.OnHandleMoved += (i, p) => { corners[i] = p; changed(); };
            lblInfo.Values.Text = "Drag the corner handles to place the image.";
            // Frees the last picture copy along with the control.
            Disposed += (s, e) => setPicture(null);
        }

        private void browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Choose the overlay image";
                dialog.Filter = "Images|*.png;*.jpg;*.jpeg;*.gif;*.bmp|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // After a new file, renamed and changed run so that the node's text (when the
                    // name is blank) and the map follow it.
                    setImage(dialog.FileName);
                    renamed();
                    changed();
                }
            }
        }

        /// <summary>
        /// Shows the image file, or the missing-image picture when it cannot be read.
        /// </summary>
        private void setImage(string path)
        {
            imagePath = path;
            // A missing file shows "(no image)", but imagePath keeps the chosen path, and
            // FormToSettings saves that path.
            txtImage.Text = File.Exists(path) ? path : "(no image)";
            Image image = null;
            // A read failure of any kind leaves image null, and changed then draws
            // ImageGUI.MISSING_IMAGE instead.
            try
            {
                // Copied, so the file is not held open.
                using (Image file = Image.FromFile(path))
                {
                    image = new Bitmap(file);
                }
            }
            catch (Exception)
            {
            }
            setPicture(image);
        }

        private void setPicture(Image image)
        {
            if (picture != null)
            {
                // Each new picture is a fresh copy from setImage, so the old one can be freed
                // here.
                picture.Dispose();
            }
            picture = image;
        }

        private void renamed()
        {
            if (!loading && OnRenamed != null)
            {
                string name = txtName.Text.Trim();
                // A blank name falls back to the image's file name, so a path ending in "site.png"
                // gives "site.png".
                OnRenamed(name.Length > 0 ? name : Path.GetFileName(imagePath));
            }
        }

        private void changed()
        {
            ImageWrapper wrapper = new ImageWrapper(picture ?? ImageGUI.MISSING_IMAGE) { Opacity = opacity() };
            editor.Redraw(new ImageGUI(mapControl.Map, wrapper, corners[0].Lat, corners[0].Lng, corners[1].Lat, corners[1].Lng, txtName.Text.Trim()));
        }

        private float opacity()
        {
            // For example, 25 percent transparency gives an opacity of 0.75.
            return 1f - (float)spnTransparency.Value / 100f;
        }

        public void SettingsToForm(ImageOverlayData settingsObject)
        {
            loading = true;
            setImage(settingsObject.ImagePath);
            txtName.Text = settingsObject.name ?? "";
            // Stored opacity is clamped to 0..1 before conversion: 0.8 shows as 20 percent, and
            // 1.5 shows as 0.
            spnTransparency.Value = (decimal)Math.Round(Math.Max(0, Math.Min(1, 1 - settingsObject.Opacity)) * 100);
            corners = new[] { ToLatLng(settingsObject.TopLeft), ToLatLng(settingsObject.BottomRight) };
            loading = false;
            // The map is centred on the two corners before the overlay is drawn there.
            FitTo(corners);
            changed();
        }

        public void FormToSettings(ImageOverlayData settingsObject)
        {
            settingsObject.ImagePath = imagePath;
            settingsObject.name = txtName.Text.Trim();
            settingsObject.Opacity = opacity();
            settingsObject.TopLeft = ToPoint(corners[0]);
            settingsObject.BottomRight = ToPoint(corners[1]);
        }
    }
}
