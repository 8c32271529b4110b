namespace Selravel.GUI
{
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;

   using Selravel.Util;
   using System.Drawing.Drawing2D;

   /// <summary>
   /// A Panel control with rounded corners and a colored border.
   /// </summary>
   [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
   public class RoundPanel : UserControl
   {
      private IContainer components = null;

      private RoundedRectangleStyle enabledStyle;
      private RoundedRectangleStyle disabledStyle;

      /// <summary>
      /// Both styles receive a back-reference to this panel so that changing their properties
      /// repaints it.
      /// </summary>
      public RoundPanel()
      {
         InitializeComponent();

         enabledStyle = new RoundedRectangleStyle();
         enabledStyle.SetPanel(this);
         disabledStyle = new RoundedRectangleStyle();
         disabledStyle.SetPanel(this);

         base.BackColor = Color.Transparent;

         SetStyle(
            ControlStyles.UserPaint
            | ControlStyles.ResizeRedraw
            | ControlStyles.SupportsTransparentBackColor
            | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.DoubleBuffer, true);

      }

      /// <summary>
      /// A description of the style that the panel takes on when in a disabled state
      /// </summary>
      [TypeConverter(typeof(ExpandableObjectConverter))]
      public RoundedRectangleStyle StyleDisabled
      {
         get
         {
            return disabledStyle;
         }
         set
         {
            disabledStyle = value;
            if (disabledStyle != null)
            {
               disabledStyle.SetPanel(this);
            }
            Refresh();
         }
      }

      /// <summary>
      /// A description of the style that the panel takes on when in a enabled state
      /// </summary>
      [TypeConverter(typeof(ExpandableObjectConverter))]
      public RoundedRectangleStyle StyleEnabled
      {
         get
         {
            return enabledStyle;
         }
         set
         {
            enabledStyle = value;
            if (enabledStyle != null)
            {
               enabledStyle.SetPanel(this);
            }
            Refresh();
         }
      }

      /// <summary>
      /// base.OnPaint is not called here, so handlers attached to Paint do not run.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {
         if (this.Visible == true)
         {
            DrawBG(e.Graphics);
         }
      }

      /// <summary>
      /// Creates a path to follow to draw the outer outline of the RoundPanel 
      /// </summary>
      /// <param name="style">The describes the style of a RoundPanel</param>
      public GraphicsPath CreateRoundRectanglePath(RoundedRectangleStyle style)
      {
         Padding margin = this.Padding;
         // The path reaches one pixel beyond each edge, plus the padding outward. A 100x50 panel
         // with no padding gives (-1, -1, 101, 51).
         return RoundedRectangle.Create(
            -1.0f - margin.Left,
            -1.0f - margin.Top,
            this.Width + 1 + margin.Left + margin.Right,
            this.Height + 1 + margin.Top + margin.Bottom,
            style.Radius,
            style.Corners);
      }

      protected virtual void DrawImage(Graphics g, GraphicsPath path)
      {
         if (this.BackgroundImage != null)
         {
            // A TextureBrush tiles the image, starting from the origin of the graphics.
            TextureBrush brush = new TextureBrush(this.BackgroundImage);
            g.FillPath(brush, path);
            brush.Dispose();
         }
      }

      protected virtual void DrawBackground(Graphics g, RoundedRectangleStyle style)
      {
         g.SmoothingMode = SmoothingMode.AntiAlias;
         // Gradients are reset to the client rectangle on every paint, so the gradient follows
         // changes in the panel's size.
         UpdateBrushRect(style.BackStyle);
         UpdateBrushRect(style.BorderStyle);
         
         // The width and height are one less so that the right and bottom edges fall inside the
         // drawable area.
         GUIPaint.PaintRoundedRectangle(g, 0, 0, this.Width - 1, this.Height - 1, style);
      }

      private void UpdateBrushRect(FillStyle fillStyle)
      {
         if (fillStyle is GradientFillStyle)
         {
            GradientFillStyle fs = (GradientFillStyle)fillStyle;
            fs.Rectangle = ClientRectangle;
         }
      }

      /// <summary>
      /// Draws the background to this panel
      /// </summary>
      private void DrawBG(Graphics g)
      {
         RoundedRectangleStyle style;
         
         // A style set to null makes painting fail, so both styles must stay assigned.
         if (!this.Enabled)
         {
            style = disabledStyle;
         }
         else
         {
            style = enabledStyle;
         }

         // Create path to draw 
         GraphicsPath path = CreateRoundRectanglePath(style);

         // Draw image
         DrawImage(g, path);
         
         // Draw background above the image
         DrawBackground(g, style);
      }
      #region Code 

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.SuspendLayout();

         this.DoubleBuffered = true;
         this.Name = "RoundPanel";
         this.ResumeLayout(false);

      }
      #endregion
      /// <summary>
      /// A class that describes the style for a rounded rectangle.
      /// </summary>
      [TypeConverter(typeof(ExpandableObjectConverter))]
      public class RoundedRectangleStyle
      {
         /// <summary>
         /// The radius to use for the rounding of the corners
         /// </summary>
         private float radius;

         /// <summary>
         /// The fill style used to fill in the interior of the rectangle
         /// </summary>
         private FillStyle backStyle;

         /// <summary>
         /// The fill style used to fill in the border of the  rectangle
         /// </summary>
         private FillStyle borderStyle;
         
         /// <summary>
         /// Thickness of the border
         /// </summary>
         private float borderWidth;
         
         /// <summary>
         /// The specific corners which are to be rounded. All the corners are rounded by default
         /// </summary>
         private RoundedRectangle.RectangleCorners corners;
         
         /// <summary>
         /// The panel which holds this style
         /// </summary>
         private RoundPanel panel;
         
         /// <summary>
         /// Constructor, sets the default values for the rounded rectangle style
         /// </summary>
         public RoundedRectangleStyle()
         {
            backStyle = new FillStyle();
            borderStyle = new FillStyle();
            borderWidth = 1.0f;
            radius = 2.0f;
            corners = RoundedRectangle.RectangleCorners.All;
         }
         /// <summary>
         /// Gets or sets the corners to be rounded by this class
         /// </summary>
         public RoundedRectangle.RectangleCorners Corners
         {
            get
            {
               return corners;
            }
            set
            {
               corners = value;
               UpdatePanel();
            }
         }

         /// <summary>
         /// Gets or sets the border style, that is the brush used to fill the border region of the rectangle
         /// </summary>
         public FillStyle BorderStyle
         {
            get
            {
               return borderStyle;
            }
            set
            {
               borderStyle = value;
               UpdatePanel();
            }
         }

         /// <summary>
         /// Gets or sets the back style, that is the brush style used to fill the rectangle
         /// </summary>
         public FillStyle BackStyle
         {
            get
            {
               return backStyle;
            }
            set
            {
               backStyle = value;
               UpdatePanel();
            }
         }

         /// <summary>
         /// The rounded corner radius
         /// </summary>
         public float Radius
         {
            get
            {
               return radius;
            }
            set
            {
               radius = value;
               UpdatePanel();
            }
         }

         /// <summary>
         /// Sets the owning panel
         /// </summary>
         public void SetPanel(RoundPanel panel)
         {
            this.panel = panel;         
         }

         public float BorderWidth
         {
            set 
            { 
               borderWidth = value;
               UpdatePanel();
            }
            get
            {
               return borderWidth;
            }
         }
         /// <summary>
         /// This does nothing until SetPanel has been called. Refresh repaints the panel at once.
         /// </summary>
         private void UpdatePanel()
         {
            if (panel != null)
            {
               panel.Refresh();
            }         
         }
      }
   }

   /// <summary>
   /// A gradient fill class that supports multiple colors
   /// </summary>
   [Browsable(true)]
   [Editor(typeof(Editors.BrushTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
   public class GradientFillStyle : FillStyle
   {
      Rectangle rectangle;
      private float angle;
      private Color[] color;
      private float[] positions;

      /// <summary>
      /// Constructor, sets the initial colors to Red, White and Blue.
      /// </summary>
      public GradientFillStyle()
      {
         rectangle = new Rectangle(0, 0, 100, 100);
         // The colours and positions must have the same length, because CreateNewBrush pairs them
         // in a ColorBlend.
         color = new Color[] { Color.Red, Color.White, Color.Blue };
         positions = new float[] { 0.0f, 0.5f, 1.0f };
         // LinearGradientBrush measures the angle clockwise from the x-axis, so 90 runs the
         // gradient from top to bottom.
         angle = 90.0f;
      }

      /// <summary>
      /// Sets a list of interpolation colors, each color corresponds to a specific position
      /// This is an alternative to using the Colors and Positions properties
      /// </summary>
      /// <param name="colors">The colors to use in the interpolation</param>
      /// <param name="positions">The positions on which to draw the specific brush colors</param>
      public void SetInterpolationColors(Color[] colors, float[] positions)
      {
         // Both arrays are kept by reference, so later changes to them appear in the next brush
         // that is built.
         color = colors;
         this.positions = positions;
      }
      /// <summary>
      /// Gets or sets an array of colors, this is used to specify the interpolation colors of the gradient brush
      /// Colors must be specifying at the positions specified in the positions array
      /// </summary>
      public Color[] Colors
      {
         set { color = value; }
         get { return color; }
      }

      /// <summary>
      /// Gets or sets an array of values that specify the positions in the gradient brush on which to draw the individual
      /// colors specified in the Colors array
      /// </summary>
      public float[] Positions
      {
         set { positions = value; }
         get { return positions; }
      }

      /// <summary>
      /// The angle to use in the gradient linear brush 
      /// </summary>
      public float Angle
      {
         set
         {
            angle = value;
         }
         get
         {
            return angle;
         }
      }

      protected override void CreateNewBrush()
      {
         if (brush != null)
         {
            brush.Dispose();
         }
         // The area is pushed out one pixel to the left and top while the right and bottom stay
         // put. A 100x50 rectangle at the origin becomes (-1, -1, 101, 50).
         Rectangle r = new Rectangle(rectangle.X - 1, rectangle.Y - 1, rectangle.Width + 1, rectangle.Height + 1);
         LinearGradientBrush linGrBrush = new LinearGradientBrush(
                  r,
                 Color.Black,
                 Color.Black,
                 this.angle);

         // GDI+ requires the positions to start at 0.0, end at 1.0, and match the colours in
         // number. Otherwise setting InterpolationColors throws ArgumentException.
         ColorBlend k = new ColorBlend(color.Length);
         k.Colors = color;
         k.Positions = positions;
         linGrBrush.InterpolationColors = k;
         brush = linGrBrush;
      }

      public Rectangle Rectangle
      {
         get
         {
            return rectangle;
         }
         set
         {
            rectangle = value;
         }
      }
   }

   /// <summary>
   /// A class that describes the fill for a brush
   /// </summary>
   [Browsable(true)]
   [Editor(typeof(Editors.BrushTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
   public class FillStyle
   {
      protected Brush brush;
      private Color color;
      public FillStyle()
         : this(null)
      {
      }

      /// <summary>
      /// Color is taken only from a SolidBrush. Any brush passed here is kept only until the first
      /// read of Brush rebuilds it from Color.
      /// </summary>
      public FillStyle(Brush brush)
      {
         if (brush == null)
         {
            this.brush = new SolidBrush(Color.Black);
         }
         else
         {
            this.brush = brush;
            if (this.brush is SolidBrush)
            {
               color = ((SolidBrush)brush).Color;
            }
         }
      }

      /// <summary>
      /// The previous brush is disposed before a new one replaces it, so a brush handed out earlier
      /// becomes unusable.
      /// </summary>
      protected virtual void CreateNewBrush()
      {
         if (brush != null)
         {
            brush.Dispose();
         }
         brush = new SolidBrush(color);
      }
      public Color Color
      {
         set
         {
            color = value;
         }
         get
         {
            return color;
         }
      }
      /// <summary>
      /// Returns a copy of the fill style brush
      /// </summary>
      public Brush Brush
      {
         // Each read disposes the brush from the previous read and builds a new one. Callers
         // should use the result before reading again and should not dispose it themselves.
         get
         {
            CreateNewBrush();
            return brush;
         }
      }
   }
}
