using System;
using System.Windows.Forms;

namespace GPSHandler
{
    /// <summary>
    /// Main has an empty body, so running this executable exits at once.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
        }
    }
}
