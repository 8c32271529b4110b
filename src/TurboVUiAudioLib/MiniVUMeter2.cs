/*
 * Shows a vertical level meter for whichever monitored recorder is in push-to-talk. A recorder
 * state change opens or closes a DirectSound capture on that recorder's input device. Each
 * captured buffer is scaled by AudioMultiplierBeforeTransmit, clamped and reduced to a decibel
 * value in currentDB, which is also pushed into a rolling queue of recent values. Painting stacks
 * bars from -28 dB to -1 dB, lights those below the current level in green, yellow or red, and
 * marks the queue's peak with a thin line. It turns the meter red when capture yields no data.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using SlimDirectSoundAudio;
using SlimDX.Multimedia;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using System.Timers;

namespace TurboVUiAudioLib
{
    public partial class MiniVUMeter2 : UserControl
    {
        public float AudioMultiplierBeforeTransmit { get; set; } = 1;

        /// <summary>
        /// Non-null exactly while a capture is open; StartRec, StopRec and IsRecorderEnabled test
        /// it under the lock.
        /// </summary>
        private DSRecorder waveInRecorder;

        List<TurboVUiRecorder> recorders = new List<TurboVUiRecorder>();

        private const float MinDb = -28;

        /// <summary>
        /// This should be the maximum decibal value that is considered "normal" for talking
        /// </summary>
        private const float MaxGreenDb = -11;
        /// <summary>
        /// This should be the maximum decibal value that is considered "high" for talking
        /// </summary>
        private const float MaxYellowDb = -4;
        /// <summary>
        /// This should be the highest decibal value that the user can talk
        /// </summary>
        private const float MaxDb = -1;

        public MiniVUMeter2()
        {
            InitializeComponent();
            this.SizeChanged += MiniVUMeter_SizeChanged;

            // The interval is 100 ms, twice the buffer length, and with AutoReset off it fires
            // once per Start, so the red no-data state still gets painted when no buffer arrives
            // to trigger a repaint.
            updateTimer.Interval = bufferLen.Milliseconds * 2;
            updateTimer.AutoReset = false;
            updateTimer.Elapsed += UpdateTimer_Elapsed;
        }

        private void MiniVUMeter_SizeChanged(object sender, EventArgs e)
        {
            int CornerRadius = 5;
            int borderWidth = 2;
            // The outer path spans the whole control; the inner one is inset by the 2-pixel border
            // on each side, with a radius one smaller.
            borderPath = Selravel.Util.RoundedRectangle.Create(0, 0, Width - 1, Height - 1, CornerRadius, Selravel.Util.RoundedRectangle.RectangleCorners.All);
            clipPath = Selravel.Util.RoundedRectangle.Create(borderWidth, borderWidth, Width - borderWidth * 2, Height - borderWidth * 2, CornerRadius - 1, Selravel.Util.RoundedRectangle.RectangleCorners.All);
        }

        GraphicsPath borderPath = new GraphicsPath();
        GraphicsPath clipPath = new GraphicsPath();



        /// <summary>
        /// A recorder added twice is ignored, so its state event is subscribed only once.
        /// </summary>
        public void MonitorRecorder(TurboVUiRecorder rec)
        {   
            lock (this) {
                if (!recorders.Contains(rec)) {
                    recorders.Add(rec);
                    rec.OnRecorderStateChange += (state, aid) => { if (!IsDisposed) { Rec_OnRecorderStateChange(rec, state, aid); } };    
                }
            }
        }

        private void Rec_OnRecorderStateChange(TurboVUiRecorder rec, RECORDERSTATE state, TurboVUi.AudioID aid)
        {
            // The event's own arguments are unused; the active recorder is re-derived from all
            // monitored ones on each change.
            TurboVUiRecorder active = GetActiveRecorder();
            if (active != null) {
                StartRec(active);
            } else {
                // Stopping also resets currentDB to the sentinel, so no bar stays lit.
                StopRec();
                //reset our decibal
                currentDB = -9999;
            }
        }

        private TurboVUiRecorder GetActiveRecorder()
        {
            lock (this) {
                // SingleOrDefault returns null when no recorder is in pressToTalk and throws when
                // more than one is.
                return (from r in recorders
                        where r.state == RECORDERSTATE.pressToTalk
                        select r).SingleOrDefault();
            }
        }

        private void StartRec(TurboVUiRecorder activeRecorder)
        {
            lock (this) {
                // An open capture is kept even if the active recorder changed, so it stays on the
                // first device until no recorder is active.
                if(waveInRecorder!=null) {
                    return;
                }

                maxQueue.Clear();

                //reset flags and counters
                hasSeenData = false;

                currentDB = -9999;

                WaveFormat format = new SlimDX.Multimedia.WaveFormat();
                format.FormatTag = WaveFormatTag.Pcm;
                format.SamplesPerSecond = 8000;
                format.BitsPerSample = 16;
                format.Channels = 1;
                // 16-bit mono gives a 2-byte block, and 8000 × 2 = 16000 bytes per second.
                format.BlockAlignment = (short)((format.BitsPerSample / 8) * (format.Channels));
                format.AverageBytesPerSecond = format.SamplesPerSecond * format.BlockAlignment;

                // DeviceId must be a DirectSoundInputDevice; otherwise the cast yields null and
                // reading input.Device throws.
                DirectSoundInputDevice input = activeRecorder.DeviceId as DirectSoundInputDevice;

                //create a new recorder on the active input device
                waveInRecorder = new DSRecorder(input.Device.DirectSoundId, format, 6, bufferLen, ThreadPoolNotificationManager.Instance);
                waveInRecorder.OnRecordData += WaveInRecorder_OnRecordData;

                //start recording and send a starting event
                waveInRecorder.Start();

                this.Invalidate();

                startRecording = DateTime.UtcNow;
                updateTimer.Start();

            }
           
        }


        private void StopRec()
        {
            lock (this) {
                // Unsubscribing before Dispose keeps late buffers from touching the level after
                // the capture closes.
                if (waveInRecorder != null) {
                    waveInRecorder.OnRecordData -= WaveInRecorder_OnRecordData;
                    waveInRecorder.Dispose();
                    waveInRecorder = null;

                    hasSeenData = false;

                    maxQueue.Clear();
                }
            }

            this.Invalidate();
        }



        private void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// RMS over the even-indexed samples, in decibels: a constant 0.1 gives rms 0.1 and
        /// 20·log10(0.1) = -20 dB. An all-zero buffer gives negative infinity, which lights no bar.
        /// </summary>
        private double getDecibelsNorm(float[] samples)
        {
            double sum = 0.0;
            for (int index = 0; index < samples.Length; index += 2) {
                //We square every other sample and add it to our Sum
                sum += (samples[index] * samples[index]);
            }

            //Now we average out the sample, by dividing the sum value by half the samples length 
            double rms = Math.Sqrt(sum / (samples.Length / 2));
            double result = 20 * Math.Log10(rms);
            return result;
        }

        private DateTime startRecording = DateTime.MinValue;

        System.Timers.Timer updateTimer = new System.Timers.Timer();

        bool hasSeenData = false;

        /// <summary>
        /// Also sets the no-data grace period and, doubled, the timer interval.
        /// </summary>
        TimeSpan bufferLen = TimeSpan.FromMilliseconds(50);

        Queue<double> maxQueue = new Queue<double>();

        int MaxQueueSize = 20;

        /// <summary>
        /// -9999 means no level; it is far below MinDb, so the lit-bar test in PaintMeter fails for
        /// every bar.
        /// </summary>
        double currentDB = -9999;

        private void WaveInRecorder_OnRecordData(byte[] data)
        {
            //we have seen data
            hasSeenData = true;
            int bitsPerSample = Shared.GlobalAudioSettings.AudioSettings.BitsPerSample;
            // Raw bytes become normalized samples, then the gain is applied and the result clamped
            // before measuring.
            var norm = DSPUtility.AudioUtil.RawToNorm(data, bitsPerSample);
            var scaledAudio = DSPUtility.AudioUtil.ScaleAudio(norm, AudioMultiplierBeforeTransmit);
            var clampedAudio= DSPUtility.AudioUtil.Clamp(scaledAudio);

        
            currentDB = getDecibelsNorm(clampedAudio);

            lock (this) {
                maxQueue.Enqueue(currentDB);
                // Drops the oldest entries so at most 20 recent levels remain for the peak marker.
                while(maxQueue.Count > MaxQueueSize) {
                    maxQueue.Dequeue();
                }
            }

            this.Invalidate();
        }

        private void MiniVUMeter_Paint(object sender, PaintEventArgs e)
        {
            PaintMeter(e.Graphics);
        }

        private bool IsRecorderEnabled()
        {
            lock (this) {
                return waveInRecorder != null;
            }
        }

        private bool IsMissingMicData()
        {
            TimeSpan span = DateTime.UtcNow.Subtract(startRecording);

            // startRecording begins as DateTime.MinValue, so before any capture only hasSeenData
            // decides; within 50 ms of a start no data is expected, so none is reported missing.
            if (span < bufferLen) {
                return false;
            }

            return !hasSeenData;
        }

        private double? GetQueueAverage()
        {
            lock (this) {
                // The mean is given only once the queue holds 20 values; before that the result is
                // null.
                if(maxQueue.Count >= MaxQueueSize) {
                    return maxQueue.Average();
                }
                return null;
            }
        }
        private double? GetQueueMax()
        {
            lock (this) {
                // Null when no level has been queued since the last start or stop.
                if (maxQueue.Count > 0) {
                    return maxQueue.Max();
                }
                return null;
            }
        }


        /// <summary>
        /// Each bar steps up barHeight + borderWidth = 7 pixels and dbRate dB. At the designer
        /// height of 176, Height / 7 is 25 by integer division, so dbRate is 27 / 25 = 1.08 dB and
        /// the loop draws 26 bars from -28 dB.
        /// </summary>
        private void PaintMeter(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;


            //"height" of each bar
            int barHeight = 5;
            int borderWidth = 2;

            //x of startin bar location
            int leftX = Padding.Left;

            //size of each bar
            int barSize = Width - Padding.Horizontal;

            //remaining height
            float remainingHeight = Height;

            //value to count in db SPL
            float dbCounter = MinDb;

            //rate to increment the dbCounter, should be reavluated when painting
            float dbRate = (MaxDb - MinDb) / (Height / (barHeight + borderWidth));


            // Read once so every bar compares against the same peak.
            var maxQueueValue = GetQueueMax();

            //lets use a flag to see if we've painted it
            bool hasUsedMaxQueue = false;

            #region bars


            //each loop will set the x and y, then see if we should paint a bar there




            for (int y = 0; y <= Height; y += barHeight + borderWidth) {
          


                Color c;
                //if we are recording, and we are missing the microphone input
                if (IsRecorderEnabled() && IsMissingMicData()) {
                    c = Color.FromArgb(200, Color.Red);
                }
                //if the highest value has been reached, or we are on the last square (miniumum value)
                else if (dbCounter < currentDB || (IsRecorderEnabled() && hasSeenData && y == 0)) {
                    c = Color.FromArgb(200, Color.Green);

                    // The later test wins: below -11 dB green, -11 to -4 yellow, -4 and up red.
                    if (dbCounter >= MaxGreenDb) {
                        c = Color.FromArgb(200, Color.Yellow);
                    }

                    if (dbCounter >= MaxYellowDb) {
                        c = Color.FromArgb(200, Color.Red);
                    }

                }
                else {
                    c = Color.FromArgb(10, 0, 0, 0);
                }

                //fill our bar
                using (SolidBrush fillBrush = new SolidBrush(c)) {
                    // y counts from the bottom, so the bar's top edge is Height - y - barHeight -
                    // 1 in screen coordinates.
                    g.FillRectangle(fillBrush, leftX, Height - y - barHeight - 1, barSize, barHeight);
                }

                //check to see if our most recent is over 
                if (maxQueueValue.HasValue && hasUsedMaxQueue==false && dbCounter>= maxQueueValue.Value && dbCounter>=MinDb && currentDB<=maxQueueValue.Value) {
               
                    // The marker goes on the first bar whose level reaches the queue peak, only
                    // while the current level does not exceed it; it is a 3-pixel blue line, red
                    // in the red zone.
                    Color rc = Color.FromArgb(255, 0, 0, 255);

                    if (dbCounter >= MaxYellowDb) {
                        rc = Color.FromArgb(200, Color.Red);
                    }

                    using (SolidBrush fillBrush = new SolidBrush(rc)) {
                        g.FillRectangle(fillBrush, leftX, Height - y - barHeight - 1, barSize, 3);
                    }

                    hasUsedMaxQueue = true;
                }

                dbCounter += dbRate;
            }
            #endregion
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is stopped and unhooked before StopRec, so no late Elapsed repaints a
            // disposed control.
            if (disposing) {
                lock (this) {
                    recorders.Clear();
                }
                updateTimer.Stop();
                updateTimer.Elapsed -= UpdateTimer_Elapsed;
                StopRec();
                updateTimer.Dispose();
            }

            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
