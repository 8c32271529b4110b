/*
 * Tests the GPS engine piece by piece: DefaultGPSControl is fed position reports for one user and
 * checked through the events it raises, its status manager and the placemarker file it leaves in a
 * temporary folder, while the geocoders, the visibility manager and the tile cache query are built
 * and checked on their own. Each test that needs a control builds a new one over its own folder,
 * so no test sees another's reports or saved data. Report times are set in the recent past, one
 * minute apart, so each trace moves forward in time and ends before now.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using DispatchCore.UserManager;
using GMap.NET.MapProviders;
using GPSHandler;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    public class GpsEngineTests
    {
        /// <summary>
        /// One user shared by every test; its reports never mix across tests because each test
        /// makes its own control.
        /// </summary>
        private static readonly User Truck = new User(1012, "Truck 12") { isMototrboRadio = true };

        /// <summary>
        /// When no geocoder is given, a NullReverseGeocoder is passed in its place; the subscriber
        /// lists start empty.
        /// </summary>
        private static DefaultGPSControl NewControl(GPSFileSettings settings, string folder, IReverseGeocoder geocoder = null)
        {
            return new DefaultGPSControl(settings, new DispatchSubscriberList(new GatewaySubscriberList()), geocoder ?? new NullReverseGeocoder(), folder);
        }

        [Fact]
        public void PositionReportsMakeTheUserItsRouteHistoryAndStopStatus()
        {
            using (TestFolder folder = new TestFolder())
            using (DefaultGPSControl control = NewControl(new GPSFileSettings(), folder.Path))
            {
                List<UpdateType> userUpdates = new List<UpdateType>();
                List<UpdateType> historyUpdates = new List<UpdateType>();
                // The route flag is or-ed in, so once an ADD update is seen a later update of
                // another type can't clear it.
                bool routeAdded = false;
                int stopped = 0, moving = 0;
                control.OnGPSUserAddDelete += (type, users) => userUpdates.Add(type);
                control.OnHistoryEventUpdate += (type, user, evt) => historyUpdates.Add(type);
                // Resolved routes come back on the route manager's thread.
                control.OnRouteUpdate += (type, user, oldRoute, newRoute) => routeAdded |= type == UpdateType.ACTION_ADD;
                control.SubscriberGPSStatusManager.OnEnterStopState += s => stopped++;
                control.SubscriberGPSStatusManager.OnExitStopState += (s, lat, lon, time) => moving++;

                DateTime start = DateTime.UtcNow.AddMinutes(-5);
                control.UpdateUserLocation(Truck, start, 39.70f, -104.90f, 30, true);
                control.UpdateUserLocation(Truck, start.AddMinutes(1), 39.71f, -104.90f, 30, true);
                // Speed 0 at the spot of the previous report is what the assertion below expects
                // to put the truck into the stop state.
                control.UpdateUserLocation(Truck, start.AddMinutes(2), 39.71f, -104.90f, 0, true);
                Assert.True(control.SubscriberGPSStatusManager.GetStatus(Truck).IsStopped);
                // Moving off at speed 40 should end that stop, so both stop counters end at
                // exactly one.
                control.UpdateUserLocation(Truck, start.AddMinutes(3), 39.72f, -104.90f, 40, true);

                GPSUser gpsUser = control.GetGPSUserFor(Truck);
                Assert.NotNull(gpsUser);
                // Single also fails if a second user update of any type came, so only the first
                // report may add the user.
                Assert.Equal(UpdateType.ACTION_ADD, userUpdates.Single());
                // One history ADD per report: four reports give four.
                Assert.Equal(4, historyUpdates.Count(t => t == UpdateType.ACTION_ADD));
                Assert.True(routeAdded);
                // Compared to two places because the report is given as a float, and 39.72f is not
                // exactly 39.72.
                Assert.Equal(39.72, gpsUser.MostRecentPoint.Point.Lat, 2);
                Assert.Equal(1, stopped);
                Assert.Equal(1, moving);
                Assert.False(control.SubscriberGPSStatusManager.GetStatus(Truck).IsStopped);
            }
        }

        [Fact]
        public void FenceConditionsAreMetAndFinishedAsTheUserCrossesSpeedsAndStops()
        {
            GPSFileSettings settings = new GPSFileSettings();
            // The square spans latitude 39 to 40 and longitude -105 to -104; every report below is
            // at -104.5, so latitude alone puts it in or out: 38.5 and 41.0 are outside, 39.5 and
            // 39.6 inside.
            GeoFenceData yard = new GeoFenceData("Yard", Color.Red, new[]
            {
                new PointDoubleData(39.0, -105.0), new PointDoubleData(40.0, -105.0), new PointDoubleData(40.0, -104.0), new PointDoubleData(39.0, -104.0)
            });
            FenceConditionFileSettings enter = new FenceConditionFileSettings(0, new User[0], "In yard", FenceType.HIT_TEST, HitTestType.INSIDE);
            // Greater than 50: the report at 70 meets it, those at 30 don't, and the one at 0
            // finishes it.
            FenceConditionFileSettings speeding = new FenceConditionFileSettings(0, new User[0], "Fast in yard", FenceType.SPEED, HitTestType.INSIDE) { speed = 50, numberCheck = NumberCheck.GREATER_THAN };
            // Unlike the other conditions, this one has 120000 rather than 0 as its first
            // argument; the trace below expects it met two minutes into a stop, not at its first
            // stopped report.
            FenceConditionFileSettings stop = new FenceConditionFileSettings(120000, new User[0], "Parked in yard", FenceType.STOP, HitTestType.INSIDE);
            FenceConditionFileSettings congested = new FenceConditionFileSettings(0, new User[0], "Crowded yard", FenceType.CONGEST, HitTestType.INSIDE);
            yard.FenceConditionData = new List<FenceConditionFileSettings> { enter, speeding, stop, congested };
            settings.AddGeofence(yard);

            using (TestFolder folder = new TestFolder())
            using (DefaultGPSControl control = NewControl(settings, folder.Path))
            {
                List<string> met = new List<string>();
                List<string> finished = new List<string>();
                control.OnGeofenceConditionMet += state => met.Add(state.FenceCondition.userDefinedName);
                control.OnGeofenceConditionFinished += state => finished.Add(state.FenceCondition.userDefinedName);

                DateTime start = DateTime.UtcNow.AddMinutes(-10);
                control.UpdateUserLocation(Truck, start, 38.5f, -104.5f, 30, true);
                Assert.Empty(met);
                // Entering the yard at 30 must meet only the hit test: not the speed, the stop or
                // the congestion condition, with a single user in the fence.
                control.UpdateUserLocation(Truck, start.AddMinutes(1), 39.5f, -104.5f, 30, true);
                Assert.Equal(new[] { "In yard" }, met);
                control.UpdateUserLocation(Truck, start.AddMinutes(2), 39.6f, -104.5f, 70, true);
                Assert.Contains("Fast in yard", met);
                // Cleared so the stop checks below see only meetings from the reports that follow.
                met.Clear();
                // The stop starts here at minute 3 and ends the speeding, but the parked condition
                // isn't met yet.
                control.UpdateUserLocation(Truck, start.AddMinutes(3), 39.6f, -104.5f, 0, true);
                Assert.Contains("Fast in yard", finished);
                Assert.DoesNotContain("Parked in yard", met);
                // Still stopped at minute 5, two minutes after the stop began, which is when the
                // parked condition is expected.
                control.UpdateUserLocation(Truck, start.AddMinutes(5), 39.6f, -104.5f, 0, true);
                Assert.Contains("Parked in yard", met);
                // Leaving to latitude 41.0 finishes both the hit test and the parked condition
                // together.
                control.UpdateUserLocation(Truck, start.AddMinutes(6), 41.0f, -104.5f, 30, true);
                Assert.Contains("In yard", finished);
                Assert.Contains("Parked in yard", finished);
            }

            // An unnamed congestion condition takes a generated name, as the other types do.
            congested.SetName("");
            Assert.Equal("Congested Inside", congested.GetName(DistanceUnit.Mile));
        }

        [Fact]
        public void PlacemarkersAreKeptWithTheirFenceAndSavedForTheNextControl()
        {
            using (TestFolder folder = new TestFolder())
            {
                // Two placemarkers with different radii, so the reloaded one can be told apart and
                // its radius checked.
                PlacemarkerData depot = new PlacemarkerData { name = "Depot", lat = 39.7, lng = -104.9, radiusKm = 0.5 };
                PlacemarkerData school = new PlacemarkerData { name = "School", lat = 39.8, lng = -104.8, radiusKm = 0.2 };
                int removed = 0;
                using (DefaultGPSControl control = NewControl(new GPSFileSettings(), folder.Path))
                {
                    control.OnPlacemarkerRemoved += marker => removed++;
                    control.AddPlacemarker(depot);
                    control.AddPlacemarker(school);
                    // Removing the school raises the removal event once; the depot stays and its
                    // fence is expected in the condition manager.
                    control.RemovePlacemarker(school);
                    PlacemarkerFence marker = control.GetPlacemarkers().Single();
                    Assert.Equal("Depot", marker.PlacemarkerData.name);
                    Assert.True(control.GeoFenceConditionManager.Contains(marker.Geofence));
                }
                // Checked after disposal, so disposing the control must not raise removal for the
                // depot that is still there.
                Assert.Equal(1, removed);
                Assert.True(System.IO.File.Exists(folder.File("DynamicGpsData.txt")));

                // A second control on the same folder starts from the saved file and gets only the
                // depot back, radius included.
                using (DefaultGPSControl control = NewControl(new GPSFileSettings(), folder.Path))
                {
                    PlacemarkerFence loaded = control.GetPlacemarkers().Single();
                    Assert.Equal("Depot", loaded.PlacemarkerData.name);
                    Assert.Equal(0.5, loaded.PlacemarkerData.radiusKm);
                }
            }
        }

        /// <summary>
        /// Re-implementing IReverseGeocoder makes calls through the interface reach the new method
        /// below, not the base class's.
        /// </summary>
        private class FixedGeocoder : NullReverseGeocoder, IReverseGeocoder
        {
            public new Address LocationToAddress(GeocodeAccuracyHint hint, Location loc)
            {
                // Only street and city are set; no coordinates.
                return new Address { Street = "1 Main St", City = "Denver" };
            }
        }

        [Fact]
        public void AsyncGeocoderReturnsTheGeocodersAddressAndAreaNamesNameFencedPoints()
        {
            SubscriberGPSStatusManager statusManager = new SubscriberGPSStatusManager(new FixedGeocoder(), new DistanceGPSPointFilter(0));
            // The request below names only Truck, so the position it works from has to come from
            // this tracked event at 39.7, -104.9.
            statusManager.TrackStatus(new GPSHistoryEventV2(DateTime.UtcNow, Truck, 0, 0, 39.7f, -104.9f, 20));
            AsyncGeocoder geocoder = new AsyncGeocoder(statusManager);
            Address result = null;
            int callbackThread = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            // The callback stores the address and its thread id, then sets the event the test
            // waits on for up to five seconds.
            geocoder.ReverseGeocodeRequest((address, extra) => { result = address; callbackThread = Thread.CurrentThread.ManagedThreadId; done.Set(); }, Truck, null);
            Assert.True(done.WaitOne(5000));
            geocoder.Dispose();
            Assert.Equal("1 Main St", result.Street);
            // FixedGeocoder sets no latitude, so 39.7 has to come from the position tracked for
            // Truck.
            Assert.Equal(39.7, result.Latitude, 3);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, callbackThread);

            // Same square as the yard above; 39.5 lies inside it and 41.5 north of it.
            PolygonGeoFence yard = new PolygonGeoFence("North Yard", new[] { new PointDoubleData(39, -105), new PointDoubleData(40, -105), new PointDoubleData(40, -104), new PointDoubleData(39, -104) });
            AreaNameReverseGeocoder areaNames = new AreaNameReverseGeocoder(new IGeoFence[] { yard }, new FixedGeocoder());
            // Inside a fence the fence's name is given as the city; outside, the wrapped
            // geocoder's Denver comes through.
            Assert.Equal("North Yard", areaNames.LocationToAddress(GeocodeAccuracyHint.Precise, new Location(39.5, -104.5)).City);
            Assert.Equal("Denver", areaNames.LocationToAddress(GeocodeAccuracyHint.Precise, new Location(41.5, -104.5)).City);
        }

        [Fact]
        public void GeonamesLookupWritesAndReadsDecimalPointsUnderACommaCulture()
        {
            // Saved so the finally block can give the thread back its own culture even when an
            // assertion fails.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            using (StandInProcess geonames = new StandInProcess("Geonames.exe", ""))
            {
                try
                {
                    // German formatting writes a comma as the decimal separator, so this checks
                    // that the request and the reply keep decimal points.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    GeonamesReverseGeocoder geocoder = new GeonamesReverseGeocoder { UserName = "dispatch", Server = "http://" + geonames.Address + "/" };
                    Address address = geocoder.LocationToAddress(GeocodeAccuracyHint.Precise, new Location(39.7430, -104.9850));
                    Assert.Equal("1550 Sherman St", address.Street);
                    Assert.Equal(39.743, address.Latitude, 3);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void VisibilityFlagsPerUserRaiseTheirEvent()
        {
            User other = new User(1013, "Truck 13") { isMototrboRadio = true };
            // Both users start visible; only the one switched off below changes.
            SubscriberGPSVisibilityManager visibility = new SubscriberGPSVisibilityManager(new[] { Truck, other });
            List<GPSVisibleChangedEvent> changes = new List<GPSVisibleChangedEvent>();
            visibility.OnGPSVisibilityChanged += (sender, e) => changes.Add(e);

            // Exactly one change event is expected, carrying the user that changed and Visible
            // false.
            visibility.SetVisibilityFor(other, false);

            Assert.True(visibility.IsVisible(Truck));
            Assert.False(visibility.IsVisible(other));
            Assert.Equal(new[] { Truck }, visibility.GetVisibleUsers());
            Assert.True(changes.Single().User.IsEqualTo(other));
            Assert.False(changes.Single().Visible);
        }

        [Fact]
        public void TileCacheIsUpgradedAndItsStatisticsRead()
        {
            using (TestFolder folder = new TestFolder())
            {
                string cache = folder.File("Data.gmdb");
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + cache))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        // Four tiles: two at zoom 3 and one at zoom 6 with type 1, and one at zoom
                        // 4 with type 999, which must not show among the map types; zoom 4 lies
                        // between 3 and 6, so the zoom range doesn't tell whether that row is
                        // counted.
                        cmd.CommandText = "CREATE TABLE Tiles (id INTEGER PRIMARY KEY, X INTEGER, Y INTEGER, Zoom INTEGER, Type INTEGER, CacheTime DATETIME);"
                            + "CREATE TABLE TilesData (id INTEGER PRIMARY KEY, Tile BLOB);"
                            + "INSERT INTO Tiles (X, Y, Zoom, Type) VALUES (1, 3, 3, 1), (2, 3, 3, 1), (13, 24, 6, 1), (0, 0, 4, 999);";
                        cmd.ExecuteNonQuery();
                    }
                }

                // True for a file that exists; the last assertion expects false for a missing one.
                Assert.True(GMapQuery.UpgradeDatabase(cache));
                GMapCacheStats stats = new GMapQuery(cache).RunQuery(cache);

                Assert.Equal(new[] { MapType.Google_Map }, stats.MapTypes);
                Assert.Equal(3, stats.MinZoom);
                Assert.Equal(6, stats.MaxZoom);
                Assert.False(GMapQuery.UpgradeDatabase(folder.File("missing.gmdb")));
            }
        }
    }
}
