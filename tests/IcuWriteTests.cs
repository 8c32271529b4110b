/*
 * Drives the gateway's settings window against a gateway process: first writes that must be
 * refused for a bad address, a wrong password or a bad DNS server, then changes across the
 * network, radio, audio, account, alias and zone tabs written with the admin password. After the
 * window closes, the settings are read back from the gateway to check what was actually sent. A
 * second gateway, started with settings for a version 2 gateway that reports no radio type, checks
 * that the GPS poll rate is written.
 */
using System.Linq;
using System.Windows.Forms;
using ICU;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Runs one at a time with the other form tests, as the gateways they start share fixed ports.
    /// </summary>
    [Collection("Forms")]
    public class IcuWriteTests
    {
        [Fact]
        public void WriteSendsTheChangedSettingsAndRefusesBadEntriesAndPasswords()
        {
            using (IcuGateway gateway = new IcuGateway())
            {
                IcuWindow.Run(window =>
                {
                    Control ip = window.Get<Control>("ipaddressTxt");
                    ErrorProvider errors = window.Get<ErrorProvider>("errorProvider1");
                    string blocked = "Unable to write settings.  Please fix problems on multiple tabs";

                    // Not an address at all; the next value parses but has a first octet the
                    // window rejects. Each refused write adds the same message, so two are
                    // expected.
                    ip.Text = "192.0.2.x";
                    window.Click("writeSettingsToolStripMenuItem1");
                    Assert.Equal("Invalid IP Address", errors.GetError(ip));
                    ip.Text = "240.1.2.3";
                    window.Click("writeSettingsToolStripMenuItem1");
                    Assert.StartsWith("Invalid IP Address. First octet", errors.GetError(ip));
                    Assert.Equal(new[] { blocked, blocked }, window.Messages);

                    // Network: a blank router and DNS server are allowed.
                    ip.Text = "192.0.2.10";
                    window.Get<Control>("subnetTxt").Text = "255.255.255.0";
                    window.Get<Control>("gatewayTxt").Text = "";
                    window.Get<Control>("dnsServerTxt").Text = "";
                    // The fields are now valid, so the field error clears and the refusal comes
                    // from the login with this password.
                    window.Password = "wrong";
                    window.Click("writeSettingsToolStripMenuItem1");
                    Assert.Equal("", errors.GetError(ip));
                    Assert.StartsWith("Current user has readonly access", window.Messages.Last());

                    // A DNS error left from before DHCP was ticked does not block the write.
                    Control dns = window.Get<Control>("dnsServerTxt");
                    dns.Text = "not an address";
                    window.Click("writeSettingsToolStripMenuItem1");
                    Assert.Equal("Invalid IP Address", errors.GetError(dns));
                    Assert.Equal(blocked, window.Messages.Last());
                    window.Get<CheckBox>("dhcpCheckBox").Checked = true;
                    // Radio, audio, accounts, aliases.
                    window.Get<NumericUpDown>("numericUpDown2").Value = 15;
                    window.Get<NumericUpDown>("numericUpDown4").Value = 4010;
                    window.Get<CheckBox>("rtpEnabled").Checked = true;
                    window.Get<Control>("rtpAddress").Text = "127.0.0.1";
                    window.Get<NumericUpDown>("rtpPort").Value = 6000;
                    // The second encoding in the list, read back below as G722.
                    window.Get<ComboBox>("rtpFormat").SelectedIndex = 1;
                    // The gateway already holds operator, so the read-back list is operator
                    // followed by viewer.
                    window.Get<AccountsCtrl>("accountsCtrl").AddAccount("viewer", "viewer9");
                    window.Get<AliasesCtrl>("radioAliasesCtrl").AddAlias(new RadioAlias { AppId = 300, Alias = "Engine 3" });
                    // Zones and channels: rename a zone, blank a channel's name, hide a channel.
                    window.Get<TabControl>("tabControl").SelectedTab = window.Get<TabPage>("mototrboZoneChanTab");
                    TreeView tree = window.Get<TreeView>("treeView1");
                    // Calls the tree's after-edit handler directly, as a finished label edit
                    // would; the first node is a zone, its children channels.
                    IcuWindow.Raise(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(tree.Nodes[0], "Fire North"));
                    // Zone 0 is expected back with the single channel name Fire Dispatch, so the
                    // channel given a blank name isn't written.
                    IcuWindow.Raise(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(tree.Nodes[0].Nodes[1], ""));
                    // Selecting the channel first makes the visible box apply to it; it comes back
                    // hidden.
                    tree.SelectedNode = tree.Nodes[1].Nodes[0];
                    window.Get<CheckBox>("visibleCheckBox").Checked = false;

                    window.Password = "admin";
                    window.Click("writeSettingsToolStripMenuItem1");
                    Assert.Contains("Settings written to gateway", window.Messages);
                });

                ICUGetSettingsResponse read = gateway.Read();
                Assert.True(read.NetworkInfo.DHCP);
                Assert.Equal("192.0.2.10", read.NetworkInfo.IpAddress);
                Assert.Equal("255.255.255.0", read.NetworkInfo.Subnet);
                // The MAC address isn't edited and comes back unchanged.
                Assert.Equal("02-00-5E-10-00-01", read.NetworkInfo.MACAddress);
                Assert.Equal(15, read.CAINetwork);
                Assert.Equal(4010, read.ARSPort);
                Assert.True(read.RTPSettings.RTPEnabled);
                Assert.Equal("127.0.0.1:6000", read.RTPSettings.Desintations.Single().DestinationIPAndPort);
                Assert.Equal(RTPEncodingType.RtpEncodingG722, read.RTPSettings.Desintations.Single().EncodingType);
                Assert.Equal(new[] { "operator", "viewer" }, read.Accounts.Select(a => a.User));
                Assert.Equal("Engine 3", read.RadioAliases.Single(a => a.AppId == 300).Alias);
                Assert.Equal("Fire North", read.Zones[0].Name);
                Assert.Equal(new[] { "Fire Dispatch" }, read.Zones[0].channels.Select(c => c.Name));
                Assert.False(read.Zones[1].channels[0].Visible);
            }

            // A version 2 gateway that reports no radio type shows the MOTOTRBO tabs, and writes
            // their GPS settings.
            using (IcuGateway gateway = new IcuGateway("{ \"RadioType\": \"RadioConnectionNone\", \"SoftwareVersion\": \"2.4.1\" }"))
            {
                IcuWindow.Run(window =>
                {
                    window.Get<NumericUpDown>("minPollRate").Value = 60;
                    window.Click("writeSettingsToolStripMenuItem1");
                    // Exactly one message, so nothing on the MOTOTRBO tabs blocked the write.
                    Assert.Equal(new[] { "Settings written to gateway" }, window.Messages);
                });
                Assert.Equal(60, gateway.Read().GPSMinPollRate);
            }
        }
    }
}
