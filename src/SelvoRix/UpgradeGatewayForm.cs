/*
 * Nothing is sent until Upgrade is clicked. The click reads the whole firmware file on the UI
 * thread and disables the button. A background thread then calls each client in array order, so
 * one gateway's call returns before the next starts. Each reply becomes one line of the list,
 * added through BeginInvoke, because the list box must be changed on the form's own thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Sends a firmware file to connected gateways once Upgrade is pressed, one after the other,
    /// and lists each gateway's answer.
    /// </summary>
    public class UpgradeGatewayForm : Form
    {
        private readonly TurboVUi_Gateway_Client[] clients;
        private readonly string password;
        private readonly string firmwarePath;
        private readonly ListBox results = new ListBox();
        private readonly Button upgrade = new Button();

        public UpgradeGatewayForm(TurboVUi_Gateway_Client[] clients, string password, string firmwarePath)
        {
            this.clients = clients;
            this.password = password;
            this.firmwarePath = firmwarePath;
            Text = "Upgrade Gateway - " + Path.GetFileName(firmwarePath);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 220);
            results.SetBounds(10, 10, 400, 160);
            upgrade.Text = "Upgrade";
            upgrade.SetBounds(250, 182, 75, 26);
            upgrade.Click += upgrade_Click;
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            close.SetBounds(335, 182, 75, 26);
            CancelButton = close;
            Controls.AddRange(new Control[] { results, upgrade, close });
        }

        private void upgrade_Click(object sender, EventArgs e)
        {
            // Nothing enables the button again, so each form sends the firmware only once.
            upgrade.Enabled = false;
            byte[] firmware = File.ReadAllBytes(firmwarePath);
            string fileName = Path.GetFileName(firmwarePath);
            new Thread(() =>
            {
                foreach (TurboVUi_Gateway_Client client in clients)
                {
                    // Each gateway gets a two-minute timeout, and a null reply is listed as "no
                    // answer".
                    GatewayRequestReply reply = client.UpgradeFirmware(fileName, firmware, password, TimeSpan.FromMinutes(2));
                    string line = client.GatewayName + ": " + (reply == null ? "no answer" : reply.Message);
                    BeginInvoke((MethodInvoker)(() => results.Items.Add(line)));
                }
            }) { IsBackground = true }.Start();
        }
    }
}
