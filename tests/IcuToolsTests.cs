using System.Linq;
using System.Windows.Forms;
using ICU;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("ICU gateway")]
    public class IcuToolsTests
    {
        [Fact]
        public void LogsAndGpsHelpOpenAndShowTheirContent()
        {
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
                    IcuWindow.Raise(window.Get<LinkLabel>("linkLabel1"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                });
                Assert.Contains("Gateway started", log);
                Assert.Contains("Log file server started", log);
                Assert.Contains("poll rate", help);
            }
        }
    }
}
