/*
 * Test form for placing one fixed user on a map against a chosen timestamp. In the constructor,
 * the form sets up the map with a null dispatch controller and selects the user. Each click on the
 * map reselects that user and converts the click into a coordinate. The click also moves the time
 * picker one minute forward, so the next click gets a later timestamp.
 */
using System;
using System.Windows.Forms;

using GMap.NET.WindowsForms;
using GMap.NET;
using GMap.NET.Internals;
using System.Drawing;
using System.Drawing.Drawing2D;

using CommonGround;
using TurboVUi;
using SelvoRix;
using GPSHandler;

namespace GPSDisplay {
    public partial class TestFormBufferedGPS : Form {

        private User user;

        public TestFormBufferedGPS() {
            InitializeComponent();

            user = User.CreateRadioId(XCMP_CALLCTRL_REMOTE_ADDR_TYPE.XCMP_CALLCTRL_REMOTE_TYPE_USER_SERVICES_USER_ADDR_ID, 100, "Dana");

            // Replaces the OpenStreet_Map type set by the designer.
            gpsMapControl1.MapType = MapType.Google_Map;
            gpsMapControl1.Map.Click += Map_Click;

            NullDispatchControl nullControl = new NullDispatchControl();
            nullControl.GPSController = new DefaultGPSControl();
            gpsMapControl1.DispatchController = nullControl;

            timeselector.Value = DateTime.Now.AddMinutes(-5);
            this.gpsMapControl1.SelectedUser = user;
        }

        private void Map_Click(object sender, EventArgs evt) {
            gpsMapControl1.SelectedUser = user;


            // The click event is registered as a plain EventHandler, so the mouse position is only
            // reachable by casting to MouseEventArgs.
            MouseEventArgs e = (MouseEventArgs)evt;
            PointLatLng p = gpsMapControl1.Map.FromLocalToLatLng(e.X, e.Y);

            DateTime datetime = getTimestamp();

            timeselector.Value = timeselector.Value.AddMinutes(1);

            datetime = datetime.ToUniversalTime();
        }

        private PointLatLng GetPoint(Point p) {
            return gpsMapControl1.Map.FromLocalToLatLng(p.X, p.Y);
        }

        /// <summary>
        /// Joins the calendar date from dateselector with the time of day from timeselector. For
        /// example, a date of 21 May at 14:00 and a time of 09:30 give 21 May 09:30. Because only
        /// TimeOfDay is read, moving the time picker past midnight goes back to 00:xx on the same
        /// date.
        /// </summary>
        public DateTime getTimestamp() {
            DateTime date = dateselector.Value;
            DateTime time = timeselector.Value;
            DateTime result = new DateTime(date.Date.Ticks);
            result = result.Add(time.TimeOfDay);
            return result;
        }

    }
}
