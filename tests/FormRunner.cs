using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Form tests, and tests that start the stand-in gateway (whose settings service has fixed
    /// ports), run one at a time.
    /// </summary>
    [CollectionDefinition("Forms", DisableParallelization = true)]
    public class FormsCollection
    {
    }

    public static class FormRunner
    {
        /// <summary>
        /// Runs the form's messages until condition holds or the time is up.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int seconds = 20)
        {
            DateTime giveUp = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > giveUp)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// The controls of type T anywhere inside parent.
        /// </summary>
        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T inner in Find<T>(child))
                {
                    yield return inner;
                }
            }
        }
    
        /// <summary>
        /// Answers the next modal dialog of type T that opens: respond fills it in and closes it.
        /// </summary>
        public static void RespondTo<T>(Action<T> respond) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dialog != null)
                {
                    timer.Dispose();
                    respond(dialog);
                }
            };
            timer.Start();
        }

        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// A field of target, private ones included.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Raises a field-like event of target, as the control does when it is used.
        /// </summary>
        public static void Raise(object target, string eventName)
        {
            Delegate handlers = Field<Delegate>(target, eventName);
            if (handlers != null)
            {
                handlers.DynamicInvoke(target, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Calls a method of target, protected and private ones included, as its event would.
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
            }
            throw new MissingMethodException(name);
        }
    }
}
