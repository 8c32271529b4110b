using System;
using System.Collections.Generic;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// The map visibility of these users was set to Visible at once.
    /// </summary>
    public class GPSVisibilityChanged : EventArgs
    {
        public GPSVisibilityChanged(List<User> users, bool visible)
        {
            Users = users;
            Visible = visible;
        }

        public List<User> Users { get; private set; }
        public bool Visible { get; private set; }
    }
}
