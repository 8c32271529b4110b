using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Form tests share one UI thread at a time.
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
    }
}
