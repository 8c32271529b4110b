/*
 * Drives the GPS Quick Map form end to end. Each test builds a DispatchController with
 * OpenQuickMap, optionally connected to a StandInProcess gateway. It then works the form's
 * buttons, menus and dialogs through FormRunner's reflection helpers instead of real mouse input.
 * A modal dialog is answered by registering FormRunner.RespondTo before the call that opens it,
 * because that call blocks until the dialog closes. Results are checked on the map control, the
 * GPS controller, files in the TestFolder, or text the gateway process writes to its output.
 * PumpUntil keeps messages flowing while asynchronous work completes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DispatchCore.UserManager;
using GMap.NET;
using GMap.NET.MapProviders;
using GPSDisplay;
using GPSDisplay.MapGUI;
using GPSDisplay.RealtimeMonitor;
using GPSHandler;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Joins the Forms collection, so these tests run one at a time alongside the other form tests.
    /// </summary>
    [Collection("Forms")]
    public class GpsDisplayCommandTests
    {
        /// <summary>
        /// Shared subscribers that the tests select, text and locate; they are compared with
        /// IsEqualTo rather than by reference.
        /// </summary>
        private static readonly User Truck = new User(1012, "Truck 12") { isMototrboRadio = true };
        private static readonly User Diaz = new User(2001, "Officer Diaz") { isMototrboRadio = true };

        /// <summary>
        /// The Quick Map on a controller connected to the gateway (when given), its data in folder,
        /// licensed for voice, text and five GPS subscribers.
        /// </summary>
        private static GPSForm OpenQuickMap(TestFolder folder, StandInProcess gateway, GPSFileSettings gps, IReverseGeocoder geocoder = null)
        {
            // The GPS settings passed in reach both the dispatch settings and the
            // DefaultGPSControl below, so presets, fences and overlays added by a test appear on
            // the map.
            DispatchFileSettings settings = new DispatchFileSettings(null) { gpsSettings = gps };
            if (gateway != null)
            {
                // One connection aimed at the gateway process's address; with no gateway the list
                // keeps the settings' default.
                settings.gateways = new List<GatewayConnectionSettings> { new GatewayConnectionSettings(gateway.Address, "0.0.0.0", "", new SharedProperties(), 0) };
            }
            DispatchController controller = new DispatchController(null) { Username = "dispatcher" };
            controller.SetLicense(new DispatchLicenseSettings("7", false, 2, false, 5, true, true, true, 0, null));
            // The folder path is the GPS data directory, which is why placemarkers later show up
            // in DynamicGpsData.txt inside the TestFolder.
            controller.GPSController = new DefaultGPSControl(gps, controller.DispatchUserList, geocoder ?? new NullReverseGeocoder(), folder.Path);
            GPSForm form = new GPSForm(controller);
            // Ties the controller's lifetime to the form: closing the form shuts the controller
            // down.
            form.FormClosed += delegate { controller.Shutdown(); };
            // The settings, including any gateway entry, reach the controller only here, after its
            // GPS controller and the form already exist.
            controller.Start(settings);
            form.Show();
            return form;
        }

        private static GPSMapControl Map(GPSForm form)
        {
            // Single makes the test fail if the form holds no map or more than one.
            return FormRunner.Find<GPSMapControl>(form).Single();
        }

        private static IEnumerable<KryptonContextMenuItem> MenuItems(IEnumerable<KryptonContextMenuItemBase> items)
        {
            foreach (KryptonContextMenuItemBase item in items)
            {
                // Item groups are walked recursively so nested entries are found too; entries that
                // are neither groups nor plain items are skipped.
                if (item is KryptonContextMenuItems)
                {
                    foreach (KryptonContextMenuItem inner in MenuItems(((KryptonContextMenuItems)item).Items))
                    {
                        yield return inner;
                    }
                }
                else if (item is KryptonContextMenuItem)
                {
                    yield return (KryptonContextMenuItem)item;
                }
            }
        }

        /// <summary>
        /// Right-clicks the map at a position and clicks the menu item whose text starts with text.
        /// </summary>
        private static void RightClickMenu(GPSMapControl map, PointLatLng at, string text, int up = 0)
        {
            // Converts the position to control pixels; up moves the click that many pixels higher,
            // and a negative value moves it lower, e.g. -14 clicks 14 pixels below the point.
            GPoint local = map.Map.FromLatLngToLocal(at);
            // Runs the map's own right-click handler, which builds the menu held in
            // rightclickPopup.
            FormRunner.Call(map, "DoRightClick", new MouseEventArgs(MouseButtons.Right, 1, (int)local.X, (int)local.Y - up, 0));
            ContextMenuStrip menu = FormRunner.Field<ContextMenuStrip>(map, "rightclickPopup");
            // Searches the top-level items and one level of their drop-downs; First throws when no
            // text matches, which fails the test.
            ToolStripItem item = menu.Items.Cast<ToolStripItem>()
                .SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem ? ((ToolStripMenuItem)i).DropDownItems.Cast<ToolStripItem>() : new ToolStripItem[0]))
                .First(i => i.Text.StartsWith(text));
            // The menu is closed before the item's click handler runs, as happens when a user
            // picks an item.
            menu.Close();
            item.PerformClick();
        }

        [Fact]
        public void RibbonZoomsChangesMapTypeAndGoesToPresets()
        {
            GPSFileSettings gps = new GPSFileSettings();
            // Bing must be among the allowed types for its menu item to exist.
            gps.SetAllowedMapTypes(new[] { MapType.Google_Map, MapType.Bing_Map, MapType.OpenStreet_Map });
            gps.AddPreset(new GPSViewPreset("Depot", 39.70, -104.90, 12));
            using (TestFolder folder = new TestFolder())
            using (GPSForm form = OpenQuickMap(folder, null, gps))
            {
                GPSMapControl map = Map(form);
                // The condition never holds, so this simply pumps messages for one second while
                // the shown map settles.
                FormRunner.PumpUntil(() => false, 1);
                double zoom = map.Zoom;
                // The handlers ignore the sender, so null is passed; each zoom step is expected to
                // be exactly 1.
                FormRunner.Call(form, "btnZoomIn_Click", null, EventArgs.Empty);
                Assert.Equal(zoom + 1, map.Zoom);
                FormRunner.Call(form, "btnZoomOut_Click", null, EventArgs.Empty);
                Assert.Equal(zoom, map.Zoom);

                MapTypeDropButton mapTypes = FormRunner.Find<MapTypeDropButton>(form).Single();
                // The map-type items sit in a non-public context menu, which is read by reflection
                // and flattened.
                MapTypeItem bing = MenuItems(FormRunner.Field<KryptonContextMenu>(mapTypes, "mapTypeContext").Items).OfType<MapTypeItem>().Single(i => i.MapType == MapType.Bing_Map);
                FormRunner.Raise(bing, "Click");
                Assert.IsType<BingMapProvider>(map.MapProvider);
                Assert.Equal(MapType.Bing_Map, mapTypes.SelectedMapType);

                ViewPresetButton presets = FormRunner.Find<ViewPresetButton>(form).Single();
                // Exactly one preset was added, so there is exactly one view item; the position is
                // compared to 2 decimal places.
                FormRunner.Raise(MenuItems(FormRunner.Field<KryptonContextMenu>(presets, "mapContextMenu").Items).OfType<GPSViewItem>().Single(), "Click");
                Assert.Equal(39.70, map.Position.Lat, 2);
                Assert.Equal(-104.90, map.Position.Lng, 2);
            }
        }
    
        [Fact]
        public void LocateTextAndPushToTalkReachTheGateway()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            using (TestFolder folder = new TestFolder())
            using (GPSForm form = OpenQuickMap(folder, gateway, new GPSFileSettings()))
            {
                // Waits until the controller can resolve a client for Truck, which happens only
                // once the gateway connection is up.
                Assert.True(FormRunner.PumpUntil(() => form.DispatchControl.DispatchController.GetClientFromUser(Truck) != null));
                form.DispatchControl.SelectedUser = Truck;

                GPSHistoryEventV2 located = null;
                // Captures the report the locate button raises, so the test can check which
                // subscriber it was for.
                form.DispatchControl.OnGPSLocationRequest += report => located = report;
                FormRunner.Call(form, "gpsMapButton_Click", null, EventArgs.Empty);
                Assert.True(FormRunner.PumpUntil(() => located != null));
                Assert.True(located.user.IsEqualTo(Truck));

                // Registered before the click because btnText_Click shows the dialog modally and
                // does not return until the timer's response closes it.
                FormRunner.RespondTo<SendTextForm>(dialog =>
                {
                    Assert.Equal("Send text to Truck 12", dialog.TextLabel);
                    dialog.TextMessage = "Return to base";
                    dialog.DialogResult = DialogResult.OK;
                });
                FormRunner.Call(form, "btnText_Click", null, EventArgs.Empty);
                // The gateway echoes what it receives, so success is seen in its output, built
                // from the subscriber's name and the message.
                Assert.True(FormRunner.PumpUntil(() => gateway.Output.Contains("Text to Truck 12: Return to base")));

                MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                // The same arguments are used for press and release; the release must produce the
                // gateway's transmit end.
                FormRunner.Call(form, "btnPTT_MouseDown", null, press);
                Assert.True(FormRunner.PumpUntil(() => gateway.Output.Contains("Transmit request to Truck 12: granted")));
                FormRunner.Call(form, "btnPTT_MouseUp", null, press);
                Assert.True(FormRunner.PumpUntil(() => gateway.Output.Contains("Transmit end")));
            }
        }

        [Fact]
        public void TextToASubscriberNoGatewayReachesIsNotSent()
        {
            using (TestFolder folder = new TestFolder())
            using (GPSForm form = OpenQuickMap(folder, null, new GPSFileSettings()))
            {
                form.DispatchControl.SelectedUser = Truck;
                FormRunner.RespondTo<SendTextForm>(dialog =>
                {
                    dialog.TextMessage = "Return to base";
                    dialog.DialogResult = DialogResult.OK;
                });
                FormRunner.Call(form, "btnText_Click", null, EventArgs.Empty);
                // With no gateway, sending finds no client; the test only checks that the form is
                // still open afterwards.
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void MapIsRedrawnOnlyOnTheUIThreadWhileRoutesAndParcelsUpdate()
        {
            using (TestFolder folder = new TestFolder())
            {
                // Two rows for subscriber 1012 are given to the gateway as its second argument,
                // after an empty first one.
                System.IO.File.WriteAllText(folder.File("track.txt"), "1012;Truck 12;Fleet;0;39.7392;-104.9903;35\n1012;Truck 12;Fleet;1;39.7430;-104.9850;40\n");
                using (StandInProcess gateway = new StandInProcess("Gateway.exe", "\"\" " + folder.File("track.txt")))
                using (GPSForm form = OpenQuickMap(folder, gateway, new GPSFileSettings()))
                {
                    // Any Invalidated event raised on a thread other than this one is counted as
                    // off-thread.
                    int uiThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    int offThread = 0;
                    int routesResolved = 0;
                    GMap.NET.WindowsForms.GMapControl shown = Map(form).Map;
                    shown.Invalidated += (sender, e) => { if (System.Threading.Thread.CurrentThread.ManagedThreadId != uiThread) offThread++; };
                    // Only ACTION_CHANGE updates are counted as resolved routes.
                    form.DispatchControl.GPSController.OnRouteUpdate += (type, user, oldRoute, newRoute) => { if (type == UpdateType.ACTION_CHANGE) routesResolved++; };
                    Assert.True(FormRunner.PumpUntil(() => routesResolved >= 3));
                    // Moving the map forces a redraw after the route updates, so a redraw from a
                    // background thread would also be counted.
                    shown.Position = new PointLatLng(39.74, -104.98);
                    FormRunner.PumpUntil(() => false, 2);
                    Assert.Equal(0, offThread);
                }
            }
        }

        [Fact]
        public void PlacemarkersAreAddedRemovedAndCleared()
        {
            using (TestFolder folder = new TestFolder())
            using (GPSForm form = OpenQuickMap(folder, null, new GPSFileSettings()))
            {
                GPSMapControl map = Map(form);
                map.Map.Position = new PointLatLng(39.70, -104.90);
                // Pumps for one second so the new position is applied before pixels are computed
                // from it.
                FormRunner.PumpUntil(() => false, 1);

                // Starts true, so Assert.False below also fails if the dialog never opened.
                bool okWithoutName = true;
                FormRunner.RespondTo<AddPlacemarkerDialog>(dialog =>
                {
                    // The OK button is read before a name is typed: it must start disabled and
                    // become enabled once text is entered.
                    Button ok = FormRunner.Field<Button>(dialog, "ok");
                    okWithoutName = ok.Enabled;
                    FormRunner.Find<KryptonTextBox>(dialog).Single().Text = "Depot";
                    Assert.True(ok.Enabled);
                    dialog.DialogResult = DialogResult.OK;
                });
                RightClickMenu(map, new PointLatLng(39.70, -104.90), "Add Place Marker");
                Assert.False(okWithoutName);
                PlacemarkerFence depot = form.DispatchControl.GPSController.GetPlacemarkers().Single();
                Assert.Equal("Depot", depot.PlacemarkerData.name);
                // The new marker must also be written to the data folder, not just held in memory.
                Assert.Contains("Depot", System.IO.File.ReadAllText(folder.File("DynamicGpsData.txt")));
                GPoint local = map.Map.FromLatLngToLocal(new PointLatLng(depot.PlacemarkerData.lat, depot.PlacemarkerData.lng));

                // Clicks 8 pixels above the marker's point; the remove entry is named after the
                // marker.
                RightClickMenu(map, new PointLatLng(depot.PlacemarkerData.lat, depot.PlacemarkerData.lng), "Remove Depot", 8);
                Assert.Empty(form.DispatchControl.GPSController.GetPlacemarkers());

                form.DispatchControl.GPSController.AddPlacemarker(new PlacemarkerData { name = "School", lat = 39.71, lng = -104.91, radiusKm = 0.2, imageEnum = MapBubble.RED });
                form.DispatchControl.GPSController.AddPlacemarker(new PlacemarkerData { name = "Yard", lat = 39.72, lng = -104.92, radiusKm = 0.2, imageEnum = MapBubble.MapOnly });
                // Of the two markers added, only School is expected back; the one added with
                // MapBubble.MapOnly is left out of GetPlacemarkers.
                Assert.Equal("School", form.DispatchControl.GPSController.GetPlacemarkers().Single().PlacemarkerData.name);
                // Answers whatever modal box opens next with Yes, which confirms the clear.
                FormRunner.RespondTo<Form>(box => box.DialogResult = DialogResult.Yes);
                // Clicks away from both markers, so the general clear entry is the one chosen.
                RightClickMenu(map, new PointLatLng(39.60, -104.80), "Clear Place Markers");
                Assert.Empty(form.DispatchControl.GPSController.GetPlacemarkers());
            }
        }
    
        [Fact]
        public void MapMenuSelectsReportsFindsNearestAndLooksUpAddresses()
        {
            GeonamesReverseGeocoder geocoder = new GeonamesReverseGeocoder { UserName = "dispatch" };
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            using (StandInProcess geonames = new StandInProcess("Geonames.exe", ""))
            using (TestFolder folder = new TestFolder())
            {
                // The server address is known only once the Geonames process has started, so it is
                // set here rather than in the initialiser.
                geocoder.Server = "http://" + geonames.Address + "/";
                using (GPSForm form = OpenQuickMap(folder, gateway, new GPSFileSettings(), geocoder))
                {
                    GPSMapControl map = Map(form);
                    IGPSControl gps = form.DispatchControl.GPSController;
                    // Waits for three GPS users from the gateway before any user's point is read.
                    Assert.True(FormRunner.PumpUntil(() => gps.GPSUsers.Count() == 3));
                    PointLatLng truck = gps.GetGPSUserFor(Truck).MostRecentPoint.Point;
                    map.Map.Position = truck;
                    FormRunner.PumpUntil(() => false, 1);

                    // Clicks 14 pixels below the truck's point; picking the entry named after the
                    // user must select it on both the map and the dispatch control.
                    RightClickMenu(map, truck, "Truck 12", -14);
                    Assert.True(Truck.IsEqualTo(map.SelectedUser));
                    Assert.True(Truck.IsEqualTo(form.DispatchControl.SelectedUser));

                    List<int> reports = new List<int>();
                    form.OnReportRequest += (report, hours) => reports.Add(hours);
                    // Accepting the dialog with its defaults is expected to request one report
                    // covering 24 hours.
                    FormRunner.RespondTo<QuickReportsTimeDialog>(dialog => dialog.DialogResult = DialogResult.OK);
                    RightClickMenu(map, truck, "Position Report");
                    Assert.Equal(new[] { 24 }, reports);

                    FormRunner.RespondTo<FindNearestDialog>(dialog =>
                    {
                        FormRunner.Find<NumericUpDown>(dialog).Single().Value = 1;
                        dialog.DialogResult = DialogResult.OK;
                    });
                    // Diaz is selected first, so the assertions below show that Find Nearest
                    // switched the selection to Truck.
                    form.DispatchControl.SelectedUser = Diaz;
                    RightClickMenu(map, truck, "Find Nearest");
                    // With the count set to 1, only Truck remains visible on the map.
                    Assert.Equal(new[] { Truck }, map.SubscriberGPSVisibilityManager.GetVisibleUsers());
                    Assert.True(Truck.IsEqualTo(form.DispatchControl.SelectedUser));

                    // The address form is not modal, so it is found among the open forms rather
                    // than answered by RespondTo; its fields fill in once the Geonames process
                    // replies.
                    RightClickMenu(map, new PointLatLng(39.7430, -104.9850), "What's this address?");
                    AddressLookupForm lookup = Application.OpenForms.OfType<AddressLookupForm>().Single();
                    Assert.True(FormRunner.PumpUntil(() => lookup.Street == "1550 Sherman St"));
                    Assert.Equal("Denver", lookup.City);

                    bool reported = false;
                    // The find button shows a modal box; reported proves it opened and was
                    // answered.
                    FormRunner.RespondTo<Form>(box => { reported = true; box.DialogResult = DialogResult.OK; });
                    FormRunner.Call(lookup, "findAddressBtn_Click", null, EventArgs.Empty);
                    Assert.True(FormRunner.PumpUntil(() => reported));
                    lookup.Close();
                }
            }
        }

        [Fact]
        public void SettingsFencesAndOverlaysAreDrawnAndAnEmergencyBlinks()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            using (TestFolder folder = new TestFolder())
            {
                using (Bitmap picture = new Bitmap(40, 40))
                {
                    picture.Save(folder.File("yard.png"));
                }
                GPSFileSettings gps = new GPSFileSettings();
                // The pixel test below samples the side of this fence that runs along longitude
                // -105.00.
                gps.AddGeofence(new GeoFenceData("Yard", Color.Red, new[] { new PointDoubleData(39.70, -105.00), new PointDoubleData(39.80, -105.00), new PointDoubleData(39.80, -104.90) }));
                gps.AddImageOverlay(new ImageOverlayData(folder.File("yard.png"), new PointDoubleData(39.70, -105.00), new PointDoubleData(39.75, -104.95)));
                using (GPSForm form = OpenQuickMap(folder, gateway, gps))
                {
                    GPSMapControl map = Map(form);
                    map.Map.Position = new PointLatLng(39.75, -104.97);
                    map.Zoom = 11;
                    // Reads the first renderable of the map's non-public geofence and overlay
                    // groups to check which renderer types were built.
                    Assert.IsType<GeoFenceRenderable>(FormRunner.Field<System.Collections.IList>(FormRunner.Field<object>(map, "geofenceGroup"), "renderableList")[0]);
                    Assert.IsType<ImageGUI>(FormRunner.Field<System.Collections.IList>(FormRunner.Field<object>(map, "imageOverlayGroup"), "renderableList")[0]);
                    using (Bitmap shown = new Bitmap(map.Map.Width, map.Map.Height))
                    {
                        map.Map.DrawToBitmap(shown, new Rectangle(0, 0, shown.Width, shown.Height));
                        // Latitude 39.75 at longitude -105.00 lies on the fence edge from (39.70,
                        // -105.00) to (39.80, -105.00), so that pixel should be red.
                        GPoint edge = map.Map.FromLatLngToLocal(new PointLatLng(39.75, -105.00));
                        Color line = shown.GetPixel((int)edge.X, (int)edge.Y);
                        Assert.True(line.R > 150 && line.G < 100, "fence line colour " + line);
                    }

                    // Up to 40 seconds are allowed for the animation group to hold a blinking
                    // entry.
                    Assert.True(FormRunner.PumpUntil(() => FormRunner.Field<UserAnimationGroup>(map, "animationGroup").AnimationCopy.Any(), 40));
                    // The blinking is expected to come from an emergency reported for Diaz.
                    Assert.True(form.DispatchControl.DispatchSubscriberList.GetUserStatus(Diaz).HasEmergency);
                }
            }
        }
    
        [Fact]
        public void TestScreensOpenAndRun()
        {
            // The simulation button is clicked twice: first to start it, which must select a user,
            // then to stop it before the form closes.
            using (SimulationForm simulation = new SimulationForm(new GPSFileSettings()))
            {
                simulation.Show();
                FormRunner.Call(simulation, "btnSimOn_Click", null, EventArgs.Empty);
                Assert.True(FormRunner.PumpUntil(() => FormRunner.Field<GPSMapControl>(simulation, "gpsMapControl1").SelectedUser != null));
                FormRunner.Call(simulation, "btnSimOn_Click", null, EventArgs.Empty);
                simulation.Close();
            }
            using (TestFormBufferedGPS buffered = new TestFormBufferedGPS())
            {
                buffered.Show();
                GPSMapControl map = FormRunner.Field<GPSMapControl>(buffered, "gpsMapControl1");
                // A left click at (10, 10) on the buffered test form is expected to select the
                // user with id 100.
                FormRunner.Call(buffered, "Map_Click", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Assert.Equal(100UL, map.SelectedUser.id);
                buffered.Close();
            }
        }
    }
}
