/*
 * Covers the log viewer, GPS help and firmware upgrade dialogs of the settings window, each
 * answered through IcuWindow.OtherDialog. A handler returns false while a dialog's content is not
 * ready, so the polling timer passes the same form to it again later. The text found is stored in
 * locals and asserted after Run ends. The first test starts the gateway with JSON settings for an
 * ICS system, under which the analog 4-wire tab is present.
 */
using System.Linq;
using System.Windows.Forms;
using ICU;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class IcuToolsTests
    {
        [Fact]
        public void LogsAndGpsHelpOpenAndShowTheirContent()
        {
            // The JSON is written to icu-settings.json in the gateway's folder before the process
            // starts.
            using (IcuGateway gateway = new IcuGateway("{ \"SystemType\": \"ICS\", \"RadioType\": \"RadioConnection_ICS\" }"))
            {
                string log = null;
                string help = null;
                IcuWindow.Run(window =>
                {
                    Assert.Contains(window.Get<TabPage>("analog4WireTab"), window.Get<TabControl>("tabControl").TabPages.Cast<TabPage>());
                    window.OtherDialog = form =>
                    {
                        Assert.IsType<ShowLogsForm>(form);
                        log = IcuWindow.All(form).OfType<TextBox>().Single().Text;
                        // An empty box means the logs have not arrived yet; returning false keeps
                        // the dialog to be checked again on a later tick.
                        if (log == "")
                        {
                            return false;
                        }
                        form.Close();
                        return true;
                    };
                    window.Click("openLogFolderToolStripMenuItem");

                    window.OtherDialog = form =>
                    {
                        Assert.IsType<GPSConfigHelp>(form);
                        help = IcuWindow.All(form).OfType<TextBox>().Single().Text;
                        form.Close();
                        return true;
                    };
                    // The link label is fired through its protected OnLinkClicked, as a click
                    // would be, with a null link.
                    IcuWindow.Raise(window.Get<LinkLabel>("linkLabel1"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                });
                Assert.Contains("Gateway started", log);
                Assert.Contains("Log file server started", log);
                Assert.Contains("poll rate", help);
            }
        }
    
        [Fact]
        public void FirmwareUpgradeSendsTheFileToTheGatewayAndShowsItsAnswer()
        {
            using (TestFolder folder = new TestFolder())
            using (IcuGateway gateway = new IcuGateway())
            {
                // Any four bytes will do; the gateway's answer reports the file name and byte
                // count.
                System.IO.File.WriteAllBytes(folder.File("gateway.olf"), new byte[] { 1, 2, 3, 4 });
                string answer = null;
                IcuWindow.Run(window =>
                {
                    // An empty password is entered in the login prompt for this action.
                    window.Password = "";
                    window.FileNames.Enqueue(folder.File("gateway.olf"));
                    window.OtherDialog = form =>
                    {
                        Assert.IsType<SelvoRix.UpgradeGatewayForm>(form);
                        ListBox results = IcuWindow.All(form).OfType<ListBox>().Single();
                        // Until results appear, Upgrade is clicked whenever it is enabled and the
                        // handler returns false to be polled again; for example, one tick clicks
                        // Upgrade and a later tick finds one result and closes the form.
                        if (results.Items.Count == 0)
                        {
                            Button upgrade = IcuWindow.All(form).OfType<Button>().First(b => b.Text == "Upgrade");
                            if (upgrade.Enabled)
                            {
                                upgrade.PerformClick();
                            }
                            return false;
                        }
                        answer = (string)results.Items[0];
                        form.Close();
                        return true;
                    };
                    window.Click("upgradeFirmware");
                });
                Assert.Equal("Stand-in Gateway: Firmware gateway.olf (4 bytes) installed", answer);
            }
        }
    }
}
