using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// Runs delegates on the UI thread, the thread of the program's open forms. A call made on that
    /// thread, or while no form is open, runs at once on the calling thread.
    /// </summary>
    public class UIHandler
    {
        private static readonly UIHandler instance = new UIHandler();

        private UIHandler()
        {
        }

        public static UIHandler Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Runs the delegate on the UI thread and waits for it; its exception reaches the caller.
        /// </summary>
        public object Invoke(Delegate method, params object[] args)
        {
            Control target = FindUIControl();
            if (target != null && target.InvokeRequired)
            {
                return target.Invoke(method, args);
            }
            return Run(method, args);
        }

        /// <summary>
        /// Queues the delegate on the UI thread and returns without waiting.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            Control target = FindUIControl();
            if (target != null)
            {
                return target.BeginInvoke(method, args);
            }
            Run(method, args);
            return null;
        }

        /// <summary>
        /// The first open form whose window exists; null when there is none.
        /// </summary>
        private static Control FindUIControl()
        {
            // Indexed rather than enumerated: forms may open or close on the UI thread meanwhile.
            FormCollection forms = Application.OpenForms;
            try
            {
                for (int i = 0; i < forms.Count; i++)
                {
                    Form form = forms[i];
                    if (form != null && form.IsHandleCreated && !form.IsDisposed)
                    {
                        return form;
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            return null;
        }

        private static object Run(Delegate method, object[] args)
        {
            try
            {
                return method.DynamicInvoke(args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
