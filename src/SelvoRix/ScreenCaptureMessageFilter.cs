/*
 * Logs mouse and pointer button presses and releases aimed at this application's controls, and can
 * save an annotated screenshot for each one. PreFilterMessage sees each message before it is
 * dispatched. It does nothing unless Enabled is set, and it ignores windows that no WinForms
 * control owns. Otherwise it writes a debug line with the message, the control's name and text,
 * and the nearest ancestor text. When EnableScreenCapture is also set, TakeScreenshot marks the
 * cursor and saves a PNG into the log folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SelvoRix
{
    public class ScreenCaptureMessageFilter : IMessageFilter
    {
        /// <summary>
        /// Master switch: while false, PreFilterMessage returns at once and neither logs nor
        /// captures.
        /// </summary>
        public bool Enabled { get; set; } = false;
        public bool EnableScreenCapture { get; set; } = false;


        private ScreenCapture screenCapture = new ScreenCapture();
        private Pen redPen = new Pen(Color.Red, 2);
        private Font labelFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 20);

        public ScreenCaptureMessageFilter()
		{ }

        public bool PreFilterMessage(ref Message m)
        {
            if (!Enabled)
            {
                return false;
            }
            // Resolves the target window to its control; the result is null when no control owns
            // the handle.
            Control sender = Control.FromChildHandle(m.HWnd);
            if (sender == null)
            {
                return false;
            }
            WindowsMessage msg = (WindowsMessage)m.Msg;
            // Only left, right and middle button and pointer down/up events qualify; moves and
            // wheel messages pass through unlogged.
            if (msg == WindowsMessage.WM_LBUTTONDOWN ||
                msg == WindowsMessage.WM_LBUTTONUP ||
                msg == WindowsMessage.WM_RBUTTONDOWN ||
                msg == WindowsMessage.WM_RBUTTONUP ||
                msg == WindowsMessage.WM_MBUTTONDOWN ||
                msg == WindowsMessage.WM_MBUTTONUP ||
                msg == WindowsMessage.WM_POINTERDOWN ||
                msg == WindowsMessage.WM_POINTERUP || 
                false)
            {
				bool senderIsButton = sender is ComponentFactory.Krypton.Toolkit.KryptonButton || 
                                      sender is ComponentFactory.Krypton.Toolkit.KryptonDropButton;

				string senderText = sender.Text;
				string senderName = sender.Name;

                string parentText = "";
                Control controlParent = sender.Parent;
                // Takes the first ancestor with non-empty Text; for example, a button in an
                // untitled panel on a form titled "Setup" logs ParentText=Setup, and ParentText
                // stays empty if no ancestor has text.
                while (controlParent != null)
                {
                    if (controlParent.Text != "")
                    {
                        parentText = controlParent.Text;
                        break;
                    }
                    controlParent = controlParent.Parent;
                }

                string line = string.Format("MouseEvent: {0}  -  Name={1}, Text={2}, ParentText={3}", msg, senderName, senderText, parentText);
                FileLogLib.FileLog.Debug(line);

                if (EnableScreenCapture)
                {
                    TakeScreenshot(msg);
                }
            }
            // Always returns false, so every message still reaches its control.
            return false;
        }

        private void TakeScreenshot(WindowsMessage msg)
        {
            using (Image img = this.screenCapture.CaptureScreen())
            {
                // The Graphics is disposed before Save, so all drawing is finished when the image
                // is written.
                using (Graphics myGraph = Graphics.FromImage(img))
                {
                    Point mousePosition = Cursor.Position;
                    // The bounding box starts 50 px left of and above the cursor, giving a 100 px
                    // ring centred on it; the next call draws a 4 px dot, and the label sits 50 px
                    // below the cursor.
                    myGraph.DrawEllipse(redPen, mousePosition.X - 50, mousePosition.Y - 50, 100, 100);
                    myGraph.DrawEllipse(redPen, mousePosition.X - 2, mousePosition.Y - 2, 4, 4);
                    myGraph.DrawString(msg.ToString(),
                                       labelFont,
                                       Brushes.Red,
                                       (float)mousePosition.X,
                                       (float)mousePosition.Y + 50);
                }
                // The time uses underscores instead of colons, which Windows file names reject,
                // and goes down to ten-thousandths of a second.
                string filename = "Screen " + DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss_ffff") + "  " + msg.ToString() + ".png";
                string filenameFull = Path.Combine(FileLogLib.FileLog.Path, filename);
                img.Save(filenameFull, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }
}
