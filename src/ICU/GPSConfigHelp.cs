/*
 * Shows fixed GPS setup instructions in a read-only, scrolling text box with a single OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ICU
{
    /// <summary>
    /// Explains how to set up the radios and the gateway for GPS.
    /// </summary>
    public class GPSConfigHelp : Form
    {
        /// <summary>
        /// Paragraphs are separated with CR LF pairs because a multiline TextBox breaks lines on
        /// that sequence.
        /// </summary>
        private const string HelpText =
            "GPS through the gateway\r\n\r\n" +
            "1. Program each radio to report to the gateway: enable GPS, and enter the gateway's radio ID as the " +
            "ARS and location server, with the ARS and TMS ports shown on the radio tab.\r\n" +
            "2. Give the radios a GPS revert channel if the system has one, so position updates do not take up " +
            "the voice channel.\r\n" +
            "3. On the GPS tab, tick Enable GPS and set the minimum poll rate. The gateway asks each registered " +
            "radio for its position at that interval; 30 seconds is the rate the ICU is designed for, and other " +
            "intervals only update the map while the gateway is transmitting.\r\n" +
            "4. Write the settings to the gateway. Radios appear on the dispatch map after they have registered " +
            "(ARS) and answered their first poll.";

        public GPSConfigHelp()
        {
            Text = "GPS Configuration Help";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            // It is added before the bottom-docked button, which therefore docks first. The box
            // fills what is left, and vertical scrolling covers text longer than the window.
            TextBox help = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Text = HelpText, ScrollBars = ScrollBars.Vertical };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(help);
            Controls.Add(ok);
            // The same button is both accept and cancel, so Enter and Esc both close the dialog
            // with OK.
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
