/*
 * Drives a GPS map with simulated users so their positions can be watched without real radios.
 * When the form is shown, ten users are created and each is given one random starting location.
 * After that, either a timer or map clicks move them. Every move is made by GetPoint, which takes
 * a random step from the user's last point. The new location is stored back on the user before it
 * is handed to the GPS controller, which the map control reads through its dispatch controller.
 */
using System;
using System.Windows.Forms;

using GPSHandler;
using GMap.NET;
using TurboVUi;
using GMap.NET.Internals;
using SelvoRix;
using DispatchCore.UserManager;

using FileLogLib;

namespace GPSDisplay {
    public partial class SimulationForm : Form {

        private UserData[] randomUsers;
        private Random random;

        private DefaultGPSControl gpsController;
        
        public SimulationForm() {
            InitializeComponent();
        }

        private bool toggle = false;
        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist first. It then
        /// replaces the designer timer (1000 ms, enabled) with a 10 ms timer that stays off until
        /// the button turns it on.
        /// </summary>
        public SimulationForm(GPSFileSettings settings) : this() {
            simTimer.Interval = 10;
            simTimer.Enabled = false;
            gpsMapControl1.Map.MouseClick += gpsMapControl1_MouseClick;

            gpsMapControl1.Map.Position = new PointLatLng(39, -89);
            gpsMapControl1.Zoom = 10;

            random = new Random();

            // The map control only sees locations through its dispatch controller, so the GPS
            // controller built here must be the one that later receives UpdateUserLocation.
            gpsController = new DefaultGPSControl(settings, 
                new DispatchSubscriberList(new GatewaySubscriberList(false)), 
                new NullReverseGeocoder(), "");
            gpsMapControl1.DispatchController = new NullDispatchControl(gpsController);
        }

        /// <summary>
        /// Builds ten users with ids 0 to 9, each named by one letter repeated 30 times. User 0 is
        /// "AAAA…" and user 9 is "JJJJ…"; the i % 26 keeps the letter within A–Z if the count grows
        /// past 26.
        /// </summary>
        private void initRandomUsers() {
            randomUsers = new UserData[10];
            for(int i = 0; i < randomUsers.Length; i++) {
                char c = (char)('A' + ((i % 26)));
                string s = new string(c, 30);
                UserData d = new UserData();
                User u = new User((ulong)i, s);
                u.isMototrboRadio = true;
                d.user = u;
                randomUsers[i] = d;
            }
        }


        /// <summary>
        /// Takes a random-walk step of up to 2 degrees on each axis, starting from (39, -89) when
        /// the user has no last point. For example, from (39, -89) with latDiff 1.2 and a negative
        /// sign, lat becomes 37.8. A sign of 0 leaves that axis unchanged. Steps are never bounded,
        /// so repeated calls can drift any distance.
        /// </summary>
        private PointLatLng GetPoint(PointLatLng? lastPoint) {
            double lat = 39;
            double lng = -89;
            
            if(lastPoint != null) {
                lng = lastPoint.Value.Lng;
                lat = lastPoint.Value.Lat;
            }

            double latDiff = random.NextDouble()*2;
            double lonDiff = random.NextDouble()*2;
            int latscale = Math.Sign(random.NextDouble() - 0.5);
            int lonscale = Math.Sign(random.NextDouble()-0.5);

            lat = lat + latDiff * latscale;
            lng = lng + lonDiff * lonscale;

            return new PointLatLng(lat, lng);
        }

        /// <summary>
        /// On each tick, one random user is moved and reported at speed 75. That user is then made
        /// the map's selected user. The method relies on randomUsers, which is only filled in
        /// SimulationForm_Shown.
        /// </summary>
        private void simTimer_Tick(object sender, EventArgs e) {
            int i = random.Next(randomUsers.Length);
            UserData selected = randomUsers[i];
            PointLatLng newPoint = GetPoint(selected.lastPoint);

            GPSHistoryEventV2 newEvent = new GPSHistoryEventV2(DateTime.Now, selected.user, (ushort)0, (ushort)0, (float)newPoint.Lat, (float)newPoint.Lng, 75);
            // The point is stored before the controller update, so the next step for this user
            // walks on from here. The controller is sent float coordinates, which are less precise
            // than the stored double point.
            selected.lastPoint = newPoint;
            gpsController.UpdateUserLocation(selected.user, newEvent.timestamp, newEvent.lat, newEvent.lon, newEvent.speed, true);
            gpsMapControl1.SelectedUser = selected.user;
        }

        private void btnSimOn_Click(object sender, EventArgs e) {
            simTimer.Enabled = !simTimer.Enabled;
            if(simTimer.Enabled) {
                btnSimOn.Text = "Sim On";
            } else {
                btnSimOn.Text = "Sim Off";
            }
        }

        private void SimulationForm_FormClosing(object sender, FormClosingEventArgs e) {
            gpsMapControl1.Dispose();
        }

        /// <summary>
        /// Passes a new location to the controller, at speed 50.
        /// </summary>
        private void FireEventFor(UserData user) {
            PointLatLng newPoint = GetPoint(user.lastPoint);

            GPSHistoryEventV2 newEvent = new GPSHistoryEventV2(DateTime.Now, user.user, (ushort)0, (ushort)0, (float)newPoint.Lat, (float)newPoint.Lng, 50);
            user.lastPoint = newPoint;
            gpsController.UpdateUserLocation(user.user, newEvent.timestamp, newEvent.lat, newEvent.lon, newEvent.speed, true);
        }

        private void gpsMapControl1_MouseClick(object sender, MouseEventArgs e) {
            // Only acts while the timer is stopped. Each click flips the emergency state of the
            // first user on the map, turning it on, then off, and so on.
            if (!simTimer.Enabled) {
                UserData user = randomUsers[0];
                toggle = !toggle;
                gpsMapControl1.SetEmergencyFor(toggle, user.user);
                PointLatLng newPoint = GetPoint(user.lastPoint);

                PointLatLng mouseLatLng = gpsMapControl1.Map.FromLocalToLatLng(e.X, e.Y);
                GPSHistoryEventV2 newEvent = new GPSHistoryEventV2(
                    DateTime.Now, user.user, 
                    (ushort)0, (ushort)0, 
                    (float)mouseLatLng.Lat, (float)mouseLatLng.Lng, 
                    75);

                user.lastPoint = newPoint;
            }
        }

        private void SimulationForm_Shown(object sender, EventArgs e) {
            // The users must exist before the loop below seeds each of them with one position, and
            // before the first user is selected on the map.
            initRandomUsers();
            for(int i = 0; i < randomUsers.Length; i++) {
                FireEventFor(randomUsers[i]);
            }
            gpsMapControl1.SelectedUser = randomUsers[0].user;
        }

    }
}
