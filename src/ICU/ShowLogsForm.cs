/*
 * Displays one gateway log file read over HTTP. Each read, on first showing and on Refresh, first
 * asks the gateway through StaticIcuProtocol to start its file web server using the stored
 * address, MAC and password. It then downloads the file that filter names and shows it, or shows
 * an error text instead.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// Shows a log file of the gateway: asks the gateway to serve its log files (HTTP on
    /// ICU_Global.ICUFileWebServerPort) and reads the file that filter names.
    /// </summary>
    public class ShowLogsForm : Form
    {
        private readonly TextBox logTxt = new TextBox();
        private readonly string ip;
        private readonly string mac;
        private readonly string password;
        private readonly string filter;

        /// <summary>
        /// filter is the log file's path on the gateway, e.g. "\TVAlarm10.0.0.5.txt".
        /// </summary>
        public ShowLogsForm(string ip, string mac, string password, string filter)
        {
            this.ip = ip;
            this.mac = mac;
            this.password = password;
            this.filter = filter;
            Text = "Gateway Logs - " + ip;
            ClientSize = new Size(700, 450);
            StartPosition = FormStartPosition.CenterParent;

            logTxt.Multiline = true;
            logTxt.ReadOnly = true;
            logTxt.ScrollBars = ScrollBars.Both;
            logTxt.WordWrap = false;
            logTxt.Font = new Font(FontFamily.GenericMonospace, 9);
            logTxt.Dock = DockStyle.Fill;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button refresh = new Button { Text = "Refresh", Location = new Point(8, 6) };
            refresh.Click += (sender, e) => ReadLog();
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(90, 6) };
            buttons.Controls.AddRange(new Control[] { refresh, close });
            Controls.Add(logTxt);
            Controls.Add(buttons);
            CancelButton = close;
            // Reading on Shown rather than in the constructor lets the window appear before the
            // network calls start.
            Shown += (sender, e) => ReadLog();
        }

        private void ReadLog()
        {
            Cursor = Cursors.WaitCursor;
            if (!StaticIcuProtocol.Instance.StartFileWebServerRequest(ip, mac, password))
            {
                logTxt.Text = "The gateway did not open its log files (no answer, or an incorrect password).";
            }
            else
            {
                string url = "http://" + ip + ":" + ICU_Global.ICUFileWebServerPort + "/" + filter.Replace('\\', '/').TrimStart('/');
                try
                {
                    using (WebClient web = new WebClient())
                    {
                        // Turns CR LF into LF first, then every LF into CR LF, so a file with
                        // either line ending shows one line per line with no doubled breaks.
                        logTxt.Text = web.DownloadString(url).Replace("\r\n", "\n").Replace("\n", "\r\n");
                    }
                }
                catch (WebException ex)
                {
                    // Only WebException is caught here, and its message replaces the log text
                    // together with the URL that was tried.
                    logTxt.Text = "Could not read " + url + ": " + ex.Message;
                }
            }
            Cursor = Cursors.Default;
        }
    }
}
