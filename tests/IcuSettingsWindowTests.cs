/*
 * Checks that the settings window, opened on the gateway's settings, shows them in its private
 * controls with only some tab pages present, and that Refresh reloads them. The gateway is changed
 * by a separate SetSettings call. The name box is then focused and edited before Refresh, so the
 * test shows that the reread value replaces an edit in progress and that no message box is raised.
 */
using System.Linq;
using System.Windows.Forms;
using ICU;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class IcuSettingsWindowTests
    {
        [Fact]
        public void TheWindowShowsTheGatewaySettingsAndRefreshReadsThemAgain()
        {
            using (IcuGateway gateway = new IcuGateway())
            {
                IcuWindow.Run(window =>
                {
                    Assert.Equal("127.0.0.1 Gateway Settings - 02-00-5E-10-00-01", window.Form.Text);
                    Assert.Equal("Gateway 1", window.Get<TextBox>("textBox1").Text);
                    Assert.Equal("127.0.0.1", window.Get<Control>("ipaddressTxt").Text);
                    // numericUpDown2 holds the CAINetwork value, 12 here, the same old value the
                    // file test sees in its import preview.
                    Assert.Equal(12, window.Get<NumericUpDown>("numericUpDown2").Value);
                    Assert.Equal(10, window.Get<NumericUpDown>("ARSRefreshRate").Value);
                    Assert.Equal(new[] { "Fire", "Public Works" }, window.Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().Select(n => n.Text));
                    TabControl tabs = window.Get<TabControl>("tabControl");
                    Assert.Contains(window.Get<TabPage>("mototrboZoneChanTab"), tabs.TabPages.Cast<TabPage>());
                    Assert.Contains(window.Get<TabPage>("RTPTab"), tabs.TabPages.Cast<TabPage>());
                    // Pages that do not apply are taken out of the TabControl, yet the form still
                    // holds them as fields, so Get can return them for this check.
                    Assert.DoesNotContain(window.Get<TabPage>("analog4WireTab"), tabs.TabPages.Cast<TabPage>());
                    Assert.DoesNotContain(window.Get<TabPage>("licenseKeyTab"), tabs.TabPages.Cast<TabPage>());
                    Assert.Equal("", window.Get<Label>("windowsLicenseStatus").Text);
                    Assert.True(window.Get<ToolStripMenuItem>("writeSettingsToolStripMenuItem1").Enabled);

                    // Another tool renames the gateway; Refresh, with the focus in a name edited
                    // here, shows the new name and the licence status the gateway checked for it.
                    ICUGetSettingsResponse changed = gateway.Read();
                    changed.Name = "Gateway 2";
                    // Writes the rename straight to the gateway, bypassing the window, and the
                    // call must report NO_ERROR.
                    Assert.Equal(ICU_ERROR.NO_ERROR, StaticIcuProtocol.Instance.SetSettings("127.0.0.1", "", "admin", changed).error);
                    TextBox name = window.Get<TextBox>("textBox1");
                    // Focus returns false when the control cannot take the focus, so this assert
                    // also confirms the box is focusable at this point.
                    Assert.True(name.Focus());
                    name.Text += " edited";
                    window.Click("readSettingsToolStripMenuItem1");
                    Assert.Equal("Gateway 2", name.Text);
                    Assert.StartsWith("Not licensed (checked", window.Get<Label>("windowsLicenseStatus").Text);
                    // Refresh must succeed silently: no message box is recorded.
                    Assert.Empty(window.Messages);
                });
            }
        }
    }
}
