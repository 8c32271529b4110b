/*
 * Exercises the quick-map form (ReverseGeocodeTest), built from settings with one gateway
 * connection and the OpenStreet_Map map type. The first test starts gateway and geocoding
 * processes and waits for three GPS users. It then checks that the truck's marker is hit at its
 * map point, and that selecting the truck fills the status control and the form title with a
 * Denver address. The other tests build the form with an unreachable gateway, or without the
 * licence argument. They check that the form still opens with no users, or that it hides the
 * push-to-talk and text buttons.
 */
using System.Collections.Generic;
using System.Linq;
using GMap.NET;
using GPSDisplay;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class GpsDisplayTests
    {
        /// <summary>
        /// Compared against map markers with IsEqualTo and set as the selected user; its name is
        /// the text the status control is awaited to show.
        /// </summary>
        private static readonly User Truck = new User(1012, "Truck 12") { isMototrboRadio = true };
        private static readonly DispatchLicenseSettings Licence = new DispatchLicenseSettings("7", false, 2, false, 5, true, true, true, 0, null);

        /// <summary>
        /// Builds settings holding exactly one gateway connection, to gatewayAddress, so the form
        /// has only that gateway to reach, and fixes the map type.
        /// </summary>
        private static DispatchFileSettings Settings(string gatewayAddress)
        {
            DispatchFileSettings settings = new DispatchFileSettings(null);
            settings.gateways = new List<GatewayConnectionSettings>
            {
                new GatewayConnectionSettings(gatewayAddress, "0.0.0.0", "secret", new SharedProperties(), 0)
            };
            settings.gpsSettings.SelectedMapType = MapType.OpenStreet_Map;
            return settings;
        }

        [Fact]
        public void QuickMapShowsTheGatewaysSubscribersAndTheSelectedOnesStatusAndAddress()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", "secret"))
            using (StandInProcess geonames = new StandInProcess("Geonames.exe", "", 48313))
            using (ReverseGeocodeTest form = new ReverseGeocodeTest(Settings(gateway.Address), Licence))
            {
                form.Show();
                GPSMapControl map = FormRunner.Find<GPSMapControl>(form).Single();
                // The assert fails if PumpUntil returns false, so the truck's point is read only
                // after the controller lists three users.
                Assert.True(FormRunner.PumpUntil(() => form.DispatchControl.GPSController.GPSUsers.Count() == 3));
                PointLatLng truck = form.DispatchControl.GPSController.GetGPSUserFor(Truck).MostRecentPoint.Point;
                // Centring the map on the truck puts its point in the visible area, so
                // FromLatLngToLocal gives pixel coordinates that HitTestUsers can match.
                map.Map.Position = truck;
                GPoint local = map.Map.FromLatLngToLocal(truck);
                // The hit is tested 14 pixels right of and below the point's pixel; for example, a
                // point at (400, 300) is tested at (414, 314).
                Assert.Contains(map.HitTestUsers((int)local.X + 14, (int)local.Y + 14), m => m.GPSUser.User.IsEqualTo(Truck));

                form.DispatchControl.SelectedUser = Truck;
                GPSSubscriberStatusCtrl status = FormRunner.Find<GPSSubscriberStatusCtrl>(form).Single();
                // The address arrives after the selection, so the test waits for both the name and
                // a title containing Denver before checking each field.
                Assert.True(FormRunner.PumpUntil(() => status.NameText == "Truck 12" && form.Text.Contains("Denver")));
                Assert.Contains(", Denver", form.Text);
                Assert.Contains(",", status.LatLngText);
                Assert.Contains("Last Updated", status.UpdatedTimeText);
                Assert.Contains("Denver", status.AddressText);
            }
        }

        [Fact]
        public void QuickMapStartsWithNoGatewayRunning()
        {
            using (ReverseGeocodeTest form = new ReverseGeocodeTest(Settings("127.0.0.1:1"), Licence))
            {
                form.Show();
                // A condition that is never true makes PumpUntil pump messages until its limit,
                // giving the failing connection time to be attempted.
                FormRunner.PumpUntil(() => false, 2);
                Assert.True(form.Visible);
                Assert.Empty(form.DispatchControl.GPSController.GPSUsers);
                Assert.Single(FormRunner.Find<GPSMapControl>(form));
            }
        }

        [Fact]
        public void UnlicensedQuickMapHidesPushToTalkAndText()
        {
            using (ReverseGeocodeTest form = new ReverseGeocodeTest(Settings("127.0.0.1:1")))
            {
                form.Show();
                FormRunner.PumpUntil(() => false, 1);
                // The licence-dependent ribbon items are private fields, read by name through
                // FormRunner.Field.
                Assert.False(FormRunner.Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl>(form, "btnPTTWrapper").Visible);
                Assert.False(FormRunner.Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton>(form, "btnText").Visible);
            }
        }
    }
}
