/*
 * A WinForms control that draws a horizontal row of integers from MinNumber to MaxNumber,
 * NumberSpacing pixels apart, highlights the one under the mouse and selects one on click. Layout
 * rests on two offsets: selectedOffset is where MinNumber's center should sit for the current
 * selection, width and alignment, and displayOffset is where it is drawn now. Property setters and
 * Resize recompute selectedOffset through StartAnimation or UpdateWithNoAnimation. With animation
 * on, a 10 ms timer moves displayOffset toward the target and repaints on each tick. Painting, hit
 * testing and hover colour all place numbers from displayOffset, so clicks match what is on
 * screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace CustomScrollTest
{
    public class CustomScroller : UserControl
    {
        private int selectedNum; //Current number that is between two numbers.
        /// <summary>
        /// Both offsets are the x coordinate of MinNumber's center; number n sits (n - MinNumber) *
        /// NumberSpacing to its right, so the offsets go negative when the row is scrolled left.
        /// </summary>
        private int selectedOffset; //The position to center the current number
        private int displayOffset; //Our current offset, so we can animate movement
        private HorizontalAlignment alignment;
        private int numberSpacing; //The amount of pixels between numbers.
        private int maxNumber;
        private int minNumber;
        private Timer DrawTimer;
        private IContainer components;
        /// <summary>
        /// Null while the pointer is outside the control, which turns off hover colouring.
        /// </summary>
        private Point? lastMousePos;
        /// <summary>
        /// Time of the previous timer tick, or null when no animation run is in progress.
        /// </summary>
        private DateTime? lastTick;
        public delegate void OnNumberClicked(object sender, int page);
        public event OnNumberClicked NumberClicked;
        public bool UseAnimation { get; set; }

        public CustomScroller()
        {
            //Defaults:
            selectedNum = 0;
            selectedOffset = 0;
            displayOffset = 0;
            numberSpacing = 0;
            maxNumber = 0;
            minNumber = 0;
            lastHoverItem = null;

            // InitializeComponent must run before the property setters below, since they can reach
            // DrawTimer and Refresh.
            InitializeComponent(); //Initalize components on this control.
            lastMousePos = null;

            MaxNumber = 0; //Assign a value to this.
            MinNumber = 0;
            Alignment = HorizontalAlignment.Left;
            // GetFirstVisibleNumber and GetLastVisibleNumber divide by NumberSpacing, so a zero
            // spacing throws as soon as they run.
            NumberSpacing = 100;
            UseAnimation = false; //Disable animation

            //Event wiring
            this.MouseMove += CustomScroller_MouseMove;
            this.MouseLeave += CustomScroller_MouseLeave;
            this.MouseClick += CustomScroller_MouseClick;
            this.Resize += CustomScroller_Resize;

            //Timer.
            DrawTimer.Tick += DrawTimer_Tick;
        }

        public int SelectedNum
        {
            get { return selectedNum; }
            // Every set raises NumberClicked, including sets from code, and the value is not
            // checked against MinNumber or MaxNumber.
            set
            {
                //New number selected:
                selectedNum = value;

                //Animation code:
                StartAnimation();

                //Notify:
                if (this.NumberClicked != null)
                {
                    this.NumberClicked(this, selectedNum);
                }
            }
        }

        public int NumberSpacing
        {
            get { return numberSpacing; }
            // NumberSpacing and MinNumber always jump to the new layout; MaxNumber and Alignment
            // go through StartAnimation and can animate.
            set
            {
                numberSpacing = value;
                UpdateWithNoAnimation();
            }
        }
        public int MaxNumber
        {
            get { return maxNumber; }
            set
            {
                maxNumber = value;
                StartAnimation();
            }
        }
        public int MinNumber
        {
            get { return minNumber; }
            set
            {
                minNumber = value;
                UpdateWithNoAnimation();
            }
        }
        public HorizontalAlignment Alignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                StartAnimation();
            }
        }

        //Mouse events.
        void CustomScroller_MouseMove(object sender, MouseEventArgs e)
        {
            if (GetNumberFromPoint(e.Location) != null)
            {
            }
            else
            {
            }
            // The position is kept so that GetNumberColor can work out the hover number again
            // during painting.
            lastMousePos = e.Location;
            // Repaints only when the hovered number changes, not on every move.
            CalculateHoverOverItem();
        }
        void CustomScroller_MouseLeave(object sender, EventArgs e)
        {
            lastMousePos = null;
            this.Refresh();
        }
        void CustomScroller_MouseClick(object sender, MouseEventArgs e)
        {
            int? num = GetNumberFromPoint(e.Location);
            if (num != null)
            {
                // The setter moves the row toward the clicked number and raises NumberClicked; a
                // click between or outside numbers is ignored.
                SelectedNum = num.Value;
            }
        }

        void CustomScroller_Resize(object sender, EventArgs e)
        {
            // The target offset depends on Width, so a resize changes the layout.
            StartAnimation();
        }

        /// <summary>
        /// Returns the first visible number whose center is within half a spacing of the point
        /// horizontally; the vertical position is ignored. With spacing 100 and centers at 83 and
        /// 183, x = 133 matches both, and the lower number wins.
        /// </summary>
        private int? GetNumberFromPoint(Point pt)
        {
            //Determine what to return...
            for (int i = GetFirstVisibleNumber(); i <= GetLastVisibleNumber(); i++)
            {
                if (IsPointOverNumber(i, pt))
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// With animation on, only the target moves and the timer closes the gap; otherwise
        /// displayed and target offsets are set together.
        /// </summary>
        private void StartAnimation()
        {
            if (UseAnimation)
            {
                selectedOffset = GetSelectedNumOffset(SelectedNum);
                DrawTimer.Start();
            }
            else
            {
                UpdateWithNoAnimation();
            }
        }

        private void UpdateWithNoAnimation()
        {
            selectedOffset = displayOffset = GetSelectedNumOffset(SelectedNum);
            this.Refresh();
        }

        void DrawTimer_Tick(object sender, EventArgs e)
        {
            // Each tick moves the gap times the elapsed seconds. For example, a 200 px gap after
            // 0.01 s moves 2 px. With no earlier tick the multiplier is one timer interval.
            double multipler = DrawTimer.Interval / 1000.0;
            DateTime now = DateTime.Now;
            if (lastTick != null)
            {
                // Using the real elapsed time keeps the speed steady when ticks arrive late.
                multipler = (now - lastTick.Value).TotalSeconds;
            }

            double diff = (double)((double)((double)selectedOffset - (double)displayOffset));
            if (Math.Abs(selectedOffset - displayOffset) > 0)
            {
                // Each tick covers a fraction of the remaining gap, so motion slows near the end.
                // A 50 px gap at 0.01 s gives 0.5, which truncates to 0.
                int finalD = (int)(diff * multipler) + 0;

                //If this is rounding to zero, make it... not happen:
                if (finalD == 0)
                {
                    // Without this nudge, gaps under 100 px at 10 ms ticks would never close.
                    if (selectedOffset > displayOffset)
                        finalD = 1;
                    else if (selectedOffset < displayOffset)
                        finalD = -1;
                }

                int sign = Math.Sign(selectedOffset - displayOffset);
                displayOffset += finalD;
                // If a long pause makes the step larger than the gap (100 px gap, 1.5 s elapsed
                // gives 150), the sign flips and the offset snaps to the target.
                int newSign = Math.Sign(selectedOffset - displayOffset);

                //We stop it from flopping.
                if (sign != newSign)
                {
                    displayOffset = selectedOffset;
                }

                this.Refresh();
            }
            else
            {
                // The gap is closed, so the timer stops and the final frame is drawn.
                displayOffset = selectedOffset;
                DrawTimer.Stop();
                this.Refresh();
            }

            multipler -= 1.0;
            // lastTick is cleared when the timer stops, so a later run's first tick uses one
            // timer interval.
            lastTick = DrawTimer.Enabled ? now : (DateTime?)null;
        }

        private bool IsPointOverNumber(int num, Point pt)
        {
            Point numPt = GetNumberPosition(num);
            if (Math.Abs(pt.X - numPt.X) <= NumberSpacing / 2)
            {
                return true;
            }
            return false;
        }

        //Calculations:
        private int GetSelectedNumOffset(int num)
        {
            // width is the distance from the first center to the last; adding one spacing gives
            // half a spacing of margin at each end.
            int width = (MaxNumber - MinNumber) * NumberSpacing;
            int halfOfWidth = width / 2;
            int halfOfSpacing = NumberSpacing / 2;
            int buffer = 0;

            // The whole row fits, so it is placed by Alignment and the selection does not affect
            // it. Example: Width 467, numbers 1 to 4, spacing 100 gives width 300, and Center
            // gives 233 - 150 = 83, so centers at 83, 183, 283, 383.
            if (width + NumberSpacing < this.Width)
            {
                //Center:
                if (Alignment == HorizontalAlignment.Left)
                    buffer = halfOfSpacing;
                // Puts the last number's center half a spacing from the right edge.
                if (Alignment == HorizontalAlignment.Right)
                    buffer = (this.Width - width) - halfOfSpacing;
                if (Alignment == HorizontalAlignment.Center)
                    buffer = (this.Width / 2) - halfOfWidth;
            }
            else
            {
                // The row is too wide, so it is scrolled to center the selected number. Width 264,
                // numbers 0 to 10, spacing 100, selecting 5 gives 132 - 500 = -368, which puts 5
                // at x = 132.
                buffer = (this.Width / 2) - ((num - MinNumber) * NumberSpacing);
                // Stops at the left end: selecting 0 gives 132, clamped to 50, so 0 sits half a
                // spacing from the edge.
                if (buffer > 0)
                    buffer = halfOfSpacing;
                // Stops at the right end: selecting 10 gives -868, where 10 would sit at 132, so
                // it becomes 264 - 1000 - 50 = -786 and 10 sits at 214.
                if (buffer + width + halfOfSpacing < this.Width)
                    buffer = (this.Width - width) - halfOfSpacing;
            }
            return buffer;
        }
        private Point GetNumberPosition(int num, Graphics g = null)
        {
            SizeF numSize = GetNumberRenderSize(num, g);

            //Find the position of this number:
            return new Point()
            {
                X = displayOffset + ((num - MinNumber) * NumberSpacing),
                Y = this.Height / 2,
            };
        }

        /// <summary>
        /// Hovered number as of the last repaint caused by mouse movement; null when none.
        /// </summary>
        int? lastHoverItem;
        void CalculateHoverOverItem()
        {
            int? lastHoverseItem_Now = null;
            if (lastMousePos != null)
            {
                lastHoverseItem_Now = GetNumberFromPoint(lastMousePos.Value);
            }

            bool hoverUpdate = false;
            // The branches compare two nullable values: both null is no change, exactly one null
            // is a change, and otherwise the values are compared.
            if (lastHoverItem == null && lastHoverseItem_Now == null)
            {
                hoverUpdate = false;
            }
            else if ((lastHoverItem != null && lastHoverseItem_Now == null) || (lastHoverItem == null && lastHoverseItem_Now != null))
            {
                hoverUpdate = true;
            }
            else if (lastHoverItem.Value != lastHoverseItem_Now.Value)
            {
                hoverUpdate = true;
            }

            if (hoverUpdate)
            {
                lastHoverItem = lastHoverseItem_Now;
                this.Refresh();
            }
        }

        //Drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            int beginPos = GetFirstVisibleNumber();
            int endPos = GetLastVisibleNumber();
            // Nothing is drawn when the first and last visible numbers coincide, for example when
            // MinNumber equals MaxNumber.
            if (beginPos != endPos)
            {
                for (int i = beginPos; i <= endPos; i++)
                {
                    DrawCenteredNumber(i, e.Graphics);
                }
            }
        }

        private void DrawCenteredNumber(int num, Graphics g)
        {
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            Point pt = GetNumberPosition(num, g);
            SizeF numSize = GetNumberRenderSize(num, g);
            Font numFont = GetNumberFont(num);
            string numText = GetNumberText(num);

            //Find the position of this number:
            float x = pt.X - (numSize.Width / 2.0f);
            // Subtracting half the measured size centers the text on the number's point, which
            // works because the measurement uses the same font.
            float y = pt.Y - (numSize.Height / 2.0f);

            //Draw the number:
            PointF textPos = new PointF(x, y);
            PointF baseOffset = new PointF(1f, 1f);
            Color LightColor = Color.FromArgb(50, Color.Black);
            using (Brush brush = new SolidBrush(LightColor))
            {
                // Draws the text at each of the eight one-pixel neighbours in translucent black to
                // give a soft outline; the middle spot is skipped and textPos is restored each
                // time, so the last draw lands in the center.
                for (int nxP = -1; nxP < 2; nxP++)
                {
                    for (int nyP = -1; nyP < 2; nyP++)
                    {
                        if (nxP != 0 || nyP != 0)
                        {
                            textPos.X += nxP;
                            textPos.Y += nyP;
                            g.DrawString(numText, numFont, brush, textPos);
                            textPos.X -= nxP;
                            textPos.Y -= nyP;
                        }
                    }
                }
            }
            using (Brush brush = new SolidBrush(GetNumberColor(num)))
            {
                g.DrawString(numText, numFont, brush, textPos);
            }
            // Only the larger font that GetNumberFont creates for the selected number is disposed;
            // the control's own Font stays in use.
            if (!ReferenceEquals(numFont, this.Font))
                numFont.Dispose();
        }
        private string GetNumberText(int num)
        {
            return num.ToString();
        }
        private Font GetNumberFont(int num)
        {
            // The selected number is drawn 4 points larger; a new Font is made on each call, and
            // callers dispose it.
            if (SelectedNum == num)
                return new Font(this.Font.FontFamily, (this.Font.Size + 4.0f));
            else
                return this.Font;
        }
        private Color GetNumberColor(int num)
        {
            int? lastHoverseItem_Now = null;
            if (lastMousePos != null)
            {
                lastHoverseItem_Now = GetNumberFromPoint(lastMousePos.Value);
            }

            // Selection wins over hover, so the selected number stays dark blue under the pointer.
            if (num == SelectedNum)
                return Color.DarkBlue;
            else if (lastHoverseItem_Now != null && lastHoverseItem_Now == num)
                return Color.FromArgb(255, 160, 160);
            else
                return Color.White;
        }
        private SizeF GetNumberRenderSize(int num, Graphics g)
        {
            bool ownsGraphics = g == null;
            if (g == null)
            {
                // Outside painting there is no Graphics, so one is made for the window handle and
                // disposed in the finally block.
                g = Graphics.FromHwnd(this.Handle);
            }
            Font numFont = GetNumberFont(num);
            try
            {
                return g.MeasureString(GetNumberText(num), numFont);
            }
            finally
            {
                if (!ReferenceEquals(numFont, this.Font))
                    numFont.Dispose();
                if (ownsGraphics)
                    g.Dispose();
            }
        }

        private int GetFirstVisibleNumber()
        {
            // displayOffset / NumberSpacing truncates toward zero: offset -368 with spacing 100
            // gives MinNumber + 3. A positive offset is clamped to MinNumber.
            int beginPos = MinNumber - (displayOffset / NumberSpacing);
            if (beginPos < MinNumber)
                beginPos = MinNumber;
            return beginPos;
        }
        private int GetLastVisibleNumber()
        {
            // Adds the count of spacings in the width plus two, so partly shown numbers at both
            // edges are still drawn, then clamps to MaxNumber.
            int endPos = GetFirstVisibleNumber() + (this.Width / NumberSpacing) + 2;
            if (endPos > MaxNumber)
                endPos = MaxNumber;
            return endPos;
        }

        /// <summary>
        /// The 10 ms interval is the default step time in DrawTimer_Tick; DoubleBuffered keeps the
        /// frequent Refresh calls from flickering.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DrawTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // DrawTimer
            // 
            this.DrawTimer.Interval = 10;
            // 
            // CustomScroller
            // 
            this.DoubleBuffered = true;
            this.Name = "CustomScroller";
            this.Size = new System.Drawing.Size(264, 47);
            this.ResumeLayout(false);

        }
    }
}
