/*
 * Accepts only non-null users that the injected GPSLicenseManager reports as licensed.
 */
using DispatchCore;
using TurboVUi;

namespace SelvoRix
{
    public class LicensedGPSUserProvider : AbstractUserProvider
    {
        private GPSLicenseManager gpsLicenseManager;

        public LicensedGPSUserProvider(GPSLicenseManager gpsLicenseManager, DispatchCore.UserManager.DispatchSubscriberList dispatchSubscriberList)
            : base(dispatchSubscriberList)
        {
            this.gpsLicenseManager = gpsLicenseManager;
        }

        protected override bool ShouldProvideUser(User user)
        {
            // A null user is rejected without consulting the license manager.
            if (user != null)
            {
                return this.gpsLicenseManager.IsUserLicensed(user);
            }
            return false;
        }
    }
}
