/*
 * Wraps a vertical 0–100 track bar as a volume from 0 to 1. A flag tells changes made by code from
 * changes made by the user, so only user moves raise OnVolumeChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// A vertical volume slider. Volume runs from 0 to 1; moving the slider raises OnVolumeChange,
    /// setting Volume from code does not.
    /// </summary>
    public class RadioVolumeCtrl : UserControl
    {
        private readonly TrackBar slider = new TrackBar();
        /// <summary>
        /// True only while the Volume setter writes the slider, so slider_ValueChanged stays silent
        /// for that write.
        /// </summary>
        private bool settingVolume;

        public event MethodInvoker OnVolumeChange;

        public RadioVolumeCtrl()
        {
            slider.Orientation = Orientation.Vertical;
            slider.Minimum = 0;
            slider.Maximum = 100;
            slider.TickFrequency = 10;
            slider.Dock = DockStyle.Fill;
            slider.ValueChanged += new EventHandler(slider_ValueChanged);
            Controls.Add(slider);
            Size = new Size(45, 120);
        }

        public float Volume
        {
            get
            {
                return slider.Value / 100.0F;
            }
            set
            {
                settingVolume = true;
                // Clamps to 0–1 and rounds to a whole percent. For example, 0.456 becomes 46 and
                // reads back as 0.46, while 1.5 becomes 100.
                slider.Value = (int)Math.Round(Math.Max(0.0F, Math.Min(1.0F, value)) * 100);
                settingVolume = false;
            }
        }

        private void slider_ValueChanged(object sender, EventArgs e)
        {
            if (!settingVolume && OnVolumeChange != null)
            {
                OnVolumeChange();
            }
        }
    }
}
