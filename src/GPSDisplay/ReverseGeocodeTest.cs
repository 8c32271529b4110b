using System;
using System.Configuration;
using System.Windows.Forms;
using GPSHandler;
using SelvoRix;
using TurboVUi;

namespace GPSDisplay
{
    /// <summary>
    /// The Quick Map window on the console core: a DispatchController connected to the gateways of
    /// the settings, the GPS engine on the settings' GPS part and the Geonames geocoder named in the
    /// program's settings. The address the geocoder finds for the selected user is shown in the
    /// window's title. With no licence passed in, the installed licence is read; without one it
    /// runs with every licensed option off.
    /// </summary>
    public class ReverseGeocodeTest : GPSForm
    {
        private readonly ReverseGeocodeSelectedUser geocodeSelectedUser;
        private readonly string title;

        public ReverseGeocodeTest(DispatchFileSettings settings, DispatchLicenseSettings license = null)
            : base(CreateController(settings, license))
        {
            title = Text;
            DispatchController controller = DispatchControl.DispatchController;
            IGPSControl gps = controller.GPSController;
            geocodeSelectedUser = new ReverseGeocodeSelectedUser(controller, gps.Geocoder, gps.SubscriberGPSStatusManager);
            geocodeSelectedUser.AddressResolved += (user, address) => BeginInvoke((MethodInvoker)delegate
            {
                Text = title + " - " + user + ": " + string.Join(", ", AddressFormatter.Format(address).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            });
            FormClosed += delegate
            {
                geocodeSelectedUser.Dispose();
                controller.Shutdown();
                gps.Dispose();
            };
            controller.Start(settings);
        }

        private static DispatchController CreateController(DispatchFileSettings settings, DispatchLicenseSettings license)
        {
            DispatchController controller = new DispatchController(null);
            controller.Username = Environment.UserName;
            controller.SetLicense(license ?? DispatchLicenseManager.GetDispatchLicenseSettings()
                ?? new DispatchLicenseSettings("", false, 0, false, 0, false, false, false, 0, null));
            GeonamesReverseGeocoder geocoder = new GeonamesReverseGeocoder();
            geocoder.Server = ConfigurationManager.AppSettings["GeonamesServer"] ?? geocoder.Server;
            geocoder.UserName = ConfigurationManager.AppSettings["GeonamesUserName"] ?? geocoder.UserName;
            controller.GPSController = new DefaultGPSControl(settings.gpsSettings, controller.DispatchUserList, geocoder, DispatchController.GetAllUsersAppDataDir());
            return controller;
        }
    }
}
