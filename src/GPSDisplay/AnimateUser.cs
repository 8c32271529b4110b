using System;
using System.Windows.Forms;

namespace GPSDisplay
{
	/// <summary>
	/// Used to animate (i.e., blink/flash) a selected GPS user on the map.
	/// </summary>
	public class AnimateUser
	{
		private Timer timer;
		private double elapsedAnimateTime;
		private int animateTimeSecs;
		private MapGUI.GPSUserGUIData data;
		private object userlock = new object();

		private Control invalidateControl;

		/// <summary>
		/// Assigning UserGUI enables the timer, so blinking begins here before Start is called.
		/// </summary>
		public AnimateUser(Control control, MapGUI.GPSUserGUIData data, int secs)
		{
			invalidateControl = control;
			timer = new Timer ();
			this.UserGUI = data;
			elapsedAnimateTime = 0;
			this.animateTimeSecs = secs;
			// One tick per second; each tick toggles the marker, so it is shown and hidden on
			// alternate seconds.
			timer.Interval = 1000;
			timer.Tick += timer_Tick;
		}

		public int SecondsToBlink
		{
			get
			{
				return animateTimeSecs;
			}
			set
			{
				animateTimeSecs = value;
			}
		}

		/// <summary>
		/// Starts the animation.
		/// </summary>
		public void Start() {
			timer.Start (); // this class is started if a user is selected.
		}

		/// <summary>
		/// Stops the blinking animation and shows the user.
		/// </summary>
		public void Stop() {
			// The last tick may have left the marker hidden, so it is forced visible after
			// stopping.
			timer.Stop ();

			lock (userlock) {
				// Make sure our last animation had user visible.
				if (this.data != null) {
					this.data.UserMarker.IsVisible = true;
				}
			}
		}

		/// <summary>
		/// Gets and sets the user to animate/blink.
		/// </summary>
		/// <value>The user gui.</value>
		public MapGUI.GPSUserGUIData UserGUI {
			get{
				return this.data;
			}
			// A new user restarts the elapsed count and re-enables the timer.
			set{
				lock (userlock) {
					this.data = value;
					elapsedAnimateTime = 0;
					timer.Enabled = true;
				}
			}
		}

		void timer_Tick (object sender, EventArgs e)
		{
			lock (userlock) {
				// It may be possible that the user is gone, if that is the case
				// we should just set enabled to false.
				// Either the subscriber is gone or the UI will set the animate
				// thread to null & disabled.
				if (this.UserGUI != null) {
					// Elapsed time is in milliseconds; with secs = 5 the marker toggles on ticks 0
					// to 4, then stays visible.
					if (elapsedAnimateTime / 1000d < this.animateTimeSecs) {
						// Blink the marker.
						UserGUI.UserMarker.IsVisible = !UserGUI.UserMarker.IsVisible;
					} else {
						// Always leave the user visible if we were making it 
						// blink.
						UserGUI.UserMarker.IsVisible = true;
						timer.Enabled = false;
					}

					// Only the marker's bounds are redrawn, not the whole control.
					invalidateControl.Invalidate(UserGUI.UserMarker.InvalidateBounds);

					// Add elapsed time to user animate time.
					elapsedAnimateTime += timer.Interval;
				}
			}
		}

	}

}
