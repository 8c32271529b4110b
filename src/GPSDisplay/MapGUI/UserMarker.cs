/*
 * Draws one GPS user on a GMap control as a cached image chosen by the user's combined state. Each
 * read of that state queries the subscriber list and GPS status manager afresh, and the resulting
 * CachedUserState selects a CachedStyle from the marker's cache. Render rebuilds that style's
 * image when it is missing or the displayed name has changed. Setting the user or changing
 * emergency mode invalidates the marker's area so the map redraws it. Hit testing covers both the
 * image area and the name label, and the style cache is locked during rendering, bounds lookup and
 * disposal.
 */
using GMap.NET.WindowsForms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GMap.NET;
using GPSHandler;
using TurboVUi;
using DispatchCore.UserManager;

namespace GPSDisplay.MapGUI
{
    public class UserMarker : GDICircleMarker
    {
        /// <summary>
        /// Holds one CachedStyle per user state; it is used as the lock object whenever styles are
        /// looked up, drawn or disposed.
        /// </summary>
        private readonly CachedStyleMap stateStyleMap;
        private bool emergencyMode = false;
        private static Padding PADDING = new Padding(4, 0, 4, 0);
        private GPSUser gpsUser;
        private readonly DispatchSubscriberList subscriberList;
        private SubscriberGPSStatusManager statusManager;

        public static int DEFAULT_Z_ORDER { get { return 0; } }

        /// <summary>
        /// The style map, subscriber list and status manager are assigned before GPSUser, because
        /// the GPSUser setter invalidates the map, and that reads UserState and the style cache.
        /// </summary>
        public UserMarker(GMapControl map, GPSUser user, DispatchSubscriberList subscriberList,
            SubscriberGPSStatusManager statusManager)
            : base(map)
        {
            stateStyleMap = new CachedStyleMap();
            this.subscriberList = subscriberList;
            this.statusManager = statusManager;
            State = UserMarkerState.Normal;
            ZOrder = DEFAULT_Z_ORDER;

            Width = Height = 28;
            this.GPSUser = user;
        }

        /// <summary>
        /// Replaces the manager consulted for stop status; it takes effect on the next read of
        /// UserState.
        /// </summary>
        public void SetGPSStatusManager(SubscriberGPSStatusManager gpsStatusManager)
        {
            this.statusManager = gpsStatusManager;
        }

        public bool EmergencyMode
        {
            get
            {
                return emergencyMode;
            }
            set
            {
                // Redraws only on an actual change, so setting the same value again causes no
                // invalidation.
                if (emergencyMode != value)
                {
                    this.emergencyMode = value;
                    UpdateImage();
                }
            }
        }

        public void UpdateImage()
        {
            Map.Invalidate(InvalidateBounds);
        }

        public GPSUser GPSUser
        {
            get
            {
                return this.gpsUser;
            }
            set
            {
                this.gpsUser = value;
                UpdateImage();
            }
        }

        public CachedUserState UserState
        {
            get
            {
                // Both lookups are made on every read, so the returned state always reflects the
                // current subscriber and stop status.
                var status = this.subscriberList.GetUserStatus(gpsUser.User);
                var stopStatus = this.statusManager.GetStatus(gpsUser.User);
                if (status != null)
                {
                    bool isAvailable = status.IsAvailable;
                    // A user with no stop status from the manager counts as not stopped.
                    bool isStopped = stopStatus != null ? stopStatus.IsStopped : false;
                    bool hasEmergency = status.HasEmergency;
                    CachedUserState state = new CachedUserState(State, isAvailable, isStopped, hasEmergency, 
                        status.HasFixedLocation);
                    return state;
                }

                // With no subscriber status there is no state snapshot, and callers receive null.
                return null;
            }
        }

        public Rectangle InvalidateBounds
        {
            get
            {
                CachedStyle style = null;
                lock (stateStyleMap)
                {
                    style = stateStyleMap.GetCachedStyleFor(UserState);
                }
                if (style != null)
                {
                    GPoint pos = LocalPosition;
                    // Centers the style's area on the marker's horizontal middle and on its local
                    // Y. For example, with a position of (100, 50), Width 28 and a 60x40 style,
                    // this gives X = 100 - 30 + 14 = 84 and Y = 50 - 20 = 30.
                    Rectangle rect = new Rectangle((int)pos.X - style.Width / 2 + Width / 2, (int)pos.Y - style.Height / 2, 
                        style.Width, style.Height);
                    return rect;
                }
                // An empty rectangle is returned when no style exists for the current state, so
                // nothing is invalidated.
                return Rectangle.Empty;
            }
        }

