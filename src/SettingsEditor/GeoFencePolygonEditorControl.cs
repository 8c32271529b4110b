using System;
using System.Collections.Generic;
using System.Linq;
using ComponentFactory.Krypton.Toolkit;
using GMap.NET;
using GPSDisplay.MapGUI;
using SelvoRix;

namespace SettingsEditor
{
    /// <summary>
    /// Edits a polygon fence on the map: a click adds a corner after the last, a corner's handle
    /// drags it, and the buttons take back the last corner or all of them. The name must differ
    /// from every other fence's. A polygon needs three corners: with fewer the fence keeps the
    /// corners it had.
    /// </summary>
    public class GeoFencePolygonEditorControl : MapEditorControl, ISettingsControl<GeoFenceData>
    {
        private const int MIN_POINTS = 3;

        /// <summary>
        /// Raised with the new name when a name typed in the panel is accepted.
        /// </summary>
        public event Rename OnRenamed;

        private readonly GeoFenceData fence;
        private readonly KryptonTextBox txtName;
        private readonly MapHandleEditor editor;
        private List<PointLatLng> points = new List<PointLatLng>();
        private bool settingName;

        public GeoFencePolygonEditorControl(GPSFileSettings settings, GeoFenceData fence)
            : base(settings, 2)
        {
            this.fence = fence;
            txtName = PanelLayout.AddRow(fields, 0, "Name:", new KryptonTextBox { Name = "txtName" }, 60, 250);
            txtName.TextChanged += txtName_TextChanged;
            AddButton(1, 10, "Remove Last Point", (s, e) => { if (points.Count > 0) points.RemoveAt(points.Count - 1); changed(); });
            AddButton(1, 170, "Clear Points", (s, e) => { points.Clear(); changed(); });
            editor = new MapHandleEditor(mapControl, () => points);
            editor.OnClicked += p => { points.Add(p); changed(); };
            editor.OnHandleMoved += (i, p) => { points[i] = p; changed(); };
        }

        /// <summary>
        /// Shows a name given elsewhere (the tree) without raising OnRenamed.
        /// </summary>
        public void SetFenceName(string name)
        {
            settingName = true;
            txtName.Text = name;
            settingName = false;
        }

        /// <summary>
        /// The reason the typed name cannot be used, or null when it can.
        /// </summary>
        private string nameProblem(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "A fence needs a name.";
            }
            IEnumerable<GeoFenceData> others = settings.GeoFenceData.Where(f => f != fence).Concat(new GeoFenceData[] { settings.GlobalFence });
            if (others.Any(f => f != null && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                return "Another fence is named '" + name + "': the name is not taken.";
            }
            return null;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (!settingName && nameProblem(name) == null && OnRenamed != null)
            {
                OnRenamed(name);
            }
            showInfo();
        }

        private void changed()
        {
            GeoFenceData shown = new GeoFenceData(fence) { Points = points.Select(ToPoint).ToList() };
            editor.Redraw(new GeoFenceRenderable(mapControl.Map, shown));
            showInfo();
        }

        private void showInfo()
        {
            string problem = nameProblem(txtName.Text.Trim());
            if (problem == null && points.Count < MIN_POINTS)
            {
                problem = "A polygon needs at least " + MIN_POINTS + " points; with fewer the fence keeps its last saved points.";
            }
            lblInfo.Values.Text = problem ?? "Click the map to add a point; drag a point to move it.";
        }

        public void SettingsToForm(GeoFenceData settingsObject)
        {
            SetFenceName(settingsObject.Name);
            points = settingsObject.Points.Select(ToLatLng).ToList();
            FitTo(points);
            changed();
        }

        public void FormToSettings(GeoFenceData settingsObject)
        {
            string name = txtName.Text.Trim();
            if (nameProblem(name) == null)
            {
                settingsObject.Name = name;
            }
            if (points.Count >= MIN_POINTS)
            {
                settingsObject.Points = points.Select(ToPoint).ToList();
            }
        }
    }
}
