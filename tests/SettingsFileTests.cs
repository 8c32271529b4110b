/*
 * Checks that DispatchFileSettings survives a save and load through a file, and what a load from a
 * missing file leaves. Each test works in its own TestFolder, so the files it writes go away when
 * the folder is disposed.
 */
using System.Drawing;
using System.Linq;
using SelvoRix;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    public class SettingsFileTests
    {
        [Fact]
        public void SettingsSavedToAFileLoadBackIntoANewObject()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = folder.File("settings.txt");
                DispatchFileSettings saved = new DispatchFileSettings(path);
                saved.gateways = new System.Collections.Generic.List<GatewayConnectionSettings>
                {
                    new GatewayConnectionSettings("127.0.0.1:48222", "127.0.0.2:48222", "secret", new SharedProperties(), 5)
                };
                GPSFileSettings gps = saved.gpsSettings;
                // Alpha 128 checks that transparency is saved as well as the colour.
                gps.ReverseGeocoding.RenderParcel.RoadMapColor = Color.FromArgb(128, 10, 20, 30);
                gps.GlobalFence.FenceConditionData = new System.Collections.Generic.List<FenceConditionFileSettings>
                {
                    new FenceConditionFileSettings(1000, new[] { new User(7, "Truck 7") }, "Anywhere fast", FenceType.SPEED, HitTestType.INSIDE)
                };
                // The geofence gets three points so that the point count can be checked after
                // loading.
                gps.AddGeofence(new GeoFenceData("Yard", Color.Red, new[] { new PointDoubleData(40, -105), new PointDoubleData(40.1, -105), new PointDoubleData(40.1, -104.9) }));
                gps.AddPreset(new GPSViewPreset("Depot", 39.7, -104.9, 12));
                // The default action list is edited in place; its length stays 4 after loading, so
                // saving neither adds nor drops actions.
                saved.Actions.ActionList[0].Name = "Call dispatch";
                saved.ContactSettings.contactGroups.Add(new ContactGroup(3, "Supervisors"));
                saved.SaveSettings();

                DispatchFileSettings loaded = new DispatchFileSettings(path);
                loaded.LoadSettings();

                GatewayConnectionSettings gateway = loaded.gateways.Single();
                Assert.Equal("127.0.0.1:48222", gateway.address);
                Assert.Equal("secret", gateway.password);
                // Colours are compared through ToArgb because Color equality also compares named
                // and known-colour state, which a loaded colour need not share.
                Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), loaded.gpsSettings.ReverseGeocoding.RenderParcel.RoadMapColor.ToArgb());
                FenceConditionFileSettings condition = loaded.gpsSettings.GlobalFence.FenceConditionData.Single();
                Assert.Equal(FenceType.SPEED, condition.fenceType);
                // Compared with IsEqualTo against a user with id 7 and an empty name, not the
                // saved name.
                Assert.True(condition.users.Single().IsEqualTo(new User(7, "")));
                GeoFenceData yard = loaded.gpsSettings.GeoFenceData.Single(f => f.Name == "Yard");
                Assert.Equal(Color.Red.ToArgb(), yard.Color.ToArgb());
                Assert.Equal(3, yard.Points.Count());
                Assert.Equal(new GPSViewPreset("Depot", 39.7, -104.9, 12), loaded.gpsSettings.PresetsCopy.Single());
                Assert.Equal("Call dispatch", loaded.Actions.ActionList[0].Name);
                Assert.Equal(4, loaded.Actions.ActionList.Length);
                Assert.Equal("Supervisors", loaded.ContactSettings.contactGroups.Single().groupName);
            }
        }

        [Fact]
        public void AMissingFileLeavesTheDefaults()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The file is never created, so LoadSettings has nothing to read.
                DispatchFileSettings settings = new DispatchFileSettings(folder.File("none.txt"));
                settings.LoadSettings();

                Assert.Null(settings.gateways);
                Assert.Equal(4, settings.Actions.ActionList.Length);
                Assert.Equal(MapType.Google_Map, settings.gpsSettings.SelectedMapType);
            }
        }
    }
}
