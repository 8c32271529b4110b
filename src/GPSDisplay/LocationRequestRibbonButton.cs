/*
 * The button's label follows the requester's pending flag. Each requester event queues ShowPending
 * on the owner's thread. While a request is pending, a one-second timer re-runs ShowPending, so
 * the label goes back to its text once the flag clears even if no event comes. A timeout also
 * shows a warning naming the user. With a null requester, the button only shows its text and
 * image.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;
using TurboVUi;

namespace GPSDisplay
{
    /// <summary>
    /// A ribbon button for immediate location requests: while a request waits it reads
    /// "Locating..."; it tells the user when no position came in time.
    /// </summary>
    public class LocationRequestRibbonButton : KryptonRibbonGroupButton
    {
        private readonly string text;
        private readonly GPSImmediateLocationRequester requester;
        private readonly Control owner;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it touches the label there.
        /// </summary>
        private readonly Timer pendingTimer = new Timer();

        public LocationRequestRibbonButton(string text, GPSImmediateLocationRequester requester, Control owner)
        {
            this.text = text;
            this.requester = requester;
            this.owner = owner;
            TextLine1 = text;
            ImageLarge = CommonImages.GetImage(CommonImageEnum.GPSLocate, 32);
            pendingTimer.Interval = 1000;
            pendingTimer.Tick += (sender, e) => ShowPending();
            if (requester == null)
            {
                return;
            }
            // BeginInvoke runs ShowPending and the message box on the owner's thread, whichever
            // thread raises the event.
            requester.OnRequestStarted += user => owner.BeginInvoke((MethodInvoker)ShowPending);
            requester.OnLocationReceived += report => owner.BeginInvoke((MethodInvoker)ShowPending);
            requester.OnRequestTimedOut += user => owner.BeginInvoke((MethodInvoker)delegate
            {
                KryptonMessageBox.Show(owner, "No position was received from " + user + ".", "GPS Locate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            });
        }

        private void ShowPending()
        {
            bool pending = requester.IsRequestPending;
            TextLine1 = pending ? "Locating..." : text;
            // Stopping the timer when nothing is pending ends the polling until the next event.
            pendingTimer.Enabled = pending;
        }
    }
}
