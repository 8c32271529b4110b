/*
 * Plays one wave file through DirectSound, shows its progress on a trackbar and lets the user
 * seek, change volume and save a copy. OpenFile must be called first: it builds the DSWavePlayer
 * that Play, Stop, the timer and the trackbar handlers all work on, and until then they only reset
 * the play icon. While playing, progressTimer polls the player's position to move the trackbar and
 * time label, and stops everything once the end is reached. Dragging the thumb pauses those
 * updates, and releasing it plays again from the thumb's position. The volume popup and the Volume
 * property stay in sync through the volume field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SlimDirectSoundAudio;
using DispatchCore;

namespace SelvoRix
{
    public partial class AudioFilePlayer : UserControl
    {
        private RadioVolumeCtrl volumeCtrl = new RadioVolumeCtrl();
        /// <summary>
        /// Stays null until OpenFile succeeds, and every player call below checks for that.
        /// </summary>
        private DSWavePlayer wavePlayer = null;        
        private float volume = 0.5F;
        private SlimDX.DirectSound.DeviceInformation deviceId = new SlimDX.DirectSound.DeviceInformation();
        /// <summary>
        /// Tracks whether the play button acts as stop. Only Play sets it to true, and Stop clears
        /// it only when a player exists.
        /// </summary>
        private bool isPlaying = false;
        private CustomPopupMenu volumePopup = null;
        /// <summary>
        /// Empty means no file is open, and SaveFile then does nothing. OpenFile sets it on success
        /// and clears it on failure.
        /// </summary>
        private string filepath = "";

        public AudioFilePlayer()
        {
            InitializeComponent();            
            volumePopup = new CustomPopupMenu(volumeCtrl);
            volumeCtrl.OnVolumeChange += new MethodInvoker(volumeCtrl_OnVolumeChange);
            //
            // Defaults
            //
            this.Volume = 0.8F;
            KryptonUtil.StyleAsRibbonButton(playButton);
        }

        public void ResetPlaybackPosition()
        {
            this.Stop();
            this.ResetTrackbarPosition();
        }

        /// <summary>
        /// Runs when the popup slider changes and copies its value back through the Volume setter.
        /// </summary>
        private void volumeCtrl_OnVolumeChange()
        {
            Volume = volumeCtrl.Volume;
            UpdateVolumeButtonProperties();
        }

        public float Volume
        {
            get
            {
                return volume;
            }

            // Clamps the value to 0..1, so 1.4 becomes 1.0 and -0.2 becomes 0.0. It does work only
            // when the value actually changes. The field is assigned before volumeCtrl.Volume, so
            // any nested call back into this setter sees an equal value and returns.
            set
            {
                if ( value > 1.0F ) value = 1.0F; 
                if ( value < 0.0F ) value = 0.0F;
                if (value != volume)
                {
                    volume = value;
                    volumeCtrl.Volume = value;
                    SetWavePlayerProperties();
                    this.UpdateVolumeButtonProperties();
                }
            }
        }

        public SlimDX.DirectSound.DeviceInformation DeviceId
        {
            get
            {
                return deviceId;
            }
            // A null value is replaced by a default DeviceInformation. The device is only read
            // when OpenFile builds a player, so a change here affects the next opened file, not
            // the one already loaded.
            set
            {
                if (value == null)
                    deviceId = new SlimDX.DirectSound.DeviceInformation();
                else
                    deviceId = value;
                SetWavePlayerProperties();
            }
        }

        private void SetWavePlayerProperties()
        {
            if (wavePlayer != null)
            {
                wavePlayer.Volume = this.Volume;
            }
        }
        
        /// <summary>
        /// Stops any current playback first. If the file is missing or the player can't be built,
        /// it clears filepath, disables the control and passes the exception on to the caller.
        /// </summary>
        public void OpenFile(string filePath)
        {
            this.Stop();
            try
            {
                if (File.Exists(filePath))
                {
                    this.filepath = filePath;
                    wavePlayer = new DSWavePlayer(this.DeviceId, new SlimDX.Multimedia.WaveStream(filePath.ToString()));
                    SetWavePlayerProperties();
                    this.Enabled = true;
                }
                else
                {
                    throw new FileNotFoundException("AudioFilePlayer", filePath);
                }
            }
            catch (Exception ex)
            {
                this.filepath = "";
                this.Enabled = false;
                throw ex;
            }
        }

        /// <summary>
        /// position is a fraction from 0 to 1 of the file's length. Starting playback also starts
        /// the progress timer and swaps the icon to stop.
        /// </summary>
        public void Play(float position)
        {
            if (wavePlayer != null)
            {
                wavePlayer.Play(position);
                progressTimer.Enabled = true;
                isPlaying = true;
                playButton.Values.Image = global::DispatchCoreGUI.Properties.Resources.stop;
            }
            else
            {
                // Make sure we are stopped properly
                this.Stop();
            }
        }

        public void Stop()
        {
            if (wavePlayer != null)
            {
                wavePlayer.Stop();
                progressTimer.Enabled = false;
                isPlaying = false;
            }
            // Reset even when no player exists, so Play's fallback path also shows the play icon.
            playButton.Values.Image = global::DispatchCoreGUI.Properties.Resources.play;            
        }

        /// <summary>
        /// Refreshes the display first, then stops once the player reports the end, at 1.0 or more.
        /// </summary>
        private void progressTimer_Tick(object sender, EventArgs e)
        {
            this.UpdateTrackbarWithCurrentPosition();
            if (wavePlayer != null)
            {
                float percent = wavePlayer.CurrentPositionInPercent();
                if (percent >= 1.0F)
                {
                    this.Stop();
                }
            }
        }

        private void ResetTrackbarPosition()
        {
            timeLbl.Text = this.FormatTimePosition(new TimeSpan(0));
            TrackbarHelper.SetTrackbarFromPercent(progressTrackBar, 0);
        }

        private void UpdateTrackbarWithCurrentPosition()
        {
            if (wavePlayer != null)
            {
                float percent = wavePlayer.CurrentPositionInPercent();
                if (percent == 0) this.Stop();

                timeLbl.Text = this.FormatTimePosition(wavePlayer.GetPositionTime());
                TrackbarHelper.SetTrackbarFromPercent(progressTrackBar, percent);
            }
        }

        /// <summary>
        /// Minutes come from TotalMinutes, so they are not capped at 59. For example, 125 seconds
        /// gives "02:05" and 75 minutes 5 seconds gives "75:05".
        /// </summary>
        private string FormatTimePosition(TimeSpan time)
        {
            string seconds = time.Seconds.ToString().PadLeft(2, '0');
            string minutes = ((int)time.TotalMinutes).ToString().PadLeft(2, '0');
            return minutes + ":" + seconds;
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            if (isPlaying)
            {
                this.Stop();
            }
            else
            {
                // Turns the thumb position into a fraction. With a range of 0 to 100 and a value
                // of 25, start is 0.25. A thumb at 100 gives 1.0, which restarts from 0, and an
                // empty range starts at 0.
                decimal max = progressTrackBar.Maximum - progressTrackBar.Minimum;
                decimal val = progressTrackBar.Value - progressTrackBar.Minimum;

                float start = 0.0F;

                if (max > 0)
                {
                    start = (float)(val / max);
                    if (start >= 1.0F)
                    {
                        start = 0.0F;
                    }
                }

                this.Play(start);
            }
        }

        //
        // Trackbar event handlers
        // 
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Halts the timer so its ticks don't pull the thumb back while the user drags it.
                this.progressTimer.Stop();
                this.SetTrackbarPosition(e.X);
            }
        }

        private void trackBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.SetTrackbarPosition(e.X);
            }
        }

        /// <summary>
        /// Plays from the released thumb position, which also turns the timer back on. This resumes
        /// playback even if the file was stopped before the drag.
        /// </summary>
        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (wavePlayer != null)
            {
                float pos = TrackbarHelper.GetPercentFromTrackbar(progressTrackBar);
                this.Play(pos);
            }
        }

        private void SetTrackbarPosition(int mouseX)
        {
            // The offset is taken off both ends of the width. With a width of 300 and mouseX 150,
            // percent is (150-13)/274 = 0.5. Points outside the range clamp to 0 or 1.
            int LEFT_OFFSET = 13;

            float percent = (float)(mouseX - LEFT_OFFSET) / (float)(progressTrackBar.Width - (LEFT_OFFSET * 2));
            if (percent < 0.0F) percent = 0.0F;
            if (percent > 1.0F) percent = 1.0F;
            TrackbarHelper.SetTrackbarFromPercent(progressTrackBar, percent);
        }

        //
        // Volume 
        //
        private void UpdateVolumeButtonProperties()
        {
            UpdateVolumeButtonIcon();
            UpdateVolumeButtonTooltip();
        }

        /// <summary>
        /// Picks the icon by thresholds: exactly 0 is mute, below 0.33 is low, below 0.66 is mid,
        /// and anything else is high. The default of 0.8 shows high.
        /// </summary>
        private void UpdateVolumeButtonIcon()
        {
            float value = this.Volume;
            if (value == 0.0F)
            {
                volumeButton.Values.Image = global::DispatchCoreGUI.Properties.Resources.volume_mute;
            }
            else if (value < 0.33)
            {
                volumeButton.Values.Image = global::DispatchCoreGUI.Properties.Resources.volume_low;
            }
            else if (value < 0.66)
            {
                volumeButton.Values.Image = global::DispatchCoreGUI.Properties.Resources.volume_mid;
            }
            else
            {
                volumeButton.Values.Image = global::DispatchCoreGUI.Properties.Resources.volume_high;
            }
        }

        public void UpdateVolumeButtonTooltip()
        {
        }        
        
        private void volumeButton_Click(object sender, EventArgs e)
        {
            // Opens the popup at the control's right edge, level with its top.
            this.volumePopup.Show(this, this.Width, 0);
        }

        private void saveLink_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        /// <summary>
        /// Does nothing when no file is open. The copy overwrites an existing target, and any error
        /// is shown in a message box rather than thrown.
        /// </summary>
        public void SaveFile()
        {
            if (!string.IsNullOrEmpty(filepath))
            {
                var saveFile = new SaveFileDialog
                {
                    AddExtension = true,
                    DefaultExt = "*.wav",
                    Filter = "Wave (*.wav) | *.wav | All Files (*.*) | *.*",
                    FileName = Path.GetFileName(filepath),
                };

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        File.Copy(filepath, saveFile.FileName, true);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Error saving file.\n" + e.ToString(), "Save File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
