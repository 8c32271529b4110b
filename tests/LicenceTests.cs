/*
 * Checks that DispatchLicenseManager yields no licence parameters when License.key beside the
 * executable is absent or holds plain text that is not a licence.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SelvoRix.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void NoLicenceWhenTheKeyFileIsMissingOrNotALicence()
        {
            string keyFile = Path.Combine(Application.StartupPath, "License.key");
            // The key file must be absent at the start; the finally block deletes the test's own
            // copy so it stays absent for later runs.
            Assert.False(File.Exists(keyFile));
            Assert.Null(DispatchLicenseManager.GetSoftwareLicenseParameters());

            File.WriteAllText(keyFile, "GPS_SUBSCRIBERS=100");
            try
            {
                Assert.Null(DispatchLicenseManager.GetSoftwareLicenseParameters());
            }
            finally
            {
                File.Delete(keyFile);
            }
        }
    }
}
