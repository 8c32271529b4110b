namespace Selravel.GUI
{
   using System;
      using System.Collections.Generic;
   using System.Linq;
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.Windows.Forms.VisualStyles;

   /// <summary>
   /// A custom RangeSlider class which supports multiple thumbs
   /// </summary>
   public class MultiHandleSlider : UserControl
   {
      #region Private variables
      private Orientation orientation;
      private List<MultiHandleThumb> knobs;
      private Decimal min;
      private Decimal max;
      private int trackThumbOffset;
      private int trackbarThickness;
      private MultiHandleThumb activeThumb;
      private int tickInterval;
      private bool showTicks;
      private bool showTrackBar;
      private EdgeStyle tickStyle = EdgeStyle.Etched;
      private TrackBarProperties trackProperties;
      private System.ComponentModel.IContainer components = null;
      #endregion Private variables

      #region Events    
      public event ValueChangedHandler ValueHandler;
      public delegate void ValueChangedHandler(object sender, ValueChangedEvent e);
      public event ThumbSelectedHandler ThumbSelected;
      public delegate void ThumbSelectedHandler(object sender, ThumbSelectedEvent e);
      #endregion Events

      /// <summary>
      /// Constructor
      /// </summary>
      public MultiHandleSlider()
      {
         InitializeComponent();

         orientation = Orientation.Horizontal;
         knobs = new List<MultiHandleThumb>();
         knobs.Add(new MultiHandleThumb());
         min = 0;
         max = 100;
         trackThumbOffset = 0;
         trackbarThickness = 2;
         this.DoubleBuffered = true;
         tickInterval = 10;
         showTicks = true;
         showTrackBar = true;
         tickStyle = EdgeStyle.Etched;
         
         trackProperties = new TrackBarProperties();
         trackProperties.SetTrackBar(this);

         this.SetStyle(ControlStyles.UserPaint 
            | ControlStyles.ResizeRedraw
            | ControlStyles.SupportsTransparentBackColor
            | ControlStyles.AllPaintingInWmPaint 
            | ControlStyles.DoubleBuffer, true);
      }

      public TrackBarProperties TrackProperties
      {
         set { trackProperties = value; }
         get { return trackProperties; }
      }

      protected virtual void OnThumbSelectedEvent(MultiHandleThumb thumb)
      {
         if (ThumbSelected != null && thumb != null)
         {
            ThumbSelectedEvent e = new ThumbSelectedEvent(thumb);
            ThumbSelected(this, e);
         }
      }

      /// <summary>
      /// The thumb's fraction of the track is scaled to Min..Max: a Value of 0.375 with Min 0 and
      /// Max 100 reports 37.5, or 37 under WHOLE.
      /// </summary>
      protected virtual void OnValueChangedEvent(MultiHandleThumb thumb)
      {
         if (ValueHandler != null && thumb != null)
         {
            Decimal n = min + thumb.Value * (max - min);
            switch (trackProperties.NumberStyle)
            {
               case TrackBarProperties.NumericStyle.WHOLE:
                  // Casting decimal to int truncates toward zero, so 37.9 becomes 37, and it
                  // throws OverflowException if the value lies outside the int range.
                  n = (int)n;
                  break;
            }
            ValueChangedEvent e = new ValueChangedEvent(thumb, n);
            ValueHandler(this, e);
         }
      }

      /// <summary>
      /// Removes a specified thumb from the MultiHandleSlider
      /// </summary>
      /// <param name="thumb">A thumb to remove</param>
      /// <returns>Returns a Boolean value indicating whether the thumb was successfully removed</returns>
      public bool RemoveThumb(MultiHandleThumb thumb)
      { 
         // Remove compares references and takes out only the first occurrence of the thumb.
         bool b = knobs.Remove(thumb);
         if (b)
         {
            SortThumbs();
            Refresh();
         }
         return b;
      }

      /// <summary>
      /// Adds a thumb to the MultiHandleSlider
      /// </summary>
      /// <param name="thumb">A thumb item to add</param>
      public void AddThumb(MultiHandleThumb thumb)
      {
         // The thumb must not be null, because the sort comparer reads its Value.
         knobs.Add(thumb);
         SortThumbs();
         Refresh();
      }

      /// <summary>
      /// Supplies a list of all the thumbs contained in the MultiHandleSlider. Setting this value overrides the pre-existing thumbs
      /// </summary>
      public MultiHandleThumb[] Thumbs
      {
         set
         {
            // The caller's array is copied, so reusing it later does not change the slider, but
            // the thumb objects themselves are shared.
            knobs = new List<MultiHandleThumb>(value);
            SortThumbs();
         }
         get
         {
            // This returns a fresh array on each read. Reordering it has no effect, but changing a
            // thumb's Value in it moves that thumb.
            return knobs.ToArray();
         }
      }

      /// <summary>
      /// Specifies the orientation of the MultiHandleSlider.
      /// </summary>
      public Orientation Orientation
      {
         set
         {
            orientation = value;
            Refresh();
         }
         get
         {
            return orientation;
         }
      }

      /// <summary>
      /// The offset value of the slider from the track. Useful in cases where the slider should appear slightly above or below its associated track
      /// </summary>
      public int ThumbOffset
      {
         set
         {
            trackThumbOffset = value;
         }
         get
         {
            return trackThumbOffset;
         }
      }

      /// <summary>
      /// Returns a rectangle according to the padding of the MultiHandleSlider
      /// </summary>
      /// <returns></returns>
      private Rectangle DeflateRect()
      {
         Rectangle clientRect = this.ClientRectangle;
         Padding p = this.Padding;
         // With a 200x40 client area and a padding of 5 on every side this gives (5, 5, 190, 30).
         // The width or height goes negative when the padding exceeds the client size.
         Rectangle retRect = new Rectangle(
               clientRect.X + p.Left,
               clientRect.Y + p.Top,
               clientRect.Width - p.Right - p.Left,
               clientRect.Height - p.Bottom - p.Top
            );

         return retRect;
      }

      /// <summary>
      /// Gets the centered rectangle
      /// </summary>
      private Rectangle Center
      {
         get 
         {
            return GetCenterRectangle(this.DeflateRect(), trackbarThickness); 
         }
      }

      /// <summary>
      /// Returns a vertical or horizontal line, centered in the middle of the rectangle
      /// </summary>
      /// <param name="r">The rectangle to use for centering</param>
      /// <param name="thickness">The thickness of the line</param>
      private Rectangle GetCenterRectangle(Rectangle r, int thickness)
      {
         if (this.orientation == Orientation.Horizontal)
         {
            // Integer division centres the line: with a height of 30 at Y 5 and a thickness of 2,
            // Y is 5 + 15 - 1 = 19.
            return new Rectangle(r.X, r.Y + r.Height / 2 - thickness/2, r.Width, thickness);
         }
         else
         {
            return new Rectangle(r.X + r.Width / 2 - thickness/2, r.Y , thickness, r.Height);
         }
      }

      /// <summary>
      /// Returns or sets the minimum value of the range for the MultiHandleSlider
      /// </summary>
      public Decimal Min
      {
         set 
         { 
            min = value; 
         }
         get 
         { 
            return min; 
         }
      }

      /// <summary>
      /// Returns or sets the maximum value of the range for the MultiHandleSlider
      /// </summary>
      public Decimal Max
      {
         set 
         { 
            max = value; 
         }
         get 
         { 
            return max; 
         }
      }

      /// <summary>
      /// Returns or sets the empty space between the slider and its border
      /// </summary>
      public new Padding Padding
      {
         set
         {
            base.Padding = value;
            this.Refresh();
         }
         get
         {
            return base.Padding;
         }
      }

      #region Code To Move To Drawing Library
      /// <summary>
      /// Check to see if the user clicked a thumb
      /// </summary>
      /// <param name="p">Location of mouse click</param>
      private MultiHandleThumb HitCheck(Point p)
      {
         // Iterate over each individual handle to find out if the user has clicked on
         // one of the thumbs
         MultiHandleThumb ret = null;
         Rectangle centerLine = Center;
         foreach (MultiHandleThumb th in knobs)
         {            
            // When thumb rectangles overlap, the first thumb in list order is the one picked.
            if (th.CalculateBoundaries(min, max, centerLine, trackThumbOffset, Orientation).Contains(p))
            {
               ret = th;
               break;
            }
         }

         return ret;
      }

      /// <summary>
      /// Draws the thumbs
      /// </summary>
      private void DrawKnobs(Graphics g, Rectangle centerLine)
      {
         Rectangle knobRect;
         TrackBarThumbState state;

         foreach (MultiHandleThumb th in knobs)
         {
            // Thumbs are painted in list order, so a later thumb covers an earlier one where they
            // overlap.
            state = (th == activeThumb ? TrackBarThumbState.Hot : TrackBarThumbState.Normal);
            knobRect = th.CalculateBoundaries(min, max, centerLine, trackThumbOffset, this.orientation);
            th.paintThumb(g, knobRect, this.orientation, state);
         }
      }

      /// <summary>
      /// Draws the track with TrackBarRenderer, or as a sunken line where it is not supported (no
      /// visual styles, as under Mono), since it throws there.
      /// </summary>
      private static void DrawTrack(Graphics g, Rectangle r, Orientation orientation)
      {
         if (!TrackBarRenderer.IsSupported)
         {
            ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken);
         }
         else if (orientation == Orientation.Horizontal)
         {
            TrackBarRenderer.DrawHorizontalTrack(g, r);
         }
         else
         {
            TrackBarRenderer.DrawVerticalTrack(g, r);
         }
      }

      /// <summary>
      /// Draws count ticks spread evenly over r, with TrackBarRenderer or, where it is not
      /// supported, as short lines on both sides of the track.
      /// </summary>
      private void DrawTicks(Graphics g, Rectangle r, int count, Orientation orientation)
      {
         if (TrackBarRenderer.IsSupported)
         {
            if (orientation == Orientation.Horizontal)
            {
               TrackBarRenderer.DrawHorizontalTicks(g, r, count, tickStyle);
            }
            else
            {
               TrackBarRenderer.DrawVerticalTicks(g, r, count, tickStyle);
            }
            return;
         }
         for (int i = 0; i < count; i++)
         {
            float f = count > 1 ? (float)i / (count - 1) : 0.5f;
            if (orientation == Orientation.Horizontal)
            {
               int x = r.X + (int)(f * (r.Width - 1));
               g.DrawLine(SystemPens.ControlDark, x, r.Top, x, r.Top + 2);
               g.DrawLine(SystemPens.ControlDark, x, r.Bottom - 3, x, r.Bottom - 1);
            }
            else
            {
               int y = r.Y + (int)(f * (r.Height - 1));
               g.DrawLine(SystemPens.ControlDark, r.Left, y, r.Left + 2, y);
               g.DrawLine(SystemPens.ControlDark, r.Right - 3, y, r.Right - 1, y);
            }
         }
      }

      public bool ShowTicks
      {
         get 
         { 
            return showTicks; 
         }
         set
         {
            showTicks = value;
            this.Refresh();
         }
      }

      public EdgeStyle TickStyle
      {
         get
         {
            return tickStyle;
         }
         set
         {
            tickStyle = value;
            Refresh();
         }
      }

      public bool ShowTrackBar
      {
         get
         {
            return showTrackBar;
         }
         set

         {
            showTrackBar = value;
            Refresh();
         }
      }

      public int NumberOfTicks
      {
         get { return tickInterval; }
         set
         {
            tickInterval = value;
            this.Refresh();
         }
      }
      #endregion Code To Move To Drawing Library

      protected override void OnPaint(PaintEventArgs e)
      {
         Graphics g = e.Graphics;
         Rectangle deflatedRect = DeflateRect();
         Rectangle centeredRect = GetCenterRectangle(deflatedRect,trackbarThickness);

         if (this.orientation == Orientation.Horizontal)
         {
            if (showTrackBar)
            {
               DrawTrack(g, centeredRect, Orientation.Horizontal);
            }
            if (showTicks && tickInterval != 0)
            {
               // The tick area reaches twice the track thickness beyond each side of the track.
               // With a thickness of 2 it starts 4 pixels earlier and is 8 pixels larger.
               Rectangle tickRect = new Rectangle(centeredRect.X, centeredRect.Y - trackbarThickness * 2, centeredRect.Width, centeredRect.Height + trackbarThickness * 4);
               // NumberOfTicks is used as a divisor: Min 0, Max 100 and 10 give 11 ticks. A value
               // of zero draws no ticks.
               int tickstyle = (int)((max - min) / tickInterval) + 1;
               DrawTicks(g, tickRect, tickstyle, Orientation.Horizontal);
            }
         }
         else // Orientation is vertical
         {
            if (showTrackBar)
            {
               // Draw the TrackBar
               DrawTrack(g, centeredRect, Orientation.Vertical);
            }
            if (showTicks && tickInterval != 0)
            { 
               // Draw ticks
               Rectangle tickRect = new Rectangle(centeredRect.X - trackbarThickness * 2, centeredRect.Y, centeredRect.Width + trackbarThickness * 4, centeredRect.Height);
               int tickstyle = (int)((max - min) / tickInterval) + 1;
               DrawTicks(g, tickRect, tickstyle, Orientation.Vertical);
            }
         }
         
         // Draw thumbs
         DrawKnobs(g, centeredRect);

         // Called after the slider is drawn, so Paint subscribers draw on top of the track and
         // thumbs.
         base.OnPaint(e);
      }

      /// <summary>
      /// Event handler which handles a mouse down event
      /// </summary>
      private void MultiHandleSlider_MouseDown(object sender, MouseEventArgs e)
      {
         // A press away from every thumb clears activeThumb, so the following moves do nothing.
         activeThumb = this.HitCheck(e.Location);
         if (activeThumb != null)
         {
            this.OnThumbSelectedEvent(activeThumb);
         }
      }

      /// <summary>
      /// Event handler which handles a mouse up event
      /// </summary>
      private void MultiHandleSlider_MouseUp(object sender, MouseEventArgs e)
      {
         // This is raised on every release over a thumb, even without movement. The null check in
         // OnValueChangedEvent skips releases that follow a press outside the thumbs.
         this.OnValueChangedEvent(activeThumb);
         activeThumb = null;
         this.Refresh();
      }

      /// <summary>
      /// Sets a thumb by its index in the list, applying the current collision rule. Value is a
      /// fraction of the track, and an index out of range throws ArgumentOutOfRangeException.
      /// </summary>
      public void SetThumbValue(int thumbIndex, Decimal value)
      {
         MultiHandleThumb knob = knobs[thumbIndex];
         if (trackProperties.CollisionBehavior != TrackBarProperties.CollisionStyle.IGNORE)
         {
            // A copy is sorted so that the list order, which thumbIndex refers to, is left intact.
            // Equal values are ordered by list position because List.Sort is not stable.
            List<MultiHandleThumb> knobCopy = new List<MultiHandleThumb>(knobs);
            knobCopy.Sort(
               delegate (MultiHandleThumb m1, MultiHandleThumb m2)
               {
                  Decimal i = (m1.Value - m2.Value);
                  if (i < 0.0M)
                  {
                     return -1;
                  }
                  else if (i > 0.0M)
                  {
                     return 1;
                  }
                  else 
                  {
                     int d1 = knobs.IndexOf(m1);
                     int d2 = knobs.IndexOf(m2);
                     return d1 - d2;
                  }
               }
            );

            // Get our position after sorting
            int targetIndex = 0;
            // targetIndex becomes the thumb's rank in value order.
            foreach (MultiHandleThumb th in knobCopy)
            {
               if (th == knob)
               {
                  break;
               }
               targetIndex++; 
            }

            // A value equal to the current one counts as a move to the right.
            bool left = (value < knob.Value);
            switch (trackProperties.CollisionBehavior)
            {
               case TrackBarProperties.CollisionStyle.BLOCK:
               {
                  // Only the immediate neighbour in the direction of travel is checked. Thumbs at
                  // 0.3 and 0.6 with the mover at 0.5 sent to 0.7 stop it at 0.6, so it can end up
                  // equal to that neighbour.
                  int nexIndex = targetIndex + (left ? -1 : 1);
                  if (nexIndex > -1 && nexIndex < knobCopy.Count && ((left ? (value  < knobCopy[nexIndex].Value) : value > knobCopy[nexIndex].Value)))
                  {
                     value = knobCopy[nexIndex].Value;
                  }
               }
                  break;

               case TrackBarProperties.CollisionStyle.PUSH:
                  int increment =  left ? -1 : 1; 
                  // Every thumb beyond the mover in the direction of travel that lies past the new
                  // value is set to that value. For thumbs at 0.2, 0.5 and 0.6, moving 0.2 to 0.55
                  // sets 0.5 to 0.55 and leaves 0.6 alone.
                  for (int x = targetIndex + increment;x < knobCopy.Count && x > -1; x += increment)
                  {
                     if (left)
                     {
                        if (value < knobCopy[x].Value)
                        {
                           knobCopy[x].Value = value;
                        }
                     }
                     else
                     {
                        if (value > knobCopy[x].Value)
                        {
                           knobCopy[x].Value = value;
                        }
                     }
                  }
                  break;
            }
         }
         knobs[thumbIndex].Value = value;
      }

      /// <summary>
      /// Event handler that handles a mouse moving event
      /// </summary>
      private void MultiHandleSlider_MouseMove(object sender, MouseEventArgs e)
      {
         if (activeThumb != null)
         {
            Rectangle r = this.Center;
            Point p = e.Location;
            Decimal orignal = activeThumb.Value;

            Decimal ret = 0.0M;
            if (this.Orientation == Orientation.Horizontal)
            {
               // This converts the mouse position to a fraction of the track, clamped to 0..1. A
               // track at X 5 with width 190 and the mouse at X 100 gives 95 / 190 = 0.5.
               ret = (Decimal)Math.Max(Math.Min(((float)p.X - r.Left) / r.Width, 1.0f),0.0f);
            }
            else 
            {
               ret = (Decimal)Math.Max(Math.Min(((float)p.Y - r.Top) / r.Height, 1.0f),0.0f);
            }          
         
            if (trackProperties.CollisionBehavior != TrackBarProperties.CollisionStyle.IGNORE)
            {
               int pos = 0;
               // This finds the index in list order, comparing by reference, to match what
               // SetThumbValue expects.
               foreach (MultiHandleThumb th in knobs)
               {
                  if (th == activeThumb)
                  {
                     break;
                  }
                  pos++;
               }              
                     
               SetThumbValue(pos, ret);
            }
            else
            {
               activeThumb.Value = ret;
            }
            // This is raised on every move while dragging, and again on release.
            this.OnValueChangedEvent(activeThumb);
            this.Refresh();
         }
      }

      /// <summary>
      /// Sorts the thumbs based on their location. The lower values will come first
      /// </summary>
      private void SortThumbs()
      {
         // List.Sort is not stable, so thumbs with equal values may swap places and change their
         // indexes.
         knobs.Sort(
            delegate(MultiHandleThumb m1, MultiHandleThumb m2)
            {
               Decimal i = (m1.Value - m2.Value);
               return i < 0.0M? -1 : i > 0.0M ? 1 : 0;
            }
         );
      }
      /// <summary>
      /// A class which represents a bounding region for a thumb
      /// </summary>
      private class ThumbBounds
      {
         public MultiHandleThumb thumb;
         public Rectangle rect;
         public ThumbBounds(Rectangle rect, MultiHandleThumb thumb)
         {
            this.rect = rect;
            this.thumb = thumb;
         }
      }

      /// <summary>
      /// A class which encapsulates different properties about the MultiHandleSlider
      /// </summary>
      [TypeConverter(typeof(ExpandableObjectConverter))]
      public class TrackBarProperties
      {
         private CollisionStyle collisionStyle;
         private NumericStyle numStyle;
         private MultiHandleSlider slider;

         public TrackBarProperties()
         {
            // collisionStyle is left at its default, IGNORE.
            this.numStyle = NumericStyle.WHOLE;
            this.slider = null;
         }

         /// <summary>
         /// Sets the collision behaviour of the thumbs
         /// Block = Stops the change of a thumb value when it runs into another thumb. Two thumbs can not occupy the same position
         /// Push = A moving thumb will push any adjacent thumbs
         /// Ignore = No collision detection occurs
         /// </summary>
         public CollisionStyle CollisionBehavior
         {
            set 
            { 
               collisionStyle = value;
               // slider stays null until SetTrackBar is called. Under IGNORE, dragging can carry
               // thumbs past each other, so switching to BLOCK or PUSH re-sorts the list back into
               // value order.
               if (slider != null)
               {
                  if (collisionStyle != CollisionStyle.IGNORE)
                  {
                     slider.SortThumbs();
                  }
               }
            }
            get { return collisionStyle; }
         }

         public void SetTrackBar(MultiHandleSlider slider)
         {
            this.slider = slider;
         }

         /// <summary>
         /// Indicates whether the function reports whole values only, or floating point positions between the minimum and the maximum values
         /// </summary>
         public NumericStyle NumberStyle
         {
            set { numStyle = value; }
            get { return numStyle; }
         }

         public enum CollisionStyle { IGNORE, BLOCK, PUSH }
         public enum NumericStyle { WHOLE, FLOATING}
      }

      /// <summary>
      /// The mouse handlers are attached here, so the constructor must call this for dragging to
      /// work.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // MultiHandleSlider
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "MultiHandleSlider";
         this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MultiHandleSlider_MouseMove);
         this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MultiHandleSlider_MouseDown);
         this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MultiHandleSlider_MouseUp);
         this.ResumeLayout(false);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
   }

   /// <summary>
   /// A class which encapsulates information about the event that is called when
   /// the value of a thumb changes
   /// </summary>
   public class ValueChangedEvent
   {
      MultiHandleThumb ThumbChanged;
      Decimal NewValue;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="thumb">The thumb that has changed</param>
      /// <param name="value">The new value of the thumb</param>
      public ValueChangedEvent(MultiHandleThumb thumb, Decimal value)
      {
         ThumbChanged = thumb;
         NewValue = value;
      }

      /// <summary>
      /// Gets the new value on the thumb
      /// </summary>
      public Decimal Value
      {
         get { return NewValue; }
      }
      
      /// <summary>
      /// Returns the thumb that the event is associated with
      /// </summary> 
      public MultiHandleThumb Thumb
      {
         get { return ThumbChanged; }
      }
   }

   /// <summary>
   /// A class which encapsulates information about the event that is called when
   /// a thumb is selected
   /// </summary>
   public class ThumbSelectedEvent
   {
      private MultiHandleThumb selectedThumb;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="thumb">The thumb that was selected</param>
      public ThumbSelectedEvent(MultiHandleThumb thumb)
      {
         this.selectedThumb = thumb;
      }
 
      /// <summary>
      /// Returns the thumb that the event is associated with
      /// </summary>
      public MultiHandleThumb SelectedThumb
      {
         get
         {
            return selectedThumb;
         }
      }
   }

   /// <summary>
   /// A class which encapsulates thumbs used by the MultiHandleSlider class
   /// </summary>
   [Serializable]
   public class MultiHandleThumb
   {
      private Decimal value;
      private Size size;
      /// <summary>
      /// dir starts as Type.ONE, which draws a bottom-pointing thumb when horizontal and a
      /// left-pointing thumb when vertical.
      /// </summary>
      private Type dir;
      private String name;

      /// <summary>
      /// Constructor, uses default values
      /// </summary>
      public MultiHandleThumb()
      {
         this.value = 0.0M;
         this.size = new Size(20, 20);
         this.name = "DEFAULT";
      }

      /// <summary>
      /// Calculates the boundaries of the thumb
      /// </summary>
      public Rectangle CalculateBoundaries(Decimal min, Decimal max, Rectangle centerLine, int trackThumbOffset, Orientation orientation)
      {
         Rectangle minRange = new Rectangle(0, 0, size.Width, size.Height);

         // If the control orientation is horizontal the thumb y value does not matter, so set it to the vertical  middle of the controls area.
         if (orientation == Orientation.Horizontal)
         {
            // Value is a fraction of the track. With Value 0.5, a track at X 5 with width 190, and
            // a thumb width of 20, X is 95 - 10 + 5 = 90, which centres the thumb on its position.
            minRange.X = (int)(this.Value * centerLine.Width - size.Width / 2 + centerLine.X);
            // The offset moves the thumb across the track, away from its centre line.
            minRange.Y = centerLine.Y - size.Height / 2 + trackThumbOffset;

         }
         else
         {
            minRange.Y = (int)(this.Value * centerLine.Height - size.Height / 2 + centerLine.Y);
            minRange.X = centerLine.X - size.Width / 2 + trackThumbOffset;
         }

         return minRange;
      }

      /// <summary>
      /// Paints the thumb that will appear onscreen
      /// </summary>
      public virtual void paintThumb(Graphics g, Rectangle knobRect, Orientation orientation, TrackBarThumbState state)
      {
         // TrackBarRenderer throws where it is not supported (no visual styles, as under Mono).
         if (!TrackBarRenderer.IsSupported)
         {
            paintPlainThumb(g, knobRect, orientation, state);
            return;
         }
         if (orientation == Orientation.Horizontal)
         {
            // Set the corresponding style depending on user preference.
            if (dir == Type.ONE)
            {
               TrackBarRenderer.DrawBottomPointingThumb(g, knobRect, state);
            }
            else if (dir == Type.TWO)
            {
               TrackBarRenderer.DrawTopPointingThumb(g, knobRect, state);

            }
         }
         else
         {
            if (dir == Type.ONE)
            {
               TrackBarRenderer.DrawLeftPointingThumb(g, knobRect, state);
            }
            else if (dir == Type.TWO)
            {
               TrackBarRenderer.DrawRightPointingThumb(g, knobRect, state);
            }
         }
      }

      /// <summary>
      /// Draws the thumb as a plain pointed shape, pointing the way the renderer's thumb would.
      /// </summary>
      private void paintPlainThumb(Graphics g, Rectangle r, Orientation orientation, TrackBarThumbState state)
      {
         int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
         int h = r.Height / 3, w = r.Width / 3;
         Point[] shape;
         if (orientation == Orientation.Horizontal)
         {
            shape = dir == Type.ONE
               ? new[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom - h), new Point(cx, r.Bottom), new Point(r.Left, r.Bottom - h) }
               : new[] { new Point(cx, r.Top), new Point(r.Right, r.Top + h), new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom), new Point(r.Left, r.Top + h) };
         }
         else
         {
            shape = dir == Type.ONE
               ? new[] { new Point(r.Left, cy), new Point(r.Left + w, r.Top), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom), new Point(r.Left + w, r.Bottom) }
               : new[] { new Point(r.Left, r.Top), new Point(r.Right - w, r.Top), new Point(r.Right, cy), new Point(r.Right - w, r.Bottom), new Point(r.Left, r.Bottom) };
         }
         g.FillPolygon(state == TrackBarThumbState.Normal ? SystemBrushes.Control : SystemBrushes.ControlLightLight, shape);
         g.DrawPolygon(SystemPens.ControlDarkDark, shape);
      }

      /// <summary>
      /// Gets or sets the size of the thumb
      /// </summary>
      public Size Size
      {
         get { return size; }
         set { this.size = value; }
      }

      /// <summary>
      /// Gets or sets the type of thumb to draw
      /// </summary>
      public Type ThumbType
      {
         get { return dir; }
         set { this.dir = value; }
      }
      /// <summary>
      /// Gets or sets the name of the thumb
      /// </summary>
      public string Name
      {
         get { return name; }
         set { this.name = value; }
      }

      /// <summary>
      /// Gets or sets the value of the thumb
      /// </summary>
      public virtual Decimal Value
      {
         set
         {
            this.value = value;
         }
         get
         {
            return value;
         }
      }


      public enum Type { ONE, TWO}
   }
}
