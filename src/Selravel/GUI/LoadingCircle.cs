using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Selravel.GUI
{
    /// <summary>
    /// A busy spinner: spokes around a circle, the brightest one moving on while Active.
    /// </summary>
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            Custom,
            IE7
        }

        private readonly Timer timer;
        private Color color = Color.DarkGray;
        private int innerCircleRadius = 8;
        private int outerCircleRadius = 10;
        private int numberSpoke = 10;
        private int spokeThickness = 4;
        private int progress;
        private StylePresets stylePreset = StylePresets.Custom;

        public LoadingCircle()
        {
            // Double-buffered user painting keeps the repaint on every tick from flickering.
            // ResizeRedraw repaints the whole control on resize because the spokes are placed from
            // the center.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            timer = new Timer();
            timer.Interval = 80;
            // A Windows Forms timer ticks on the UI thread, so progress and Invalidate need no
            // locking.
            timer.Tick += delegate
            {
                // The modulo keeps progress in 0..numberSpoke-1. If NumberSpoke shrinks, progress
                // is back in range after the next tick.
                progress = (progress + 1) % numberSpoke;
                Invalidate();
            };
        }

        /// <summary>
        /// Matches the timer's initial state (disabled), so the designer writes Active only when it
        /// is true.
        /// </summary>
        [DefaultValue(false)]
        public bool Active
        {
            get { return timer.Enabled; }
            set
            {
                timer.Enabled = value;
                Invalidate();
            }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        public int InnerCircleRadius
        {
            get { return innerCircleRadius; }
            set { innerCircleRadius = value; Invalidate(); }
        }

        public int OuterCircleRadius
        {
            get { return outerCircleRadius; }
            set { outerCircleRadius = value; Invalidate(); }
        }

        public int NumberSpoke
        {
            get { return numberSpoke; }
            // At least 1, because OnPaint and the tick divide by it and take the modulo of it.
            set { numberSpoke = Math.Max(1, value); Invalidate(); }
        }

        public int SpokeThickness
        {
            get { return spokeThickness; }
            set { spokeThickness = value; Invalidate(); }
        }

        /// <summary>
        /// Milliseconds from one spoke to the next.
        /// </summary>
        public int RotationSpeed
        {
            get { return timer.Interval; }
            // Timer.Interval throws for values below 1, hence the floor.
            set { timer.Interval = Math.Max(1, value); }
        }

        /// <summary>
        /// IE7 sets twelve short spokes; Custom keeps the values given.
        /// </summary>
        public StylePresets StylePreset
        {
            get { return stylePreset; }
            set
            {
                stylePreset = value;
                if (value == StylePresets.IE7)
                {
                    // Set through the properties, so each one repaints. Changing one of them
                    // afterwards does not switch StylePreset back to Custom.
                    NumberSpoke = 12;
                    SpokeThickness = 4;
                    InnerCircleRadius = 7;
                    OuterCircleRadius = 11;
                    RotationSpeed = 80;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            PointF center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < numberSpoke; i++)
            {
                double angle = 2 * Math.PI * i / numberSpoke;
                // The spoke at progress is drawn full, the ones behind it fade out.
                int age = (progress - i + numberSpoke) % numberSpoke;
                // The alpha falls from 255 at age 0. With 10 spokes, age 9 gives 255 - 9*200/10 =
                // 75. While inactive, every spoke is a flat 80.
                int alpha = Active ? 255 - age * 200 / numberSpoke : 80;
                using (Pen pen = new Pen(Color.FromArgb(alpha, color), spokeThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen,
                        center.X + (float)(innerCircleRadius * Math.Cos(angle)), center.Y + (float)(innerCircleRadius * Math.Sin(angle)),
                        center.X + (float)(outerCircleRadius * Math.Cos(angle)), center.Y + (float)(outerCircleRadius * Math.Sin(angle)));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is created and owned here, so it is disposed with the control.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
