using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MultiLanguageSupportLib
{
    public class GlobalHookTrapper : IDisposable
    {
        [DllImport("user32", EntryPoint = "SetWindowsHookExA")]
        private static extern IntPtr SetWindowsHookEx(int idHook, Delegate lpfn, IntPtr hmod, IntPtr dwThreadId);
        [DllImport("user32", EntryPoint = "UnhookWindowsHookEx")]
        private static extern int UnhookWindowsHookEx(IntPtr hHook);
        [DllImport("user32", EntryPoint = "CallNextHookEx")]
        private static extern int CallNextHook(IntPtr hHook, int ncode, IntPtr wParam, IntPtr lParam);
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
        private static extern IntPtr GetCurrentThreadId();
    
        private IntPtr hook;
        public readonly int HookId;
        public readonly GlobalHookTypes HookType;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        private MessageDelegate del;
    
        private delegate int MessageDelegate(int code, IntPtr wparam, IntPtr lparam);
        private const int WINDOW_CREATE = 1;
        /// <summary>
        /// Starts with an empty handler so raising the event never needs a null check.
        /// </summary>
        public event Action<Form> OnCreateForm=((Form c)=>{});

        public GlobalHookTrapper(GlobalHookTypes Type)
            : this(Type, false)
        {
        }
        public GlobalHookTrapper(GlobalHookTypes Type, bool OnThread)
        {
            this.HookType = Type;
            this.HookId = (int)Type;
            // Kept in a field so the garbage collector cannot reclaim the delegate while native
            // code still holds a pointer to it; a collected delegate would crash the hook
            // callback.
            this.del = new MessageDelegate(this.ProcessMessage);
            // OnThread hooks only the calling thread; otherwise a null module handle and thread id
            // zero ask for a system-wide hook.
            if (OnThread)
                this.hook = SetWindowsHookEx(this.HookId, del, IntPtr.Zero, GetCurrentThreadId());
            else
            {
                var dll = IntPtr.Zero;
                this.hook = SetWindowsHookEx(this.HookId, del, dll, IntPtr.Zero);
            }
            // A zero handle means the hook was not installed, so the object is never left
            // half-built.
            if (this.hook == IntPtr.Zero)
            {
                throw (new Exception("hook error!"));
            }
        }

        /// <summary>
        /// Hook callback: a hookcode of 1 is treated as window creation, with wparam carrying the
        /// new window's handle.
        /// </summary>
        private int ProcessMessage(int hookcode, IntPtr wparam, IntPtr lparam)
        {
            if (hookcode==WINDOW_CREATE)
            {
                // FromHandle returns null for windows not created by this process's Windows Forms,
                // so the Form test also filters those out.
                var cc = Control.FromHandle(wparam);
                if (cc is Form)
                {
                    OnCreateForm((Form)cc);
                }
            }
            // Always passes the message on so other hooks in the chain still see it.
            return CallNextHook(this.hook, hookcode, wparam, lparam);
        }        
        /// <summary>
        /// Walks public instance fields recursively, overwriting string fields and descending into
        /// non-null non-primitive ones; arrays are skipped. A cycle of references would recurse
        /// without end.
        /// </summary>
        private void ReflectControl(object c)
        {
            var type = c.GetType();
            var fields = type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.SetProperty);
            foreach (var field in fields)
            {
                var ft = field.DeclaringType;
                if (ft.Equals(typeof(string)))
                {
                    field.SetValue(c, "FR");
                }
                else if (ft.IsArray)
                {
                    continue;
                }
                else if(!ft.IsPrimitive)
                {
                    var cv = field.GetValue(c);
                    if (cv != null)
                    {
                        ReflectControl(cv);
                    }
                }
            }
            
        }
        /// <summary>
        /// Sets the text of a control and all its children, and subscribes to ControlAdded so
        /// controls added later get the same treatment.
        /// </summary>
        private void SetControl(Control c)
        {
            c.Text = "FR";
            c.ControlAdded += new ControlEventHandler(this.Form_ControlAdded);
            foreach (Control cc in c.Controls)
            {
                SetControl(cc);
            }
            // Menu items are not in Controls, so the strip's items are handled separately.
            if (c is MenuStrip)
            {
                foreach (ToolStripItem ti in ((MenuStrip)c).Items)
                {
                    ti.Text = "FR";
                }
            }
        }
        private void Form_ControlAdded(object sender, ControlEventArgs e)
        {
            var c = e.Control;
            SetControl(c);
        }

        /// <summary>
        /// Removes the hook; call this before the object is dropped so native code stops calling
        /// into the delegate.
        /// </summary>
        public void Dispose()
        {
            UnhookWindowsHookEx(this.hook);
        }
    }
    public enum GlobalHookTypes
    {
         /// <summary>
        /// Records input messages posted to the system message queue. This hook is useful for recording macros. 
        /// For more information, see the JournalRecordProc hook procedure. 
        /// </summary>
        JournalRecord = 0,
        /// <summary>
        /// Posts messages previously recorded by a WH_JOURNALRECORD hook procedure. 
        /// For more information, see the JournalPlaybackProc hook procedure. 
        /// </summary>
        JournalPlayback = 1,

        /// <summary>
        /// Monitors keystroke messages. 
        /// For more information, see the KeyboardProc hook procedure. 
        /// </summary>
        KeyBoard = 2,
        /// <summary>
        /// Value 13 as used by the Windows hook API for the low-level keyboard hook.
        /// </summary>
        KeyBoard_Global=13,
        /// <summary>
        ///  Monitors messages posted to a message queue. 
        ///  For more information, see the GetMsgProc hook procedure. 
        /// </summary>
        MessageQueue = 3,
        /// <summary>
        /// Monitors messages before the system sends them to the destination window procedure. 
        /// For more information, see the CallWndProc hook procedure. 
        /// </summary>
        BeforeWindow = 4,

        AfterWindow = 12,
        /// <summary>
        /// Receives notifications useful to a computer-based training (CBT) application. 
        /// For more information, see the CBTProc hook procedure. 
        /// </summary>
        ComputerBasedTraining = 5,

        /// <summary>
        /// Monitors messages generated as a result of an input event in a dialog box, 
        /// message box, menu, or scroll bar. The hook procedure monitors these messages for all applications 
        /// in the same desktop as the calling thread. For more information, see the SysMsgProc hook procedure. 
        /// </summary>
        SystemMessages = 6,

        /// <summary>
        /// Monitors mouse messages. For more information, see the MouseProc hook procedure. 
        /// </summary>
        Mouse = 7,

        /// <summary>
        /// Value 14 as used by the Windows hook API for the low-level mouse hook.
        /// </summary>
        Mouse_Global=14,

        /// <summary>
        /// Monitors hardware message events. 
        /// For more information, see the HardwareProc hook procedure. 
        /// </summary>
        Hardware = 8,
        Debug = 9,

        Shell = 10,
        
        ForeGroundIdle = 11,
    }
}
