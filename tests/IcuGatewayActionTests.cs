/*
 * Drives the gateway action buttons of the settings window, checking both the recorded message
 * boxes and the gateway state read back through the protocol. Messages accumulates, so each check
 * indexes the entry the previous step appended. A wrong password must leave the gateway unchanged,
 * and the administrator password must complete the restart.
 */
using System.Windows.Forms;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class IcuGatewayActionTests
    {
        [Fact]
        public void RestartUpdateInstallAndLicenceRefreshReachTheGatewayAndReportItsAnswer()
        {
            using (IcuGateway gateway = new IcuGateway())
            {
                IcuWindow.Run(window =>
                {
                    Assert.Equal("3", window.Get<Label>("wuAvailUpdates").Text);
                    window.Click("wuDownloadInstall");
                    // The install reports through a message box, recorded as the first entry; the
                    // gateway then shows no pending updates and needs a restart.
                    Assert.Equal(new[] { "Settings written to gateway" }, window.Messages);
                    Assert.Equal(0, gateway.Read().WUAvailableUpdates);
                    Assert.Equal("Restart required", gateway.Read().WUState);

                    window.Password = "wrong";
                    window.Click("restartGatewayToolStripMenuItem");
                    Assert.Equal("Gateway did NOT Restart.  Incorrect Password.", window.Messages[1]);
                    // The rejected restart leaves the update state as it was.
                    Assert.Equal("Restart required", gateway.Read().WUState);
                    window.Password = "admin";
                    window.Click("restartGatewayToolStripMenuItem");
                    Assert.Equal("Gateway Restarted!", window.Messages[2]);
                    Assert.Equal("Up to date", gateway.Read().WUState);

                    window.Click("restartGateway");
                    Assert.Equal("Settings written to gateway", window.Messages[3]);

                    window.Click("refreshLicenseStatus");
                    // The licence status goes to the label without a message box; only the
                    // wrong-password attempt adds one.
                    Assert.StartsWith("Not licensed (checked", window.Get<Label>("windowsLicenseStatus").Text);
                    window.Password = "wrong";
                    window.Click("refreshLicenseStatus");
                    Assert.Equal("Incorrect Password", window.Messages[4]);
                });
            }
        }
    }
}
