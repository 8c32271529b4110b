using System;
using ComponentFactory.Krypton.Toolkit;

namespace SelvoRix
{
    /// <summary>
    /// Reads and sets a track bar's thumb as a fraction (0 to 1) of its range.
    /// </summary>
    public static class TrackbarHelper
    {
        /// <summary>
        /// With Minimum 0 and Maximum 100, 0.25 puts the thumb at 25; values outside 0..1 are
        /// clamped to the ends.
        /// </summary>
        public static void SetTrackbarFromPercent(KryptonTrackBar trackBar, float percent)
        {
            percent = Math.Max(0.0F, Math.Min(1.0F, percent));
            trackBar.Value = trackBar.Minimum + (int)Math.Round(percent * (trackBar.Maximum - trackBar.Minimum));
        }

        /// <summary>
        /// The thumb's fraction of the range; 0 for an empty range.
        /// </summary>
        public static float GetPercentFromTrackbar(KryptonTrackBar trackBar)
        {
            int range = trackBar.Maximum - trackBar.Minimum;
            return range > 0 ? (float)(trackBar.Value - trackBar.Minimum) / range : 0.0F;
        }
    }
}
