using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace SelvoRix
{
    /// <summary>
    /// Turns touch-screen pointer presses on Krypton buttons into posted left-button-down messages
    /// and swallows the duplicate mouse messages Windows sends afterwards.
    /// </summary>
    public class EloTouchMessageFilter : IMessageFilter
    {
        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        public bool Enabled { get; set; } = false;

        private int mouseEventFlags = 0;
        public bool IsTouched { get; private set; } = false;
        private bool wasTouched = false;
        /// <summary>
        /// Per-window record of whether a left-button-down has already been let through since the
        /// last touch; locked because it is shared state.
        /// </summary>
        Dictionary<IntPtr, bool> mouseState = new Dictionary<IntPtr, bool>();

        public EloTouchMessageFilter()
        {
        }

        private void ClearMouseStates()
        {
            lock(mouseState)
            {
                mouseState.Clear();
            }
        }

        private bool IsMouseDown(IntPtr HWnd)
        {
            lock (mouseState)
            {
                if (mouseState.ContainsKey(HWnd))
                {
                    return mouseState[HWnd];
                }
            }
            return false;
        }

        private bool IsMouseUp(IntPtr HWnd)
        {
            return !IsMouseDown(HWnd);
        }

        private void SetMouseDownState(IntPtr HWnd, bool mouseDown)
        {
            lock (mouseState)
            {
                mouseState[HWnd] = mouseDown;
            }
        }

        //See: https://docs.microsoft.com/en-us/windows/desktop/WinMsg/wm-pointerdown
        //See: more at https://msdn.microsoft.com/en-us/library/windows/desktop/ms645568(v=vs.85).aspx
        //Also: https://msdn.microsoft.com/en-us/library/windows/desktop/dn293681(v=vs.85).aspx
        //Summary: I am ignoring Pointer Down messages from Touch Screen default button.
        //Track if we get a pointer down messages from touch screen and ignore any corresponding Button mouse down messages.

        //Additional complication, we would like to keep buttons responding to mouse clicks (for testing with a mouse).
        //Note, at the moment touching a button down and up after pressing a mouse button down on the same button generates and
        //up event.

        //Last complication, without us altering messages, when touching a button once, we get:
        //WM_POINTER = 0x0246, WM_POINTERDOWN = 0x0246, WM_POINTERUP = 0x0247.
        //This is followed by mouse down/up messages.
        //This is preceeded by mouse down/up messeges if the mouse is hovering over a button.
        //Additionally, there are no messages from PreFilterMessage when clicking or holding down on an area that does not belong to a button.
        //Leaving "textbox" like areas do not give off enough information to track down user touch and mouse down states.
        //For example, moving the form with a touch shows mouse down.  
        //Greatest concern is our preference to migration towards a future in software performing more and more touch screen,
        //and less mouse operations.
        //Note, without future changes, KryptonListBox (dispatch messages window uses) does not scroll in response to Touch screen interactions.

        //To complicate matters further, here is the message order when touching a Free Marker and main Frame and not touching
        //mice and key presses:

        //WM_POINTERDOWN, WM_LBUTTONDOWN, WM_MOUSEACTIVATE, WM_LBUTTONUP, 
        //WM_MOUSEACTIVATE, WM_POINTERDOWN, WM_LBUTTONDOWN, WM_SETFOCUS (Touch button lost focus), WM_POINTERDOWN, 
        //WM_LBUTTONUP, WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_SETCURSOR, WM_NCCANCELMODE, 
        //WM_NCMOUSEHOVER, 0x0122, 0x0122 

        //Also, at the start of the window (not touching any thing):
        //WM_SETCURSOR, WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_SETCURSOR, WM_NCMOUSEMOVE(marker), WM_NCMOUSEMOVE (form), 
        //WM_KILLFOCUS (hw not sure which button I was on), WM_SETFOCUS (MainOptionButton), WM_NCPAINT (various buttons and listbox), 
        //WM_ERASEBKGND (FWD button), WM_NCPAINT (FWD button), WM_ERASEBKGND (BWD button), WM_CTLCOLORLISTBOX, WM_CTLCOLORLISTBOX, 
        //WM_NCPAINT (listbox), WM_ERASEBKGND (listbox)

        //Also, touching window bar to drag:
        //WM_POINTERDOWN, WM_LBUTTONDOWN, WM_ENTERSIZEMOVE, WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, 
        //WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, WM_ACTIVATEAPP, WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, WM_NCPAINT, 
        //WM_ERASEBKGND, WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, WM_WINDOWPOSCHANGING, ..., 
        //WM_LBUTTONUP, WM_POINTERUP, WM_EXITSIZEMOVE

        //Touch Group of three:
        //WM_POINTERDOWN, WM_NCMOUSELEAVE, WM_SETFOCUS, WM_SETFOCUS, WM_POINTERDOWN, WM_NCMOUSELEAVE, WM_SETFOCUS, WM_SETFOCUS, 
        //WM_POINTERUP, WM_NCMOUSEMOVE, WM_SETCURSOR, WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_NCMOUSEMOVE, WM_SETCURSOR, WM_MOUSEMOVE, 
        //WM_LBUTTONDOWN, WM_MOUSEACTIVATE, WM_CAPTURECHANGED, WM_LBUTTONUP, WM_MOUSEACTIVATE, WM_LBUTTONDOWN, WM_SETFOCUS, 
        //WM_LBUTTONUP, WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_SETCURSOR, WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_NCMOUSEMOVE, WM_LBUTTONDOWN, 
        //WM_MOUSEACTIVATE, WM_CAPTURECHANGED, WM_LBUTTONUP, WM_MOUSEACTIVATE, WM_LBUTTONDOWN, WM_SETFOCUS, WM_LBUTTONUP, 
        //WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_SETCURSOR, WM_MOUSEMOVE, WM_NCMOUSEMOVE, WM_NCMOUSEMOVE 

        //This is a much needed explanation.  It is an incomplete educated guess.
        public bool PreFilterMessage(ref Message m)
        {
            // While disabled every message passes through untouched.
            if (!Enabled)
            {
                return false;
            }

            Control ctrl = Control.FromChildHandle(m.HWnd);
            // Only Krypton buttons and drop buttons get touch translation; other controls keep
            // their default handling.
            bool ctrlIsButton = ctrl is ComponentFactory.Krypton.Toolkit.KryptonButton || ctrl is ComponentFactory.Krypton.Toolkit.KryptonDropButton;
            WindowsMessage msg = (WindowsMessage)m.Msg;

            if (msg == WindowsMessage.WM_POINTERDOWN && ctrlIsButton)
            {
                IsTouched = true;
                wasTouched = true;
                //AFAIK: IntPtr parameters can be longs, so we are using longs for calculations.
                IntPtr p = m.LParam;
                // LParam packs screen coordinates as signed 16-bit x in the low word and y in the
                // high word; the cast keeps negative values on multi-monitor setups, e.g. low word
                // 0xFFF6 gives x = -10.
                int x = (Int16)((Int64)p);
                int y = (Int16)((Int64)p >> 16);
                //But beware of calling a different object.
                Point newScreenCoord = ctrl.PointToClient(new Point(x, y));
                // Repacks client coordinates the same way for WM_LBUTTONDOWN, e.g. (20, 5) becomes
                // 20 + (5 << 16) = 327700.
                int pointer = newScreenCoord.X + (newScreenCoord.Y << 16);

                //Post a mouse down message to take place of the a pointer event (so it can use double clicks when
                //touching text boxes.  Placing it on control (from Control.FromChildHandle(m.HWnd)) caused the
                //application to crash). See. https://msdn.microsoft.com/en-us/library/windows/desktop/ms645568(v=vs.85).aspx
                PostMessage(m.HWnd, (int)WindowsMessage.WM_LBUTTONDOWN, 0, pointer);                
            }
            else if (msg == WindowsMessage.WM_POINTERUP)
            {
                //Do not return true, after the pointer down above, Windows appears to process pending mouse button down messages.
                //These only go to "real" buttons.  What is returned is if a message is consumed and no longer dispatched.
                IsTouched = false;
            }
            else if (msg == WindowsMessage.WM_LBUTTONDOWN && wasTouched)
            {
                //Ignore this (never gets to the desired control)
                if (IsMouseDown(m.HWnd))
                {
                    // A second left-button-down for the same window after a touch is consumed so
                    // the button sees only one press.
                    return true;
                }
                SetMouseDownState(m.HWnd, true);
            }
            else if (msg == WindowsMessage.WM_LBUTTONUP)
            {
                if (IsTouched)
                {
                    // While the touch is still down, an up for a window that never saw a down is
                    // consumed, so no click occurs without a matching press.
                    if(IsMouseUp(m.HWnd))
                    {
                        return true;
                    }
                }
                // Any left-button-up that gets through ends the touch sequence and forgets all
                // per-window states.
                IsTouched = false;
                wasTouched = false;
                ClearMouseStates();
            }
            return false;
        }
    }
}
