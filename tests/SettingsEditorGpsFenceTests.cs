/*
 * Drives the settings editor through SettingsEditorWindow to create and edit geofences, fence
 * conditions and image overlays, then saves, reloads the file and checks the stored values. Most
 * tests then open the Quick Map on the same file and check that its GPS engine and map layers
 * picked up what was saved. Map input goes through the kit's Click and Drag, which turn latitude
 * and longitude into pixels of the map's current view, so a view is set before clicking. Each test
 * writes its own settings file inside a TestFolder scoped by a using block.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GMap.NET;
using GPSDisplay;
using GPSDisplay.MapGUI;
using GPSHandler;
using SettingsEditor;
using SettingsEditor.UserControls;
using TurboVUi;
using Xunit;
using static SelvoRix.Tests.SettingsEditorGpsKit;
using static SelvoRix.Tests.SettingsEditorWindow;

namespace SelvoRix.Tests
{
    /// <summary>
    /// The settings editor's geofences (polygons, routes, the global fence), fence conditions and
    /// image overlays, and how the Quick Map shows them once saved.
    /// </summary>
    [Collection("Forms")]
    public class SettingsEditorGpsFenceTests
    {
        /// <summary>
        /// Fixed users to pick in conditions. Wherever the tests look them up in lists from the
        /// editor or the reloaded file, they are compared through IsEqualTo, not by reference.
        /// </summary>
        private static readonly User Truck12 = new User(1012, "Truck 12") { isMototrboRadio = true };
        private static readonly User Truck13 = new User(1013, "Truck 13") { isMototrboRadio = true };

        /// <summary>
        /// A square fence around the track of Truck 13 of the stand-in gateway.
        /// </summary>
        private static GeoFenceData Yard()
        {
            // The corners run south-west, north-west, north-east, south-east. x holds latitude and
            // y longitude, as the tests' PointLatLng conversions read them.
            return new GeoFenceData("Yard", Color.Red, new[] { new PointDoubleData(39.705, -105.015), new PointDoubleData(39.725, -105.015),
                new PointDoubleData(39.725, -104.985), new PointDoubleData(39.705, -104.985) });
        }

        private static void ShowDenver(GPSMapControl map)
        {
            // Click and Drag convert coordinates to pixels through the current zoom and centre, so
            // the view must cover the points before any click; these values put the tests' points
            // inside it.
            map.Zoom = 12;
            map.Position = new PointLatLng(39.74, -104.99);
        }

        private static void ClickMenu(TreeNode node, string item)
        {
            // Single throws unless exactly one item has that text. DoEvents then lets the click's
            // handlers finish before the test goes on.
            node.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == item).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void APolygonFenceIsDrawnMovedAndRenamedAndTheQuickMapShowsIt()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                PointLatLng a = new PointLatLng(39.70, -105.02), b = new PointLatLng(39.76, -105.02), c = new PointLatLng(39.76, -104.95);
                PointLatLng moved = new PointLatLng(39.69, -104.96);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    editor.Select("GPS", "Geo-fences");
                    editor.Press("Add Polygon");
                    Control panel = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    Assert.IsType<GeoFencePolygonEditorControl>(panel);
                    GPSMapControl map = MapOf(panel);
                    ShowDenver(map);
                    // Three clicks make the triangle a, b, c. The fourth click adds a point that
                    // the drag then moves to moved, so the saved order is a, b, c, moved.
                    Click(map, a);
                    Click(map, b);
                    Click(map, c);
                    Click(map, new PointLatLng(39.72, -104.90));
                    Drag(map, new PointLatLng(39.72, -104.90), moved);
                    // Typing the name renames the tree node at once, without leaving the field.
                    Find<KryptonTextBox>(panel, "txtName").Text = "Yard";
                    Assert.Equal("Yard", editor.Form.Editor.SelectedTreeNode.Text);
                    editor.Save();
                }

                GeoFenceData saved = Reload(path).gpsSettings.GeoFenceData.Single();
                Assert.Equal("Yard", saved.Name);
                // Stored x and y map back to latitude and longitude. Each point must match its
                // click to two decimal places, in click order.
                PointLatLng[] points = saved.Points.Select(p => new PointLatLng(p.x, p.y)).ToArray();
                Assert.Equal(4, points.Length);
                foreach (var pair in points.Zip(new[] { a, b, c, moved }, (p, q) => new[] { p, q }))
                {
                    Assert.Equal(pair[1].Lat, pair[0].Lat, 2);
                    Assert.Equal(pair[1].Lng, pair[0].Lng, 2);
                }
                using (GPSForm form = OpenQuickMap(path, folder))
                {
                    Assert.Equal("Yard", form.DispatchControl.GPSController.GetGeoFenceData().Single().Name);
                    // The fence must also appear on the map, as the single renderable of its
                    // geofence layer.
                    Assert.IsType<GeoFenceRenderable>(Layer(MapOf(form), "geofenceGroup").Single());
                }
            }
        }

        [Fact]
        public void AFenceCannotTakeAnotherFencesName()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder, more: s => s.gpsSettings.AddGeofence(Yard()));
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    editor.Select("GPS", "Geo-fences");
                    editor.Press("Add Polygon");
                    Control panel = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    // The lower-case name still clashes with Yard, so names are compared without
                    // regard to case. The panel refuses it, and the node keeps its default name,
                    // Polygon 1.
                    Find<KryptonTextBox>(panel, "txtName").Text = "yard";
                    Assert.Contains("not taken", Find<KryptonLabel>(panel, "lblInfo").Text);
                    // The global fence is listed first, as <Everywhere>, ahead of the fences saved
                    // by name.
                    Assert.Equal(new[] { "<Everywhere>", "Yard", "Polygon 1" }, editor.Texts("GPS", "Geo-fences"));
                    editor.Save();
                }
                // The global fence is not among the saved GeoFenceData; only the two named fences
                // are.
                Assert.Equal(new[] { "Yard", "Polygon 1" }, Reload(path).gpsSettings.GeoFenceData.Select(f => f.Name));
            }
        }

        [Fact]
        public void APolygonWithFewerThanThreePointsKeepsItsSavedPoints()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder, more: s => s.gpsSettings.AddGeofence(Yard()));
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    Control panel = editor.Select("GPS", "Geo-fences", "Yard");
                    // Clearing and then clicking two points leaves too few for a polygon. The
                    // panel warns, and the save keeps the file's four corners instead of storing
                    // the two points.
                    Find<KryptonButton>(panel, "Clear Points").PerformClick();
                    GPSMapControl map = MapOf(panel);
                    Click(map, new PointLatLng(39.70, -105.02));
                    Click(map, new PointLatLng(39.76, -105.02));
                    Assert.Contains("at least 3 points", Find<KryptonLabel>(panel, "lblInfo").Text);
                    editor.Save();
                }
                Assert.Equal(Yard().Points, Reload(path).gpsSettings.GeoFenceData.Single().Points);
            }
        }

        [Fact]
        public void ARouteFenceFollowsTheRouteServiceAndTheQuickMapShowsIt()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    editor.Select("GPS", "Geo-fences");
                    editor.Press("Add Route");
                    SettingsTreeNode node = editor.Form.Editor.SelectedTreeNode;
                    GeoFenceRouteEditorControl panel = Assert.IsType<GeoFenceRouteEditorControl>(node.GetSettingsControl());
                    GPSMapControl map = MapOf(panel);
                    ShowDenver(map);
                    Click(map, new PointLatLng(39.70, -105.02));
                    Click(map, new PointLatLng(39.75, -105.00));
                    Click(map, new PointLatLng(39.76, -104.95));
                    // Segments arrive only after messages are pumped. Three points give two
                    // segments, one between each pair of consecutive clicks.
                    Assert.True(FormRunner.PumpUntil(() => FormRunner.Field<List<RouteData>>(panel, "segments").Count == 2));
                    Find<KryptonNumericUpDown>(panel, "spnSize").Value = 0.5m;
                    // Rename goes through the node's context menu first. The window's Rename
                    // helper then enters the new text and reports whether it was accepted.
                    ClickMenu(node, "Rename");
                    Assert.True(editor.Rename(node, "Main Street"));
                    editor.Save();
                }

                GeoFenceRouteData saved = Assert.IsType<GeoFenceRouteData>(Reload(path).gpsSettings.GeoFenceData.Single());
                Assert.Equal("Main Street", saved.Name);
                // The spin box value is stored unchanged as the fence's size in kilometres.
                Assert.Equal(0.5, saved.SizeInKilometers);
                Assert.Equal(2, saved.RouteSegmentsCopy.Count);
                // The last segment ends at the third click, whose latitude was 39.76.
                Assert.Equal(39.76, saved.LastRouteSegment.LastPoint.x, 2);
                using (GPSForm form = OpenQuickMap(path, folder))
                {
                    Assert.IsType<GeoFenceRoute>(Layer(MapOf(form), "geofenceGroup").Single());
                }
            }
        }

        [Fact]
        public void FenceConditionsAreSetAndTheQuickMapsEngineChecksThem()
        {
            // A gateway process is started so the condition panel can list the users it reports,
            // Truck 13 among them.
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder, gateway.Address, s => s.gpsSettings.AddGeofence(Yard()));
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    // The new condition appears under the fence with the default text Inside,
                    // until a description is typed.
                    ClickMenu(editor.Node("GPS", "Geo-fences", "Yard"), "New fence condition");
                    Control panel = editor.Select("GPS", "Geo-fences", "Yard", "Inside");
                    Find<KryptonComboBox>(panel, "cmbCondition").Text = "speed greater than";
                    Find<KryptonNumericUpDown>(panel, "spnSpeed").Value = 30;
                    Find<KryptonComboBox>(panel, "cmbHitTest").Text = "outside fence";
                    // Time in state is entered in minutes: 0.5 here is saved as 0.5 × 60000 =
                    // 30000 ms, and the 5 below as 300000 ms.
                    Find<KryptonNumericUpDown>(panel, "spnTimeInState").Value = 0.5m;
                    Find<KryptonRadioButton>(panel, "radSpecificUsers").Checked = true;
                    KryptonCheckedListBox users = Find<KryptonCheckedListBox>(panel, "lstUsers");
                    // The user list fills only after the gateway's users arrive, so the test pumps
                    // until Truck 13 is there before looking up its row.
                    Assert.True(FormRunner.PumpUntil(() => users.Items.Cast<User>().Any(u => u.IsEqualTo(Truck13))));
                    users.SetItemChecked(users.Items.Cast<User>().ToList().FindIndex(u => u.IsEqualTo(Truck13)), true);
                    Find<KryptonTextBox>(panel, "txtDescription").Text = "Speeding near the yard";
                    Assert.Equal("Speeding near the yard", editor.Form.Editor.SelectedTreeNode.Text);

                    // <Everywhere> is the global fence; its conditions are saved in GlobalFence,
                    // not in GeoFenceData.
                    editor.Select("GPS", "Geo-fences", "<Everywhere>");
                    editor.Press("New Condition");
                    panel = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    Find<KryptonComboBox>(panel, "cmbCondition").Text = "stopped";
                    Find<KryptonNumericUpDown>(panel, "spnTimeInState").Value = 5;
                    editor.Save();
                }

                GPSFileSettings saved = Reload(path).gpsSettings;
                FenceConditionFileSettings speeding = saved.GeoFenceData.Single().FenceConditionData.Single();
                Assert.Equal(FenceType.SPEED, speeding.fenceType);
                Assert.Equal(NumberCheck.GREATER_THAN, speeding.numberCheck);
                Assert.Equal(HitTestType.OUTSIDE, speeding.HitTest);
                Assert.Equal(30, speeding.speed, 3);
                Assert.Equal(30000, speeding.persistenceMS);
                Assert.False(speeding.ApplyToAllUsers);
                Assert.True(speeding.users.Single().IsEqualTo(Truck13));
                FenceConditionFileSettings stopped = saved.GlobalFence.FenceConditionData.Single();
                Assert.Equal(FenceType.STOP, stopped.fenceType);
                Assert.Equal(300000, stopped.persistenceMS);
                using (GPSForm form = OpenQuickMap(path, folder))
                {
                    // The engine builds one check per saved condition, two here: the Yard speed
                    // check limited to Truck 13, and the global stop check found by
                    // GLOBAL_FENCE_NAME.
                    AbstractFenceConditionLogic[] checks = form.DispatchControl.GPSController.GeoFenceConditionManager.ToArray();
                    Assert.Equal(2, checks.Length);
                    AbstractFenceConditionLogic yard = checks.Single(l => l.Fence.Name == "Yard");
                    Assert.True(yard.ContainsUser(Truck13));
                    Assert.False(yard.ContainsUser(Truck12));
                    Assert.Equal(FenceType.STOP, checks.Single(l => l.Fence.Name == GlobalGeoFenceData.GLOBAL_FENCE_NAME).FenceConditionData.fenceType);
                }
            }
        }

        [Fact]
        public void AConditionKeepsItsUsersWhenNoGatewayReportsThem()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The default gateway address has no listener, so no users are reported, and the
                // checked list can only come from the saved condition.
                string path = WriteSettings(folder, more: s =>
                {
                    GeoFenceData yard = Yard();
                    // The condition has 60000 ms of persistence, only Truck 13 as its user, a
                    // description that becomes the node text, and an inside hit test.
                    yard.AddFenceCondition(new FenceConditionFileSettings(60000, new[] { Truck13 }, "Truck 13 in the yard", FenceType.HIT_TEST, HitTestType.INSIDE));
                    s.gpsSettings.AddGeofence(yard);
                });
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    Control panel = editor.Select("GPS", "Geo-fences", "Yard", "Truck 13 in the yard");
                    Assert.Equal(new[] { "Truck 13" }, Find<KryptonCheckedListBox>(panel, "lstUsers").CheckedItems.Cast<User>().Select(u => u.ToString()));
                    editor.Save();
                }
                // After a save with no gateway users, Truck 13 is still the condition's only user.
                Assert.True(Reload(path).gpsSettings.GeoFenceData.Single().FenceConditionData.Single().users.Single().IsEqualTo(Truck13));
            }
        }

        [Fact]
        public void TheGlobalFenceIsListedOnceAndItsConditionsCheckedOnce()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder, more: s =>
                {
                    // The global fence gets one stop condition with no users and an empty
                    // description. The fence list is then replaced by Yard alone.
                    s.gpsSettings.GlobalFence.AddFenceCondition(new FenceConditionFileSettings(60000, new User[0], "", FenceType.STOP, HitTestType.INSIDE));
                    s.gpsSettings.GeoFenceData = new List<GeoFenceData> { Yard() };
                });
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    // <Everywhere> appears exactly once, although the file holds both the global
                    // fence and a fence list.
                    Assert.Equal(new[] { "<Everywhere>", "Yard" }, editor.Texts("GPS", "Geo-fences"));
                    editor.Save();
                }
                GPSFileSettings saved = Reload(path).gpsSettings;
                Assert.Equal(new[] { "Yard" }, saved.GeoFenceData.Select(f => f.Name));
                using (GPSForm form = OpenQuickMap(path, folder))
                {
                    // Only the global stop condition exists, so exactly one check must result.
                    Assert.Single(form.DispatchControl.GPSController.GeoFenceConditionManager.ToArray());
                }
            }
        }

        [Fact]
        public void AnImageOverlayIsChosenPlacedAndNamedAndTheQuickMapShowsIt()
        {
            using (TestFolder folder = new TestFolder())
            {
                string image = folder.File("yard.png");
                // A blank 40 × 40 picture is enough to give the Browse button a real image file to
                // load.
                using (Bitmap picture = new Bitmap(40, 40))
                {
                    picture.Save(image);
                }
                string path = WriteSettings(folder);
                PointLatLng corner = new PointLatLng(40.2, -98.0);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    editor.Select("GPS", "Overlays");
                    editor.Press("Add Image Overlay");
                    SettingsTreeNode node = editor.Form.Editor.SelectedTreeNode;
                    Control panel = node.GetSettingsControl();
                    // Answering replies with the image's path to the file dialog that the Browse
                    // button opens.
                    Answering(() => Find<KryptonButton>(panel, "Browse...").PerformClick(), "file:" + image);
                    // Before any name is typed, the node takes the file's name.
                    Assert.Equal("yard.png", node.Text);
                    Find<KryptonTextBox>(panel, "txtName").Text = "Yard photo";
                    Assert.Equal("Yard photo", node.Text);
                    // Transparency is a percentage, and opacity is its complement: 25 becomes 1 −
                    // 25/100 = 0.75.
                    Find<KryptonNumericUpDown>(panel, "spnTransparency").Value = 25;
                    // Dragging on the panel's map moves the overlay. Its top-left corner only has
                    // to land within one decimal of corner.
                    Drag(MapOf(panel), new PointLatLng(38.5, -97.35), corner);
                    editor.Save();
                }

                ImageOverlayData saved = Reload(path).gpsSettings.ImageOverlayData.Single();
                Assert.Equal(image, saved.ImagePath);
                Assert.Equal("Yard photo", saved.name);
                Assert.Equal(0.75, saved.Opacity, 3);
                Assert.Equal(corner.Lat, saved.TopLeft.x, 1);
                Assert.Equal(corner.Lng, saved.TopLeft.y, 1);
                using (GPSForm form = OpenQuickMap(path, folder))
                {
                    ImageGUI shown = Assert.IsType<ImageGUI>(Layer(MapOf(form), "imageOverlayGroup").Single());
                    Assert.Equal("Yard photo", shown.Name);
                    // A found image file is loaded instead of ImageGUI's image for a missing one.
                    Assert.NotSame(ImageGUI.MISSING_IMAGE, shown.Image.Image);
                }
            }
        }
    }
}