        private Rectangle CalculateNameBounds(Graphics g, TextStyle style, string text, int width, int height)
        {
            var bounds = GraphicsUtil.AccurateMeasureString(g, text, style.Font);
            var rect = GraphicsUtil.ExpandRectangleByPadding(new Rectangle((int)bounds.Left, (int)bounds.Top, (int)bounds.Width, (int)bounds.Height)
            {
                X = (int)(width / 2 - bounds.Width / 2f),
                Y = 0,
            }, PADDING);
            return rect;
        }

        private Rectangle NameBounds
        {
            get
            {
                return stateStyleMap.GetCachedStyleFor(UserState).CachedNameBounds;
            }
        }

        private Point GetLocationOfBottomCenterOfText(TextStyle style, int width, int height)
        {
            GPoint pos = LocalPosition;
            return new Point(width / 2, (int)(height / 2f - PADDING.Bottom - 3f));
        }

        public UserMarkerState State { get; set; }

        private string GetUserName()
        {
            // Prefers the user object held in the subscriber list's status over the one on
            // GPSUser, when a status exists.
            var status = this.subscriberList.GetUserStatus(GPSUser.User);
            var user = GPSUser.User;
            if (status != null)
            {
                user = status.User;
            }
            string name = user.name;
            // A null, empty or whitespace-only name falls back to the user's ID string.
            if (name == null || name.Trim() == "")
            {
                name = user.GetIdString();
            }
            return name;
        }

        /// <summary>
        /// The hover text: the name shown on the marker and, once a position is known, its time.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                string text = GetUserName();
                TimestampGPSPoint point = GPSUser.MostRecentPoint;
                if (point != null)
                {
                    // The timestamp is converted to local time before it is shown.
                    text += Environment.NewLine + MultiLanguageSupportLib.TranslationTable.Translate("Last Updated") +
                        ": " + point.TimeStamp.ToLocalTime();
                }
                return text;
            }
        }

        public override void Render(Graphics g)
        {
            if (IsVisible)
            {
                Rectangle bounds = InvadateBounds;
                int x = bounds.X;
                int y = bounds.Y;
                // The lock stops Dispose from releasing a style's image while it is being drawn.
                lock (stateStyleMap)
                {
                    CachedStyle style = stateStyleMap.GetCachedStyleFor(UserState);

                    // Rebuilds the image when none exists yet or when the user's name differs from
                    // the one baked into it, such as after a rename. The old image is disposed
                    // first.
                    if (style.Image == null || GetUserName() != style.CachedUserName)
                    {
                        if(style.Image != null) style.Image.Dispose();
                        style.CreateImage(GetUserName(), PADDING, Width, Height);
                    }
                    // Uses the same centering as InvalidateBounds: the image's middle is placed at
                    // the marker's horizontal center.
                    g.DrawImage(style.Image, x - style.Image.Width / 2 + Width / 2, y - style.Image.Height / 2);
                }
            }
        }

        private CachedStyle Style
        {
            get
            {
                return stateStyleMap.GetCachedStyleFor(UserState);
            }
        }

        /// <summary>
        /// Tests the cached name rectangle after moving it to the marker. For example, with name
        /// bounds of (0, 0, 50, 20), a position of (100, 50) and a 40-pixel-high image, the offset
        /// gives (100, 50), centering gives X = 75, the image shift gives Y = 10, and the
        /// half-height step gives Y = 20. The final rectangle is (75, 20, 50, 20).
        /// </summary>
        public override bool Contains(int x, int y)
        {
            Rectangle nameBounds = NameBounds;
            GPoint pos = LocalPosition;
            nameBounds.Offset((int)pos.X, (int)pos.Y);
            nameBounds.X -= nameBounds.Width / 2;

            CachedStyle style = Style;
            if (style.Image != null)
                nameBounds.Offset(0, -style.Image.Height);
            nameBounds.Y += nameBounds.Height / 2;
            bool rc = InvadateBounds.Contains(x, y) || nameBounds.Contains(x, y);
            return rc;
        }

        public override void Dispose()
        {
            // Takes the same lock as Render, so the cache is not disposed in the middle of a draw.
            lock (stateStyleMap)
            {
                this.stateStyleMap.Dispose();
            }
        }
    }

    public interface IMarkerRenderer
    {
        void Render(Graphics g, int x, int y, int width, int height);
    }

    public enum UserMarkerState
    {
        Hovered = 0,
        Selected = 1,
        Normal = 2
    }
}
