/*
 * Supports a map display by drawing reverse-geocoded parcels and addresses, grouping drawable
 * objects, keeping undo/redo history and reverse geocoding the selected user's position. Map
 * position and zoom events only set a flag. A half-second timer then queries the geocoder for the
 * visible rectangle, clears and refills a parcel group and an address group under their locks, and
 * raises OnDataUpdated. The groups are read by rendering and hit testing on other threads, so
 * every access to their lists goes through the same lock. Separately, status changes and selection
 * changes on the dispatch controller trigger asynchronous address lookups for the selected user.
 * Main loads settings, adjusts map options and runs a reverse-geocode test form.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DispatchCore.UserManager;
using FileLogLib;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GPSDisplay.MapGUI;
using GPSHandler;
using ComponentFactory.Krypton.Toolkit;
using Shared;
using SelvoRix;
using XPTable.Models;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using FontStyle = System.Drawing.FontStyle;
using ButtonSpecAny = ComponentFactory.Krypton.Toolkit.ButtonSpecAny;
using SubscriberGPSStatus = GPSHandler.SubscriberGPSStatus;

namespace GPSDisplay
{
    /// <summary>
    /// Shows the marker's image as its icon and keeps the marker so a click handler can read it
    /// back; a null marker or image throws before Marker is assigned.
    /// </summary>
    public class PlacemarkerMenuItem : ToolStripMenuItem
    {
        public LabeledMarkerGUI Marker
        {
            get;
            private set;
        }

        public PlacemarkerMenuItem(LabeledMarkerGUI gui, string name)
            : base(name, gui.Image.Image)
        {
            Marker = gui;
        }
    }

    public class GeocodeMenuItem : ToolStripMenuItem
    {
        public PointLatLng ClickedPoint
        {
            get;
            set;
        }

        public string AddressInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// The coordinates become ClickedPoint, which stays settable so a handler can move it
        /// later.
        /// </summary>
        public GeocodeMenuItem(string text, string addressInfo, double lat, double lng)
            : base(text)
        {
            ClickedPoint = new PointLatLng(lat, lng);
            AddressInfo = addressInfo;
        }
    }

    public class UserMenuItem : ToolStripMenuItem
    {
        public TurboVUi.User User
        {
            get;
            private set;
        }

        /// <summary>
        /// The menu text comes from user.ToString(), so a null user throws in the base constructor
        /// call.
        /// </summary>
        public UserMenuItem(TurboVUi.User user)
            : base(user.ToString())
        {
            User = user;
        }
    }

    /// <summary>
    /// Pairs a user with a distance so that sorting a list of these puts the nearest user first.
    /// </summary>
    class UserDistance : IComparable<UserDistance>
    {
        public TurboVUi.User User
        {
            get;
            private set;
        }

        public double Distance
        {
            get;
            private set;
        }

        public UserDistance(TurboVUi.User user, double distance)
        {
            User = user;
            Distance = distance;
        }

        /// <summary>
        /// Orders by Distance alone; by double.CompareTo a NaN distance sorts before every number,
        /// and a null other throws.
        /// </summary>
        public int CompareTo(UserDistance other)
        {
            return Distance.CompareTo(other.Distance);
        }
    }

    /// <summary>
    /// Reloads parcel and address shapes for the visible map area on a timer, but only after the
    /// view has moved or zoomed since the last reload.
    /// </summary>
    class ParcelAndAddressUpdater
    {
        public event Action OnDataUpdated;

        public GPSHandler.IGPSControl GPSController
        {
            get;
            set;
        }

        public IDispatchControl DispatchController
        {
            get;
            set;
        }

        private GMapControl map;

        /// <summary>
        /// Set on the UI thread by the map handlers and cleared by a timer tick; isUpdating stops
        /// two ticks from reloading at the same time, since System.Timers.Timer raises Elapsed on
        /// thread pool threads and ticks can overlap.
        /// </summary>
        private bool needsDataUpdate = false;
        private bool isUpdating = false;


        private RenderableGroup<GPSDisplay.MapGUI.IRenderable> parcelGroup;
        private RenderableGroup<GPSDisplay.MapGUI.IRenderable> addressGroup;

        /// <summary>
        /// Also serves as the lock object that guards isUpdating.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();

        public ParcelAndAddressUpdater(GMapControl map, RenderableGroup<IRenderable> parcelGroup, RenderableGroup<IRenderable> addressGroup)
        {
            if (map == null)
                throw new ArgumentNullException("map");
            if (parcelGroup == null)
                throw new ArgumentNullException("parcelGroup");
            if (addressGroup == null)
                throw new ArgumentNullException("addressGroup");

            this.map = map;
            this.parcelGroup = parcelGroup;
            this.addressGroup = addressGroup;

            map.OnPositionChanged += new GMap.NET.PositionChanged(Map_OnPositionChanged);
            map.OnMapZoomChanged += new MapZoomChanged(Map_OnMapZoomChanged);

            // Every pan or zoom inside one 500 ms window collapses into a single reload on the
            // next tick.
            timer.Interval = 500;
            timer.Start();

            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
        }



        /// <summary>
        /// Only sets the flag; no database work runs on the UI thread.
        /// </summary>
        void Map_OnMapZoomChanged()
        {
            needsDataUpdate = true;
        }

        void Map_OnPositionChanged(PointLatLng point)
        {
            needsDataUpdate = true;
        }


        /// <summary>
        /// With no GPS controller the tick returns and leaves needsDataUpdate set, so the first
        /// tick after a controller is assigned reloads the pending view.
        /// </summary>
        void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            bool ownsUpdate = false;
            try
            {
                IGPSControl gpsController = GPSController;
                if (gpsController == null)
                {
                    return;
                }
                // Only the tick that set isUpdating resets it in the finally block, so an
                // overlapping tick returns here without touching it.
                lock (timer)
                {
                    if (isUpdating)
                    {
                        return;
                    }
                    isUpdating = true;
                }
                ownsUpdate = true;

                // The flag is cleared before the reload, so a view change that arrives during the
                // reload sets it again and the next tick picks it up.
                if (needsDataUpdate)
                {
                    needsDataUpdate = false;
                    UpdateDataFromDB(gpsController);
                    // Raised on the timer's thread pool thread, so subscribers that touch controls
                    // must marshal to the UI thread.
                    if (OnDataUpdated != null)
                        OnDataUpdated();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (ownsUpdate)
                    isUpdating = false;
            }
        }

        /// <summary>
        /// Queries both shape sets for the current view with MaxRender as their limit, empties both
        /// groups, and refills them only when ShouldRender allows it, so a rejected reload leaves
        /// both groups empty and nothing is drawn.
        /// </summary>
        private void UpdateDataFromDB(IGPSControl gpsController)
        {
            RectLatLng viewArea = map.ViewArea;

            ReverseGeocodingSettings revGeocodeSettings = gpsController.Settings.ReverseGeocoding;
            GeoPolygon[] polys = gpsController.Geocoder.GetParcelsInRect(viewArea, revGeocodeSettings.RenderParcel.MaxRender).ToArray();
            GeoLocation[] locs = gpsController.Geocoder.GetAddressesInRect(viewArea, revGeocodeSettings.RenderAddress.MaxRender).ToArray();


            // Each group is cleared under its own lock, so a render between the two clears can
            // show addresses while parcels are already gone.
            lock (parcelGroup)
            {
                parcelGroup.Clear();
            }
            lock (addressGroup)
            {
                addressGroup.Clear();
            }

            // The Count calls run on arrays, so they give the lengths of the query results that
            // are compared against the limits.
            if (ShouldRender(polys.Count(), locs.Count(), revGeocodeSettings))
            {
                lock (parcelGroup)
                {
                    foreach (GeoPolygon poly in polys)
                    {
                        parcelGroup.Add(new ParcelRenderable(map, poly));
                    }
                }
                lock (addressGroup)
                {
                    foreach (GeoLocation loc in locs)
                    {
                        addressGroup.Add(new AddressRenderable(map, loc));
                    }
                }
            }

        }

        /// <summary>
        /// With no dispatch controller this counts as a non-demo license, so the MaxRender check in
        /// ShouldRender still applies.
        /// </summary>
        private bool IsDemo()
        {
            IDispatchControl ctl = DispatchController;
            if (ctl == null)
                return false;
            return ctl.GetLicense().IsDemo;
        }

        /// <summary>
        /// Example: with RenderZoomLevel 16, zoom 15 hides everything. At zoom 16 with MaxRender
        /// 500 and HideIfMaxReached set, 500 parcels hide both groups, while 499 parcels and 499
        /// addresses draw. A demo license skips the count check.
        /// </summary>
        private bool ShouldRender(int parcelCount, int addressCount, ReverseGeocodingSettings settings)
        {
            if (map.Zoom < settings.RenderZoomLevel)
            {
                return false;
            }
            if (settings.HideIfMaxReached && !IsDemo())
            {
                if (parcelCount >= settings.RenderParcel.MaxRender)
                { return false; }
                if (addressCount >= settings.RenderAddress.MaxRender)
                { return false; }
            }
            return true;
        }
    }

    /// <summary>
    /// Draws one parcel outline in control pixels; Pen starts transparent, so nothing is visible
    /// until a caller assigns a pen.
    /// </summary>
    class ParcelRenderable : IRenderable, IDisposable
    {
        public Pen Pen { get; set; } = Pens.Transparent;
        private GMapControl map;
        private GeoPolygon poly;

        public ParcelRenderable(GMapControl map, GeoPolygon poly)
        {
            this.map = map;
            this.poly = poly;
        }

        public int ZOrder
        {
            get { return 0; }
        }

        /// <summary>
        /// Unions a 1x1 rectangle at each projected vertex. Vertices at (10,20) and (30,5) give
        /// X=10, Y=5, Width=21, Height=16. A parcel with no points gives Rectangle.Empty. The value
        /// is recomputed from the current projection on every read, so it follows panning and
        /// zooming.
        /// </summary>
        public Rectangle InvadateBounds
        {
            get
            {
                Rectangle? rect = null;
                foreach (GeoLocation p in poly.Points)
                {
                    GPoint gp = map.FromLatLngToLocal(new PointLatLng(p.Lat, p.Lon));
                    if (rect.HasValue)
                    {
                        rect = Rectangle.Union(rect.Value, new Rectangle((int)gp.X, (int)gp.Y, 1, 1));
                    }
                    else
                    {
                        rect = new Rectangle((int)gp.X, (int)gp.Y, 1, 1);
                    }

                }
                if (rect.HasValue)
                    return rect.Value;
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Always false, so hit tests never return parcels.
        /// </summary>
        public bool Contains(int x, int y)
        {
            return false;
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Projects each vertex again at draw time and truncates it to whole pixels; DrawPolygon
        /// closes the outline back to the first point.
        /// </summary>
        public void Render(System.Drawing.Graphics g)
        {
            Point[] points = poly.Points.Select(p =>
            {
                GPoint gp = map.FromLatLngToLocal(new PointLatLng(p.Lat, p.Lon));
                return new Point((int)gp.X, (int)gp.Y);
            }).ToArray();
            g.DrawPolygon(Pen, points);
        }
    }

    /// <summary>
    /// Draws one address as a 10-pixel dot centred on its projected location; Brush starts
    /// transparent until a caller sets it.
    /// </summary>
    class AddressRenderable : IRenderable, IDisposable
    {
        public Brush Brush { get; set; } = Brushes.Transparent;

        private GMapControl map;
        private GeoLocation point;

        public AddressRenderable(GMapControl map, GeoLocation point)
        {
            this.map = map;
            this.point = point;
        }

        public int ZOrder
        {
            get { return 0; }
        }

        /// <summary>
        /// A 20x20 box centred on the point, which covers the 10x10 dot with a 5-pixel margin on
        /// every side.
        /// </summary>
        public Rectangle InvadateBounds
        {
            get
            {
                GPoint gp = map.FromLatLngToLocal(new PointLatLng(point.Lat, point.Lon));
                return new Rectangle((int)gp.X - 10, (int)gp.Y - 10, 20, 20);
            }
        }

        /// <summary>
        /// Always false, so hit tests never return address dots.
        /// </summary>
        public bool Contains(int x, int y)
        {
            return false;
        }

        public void Dispose()
        {
        }

        public void Render(System.Drawing.Graphics g)
        {
            GPoint gp = map.FromLatLngToLocal(new PointLatLng(point.Lat, point.Lon));
            g.FillEllipse(Brush, gp.X - 5, gp.Y - 5, 10, 10);
        }
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        ///
        [STAThread]
        static void Main()
        {
            // Loads settings from the all-users application data folder, then overrides the map
            // type and the event, route and route-request flags in memory before launching the
            // reverse-geocode test form.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DispatchFileSettings settings = new DispatchFileSettings(System.IO.Path.Combine(DispatchController.GetAllUsersAppDataDir(), "settings.txt"));
            settings.LoadSettings();


            settings.gpsSettings.AddPreset(new GPSViewPreset("Fake preset", 39, -84, 10));

            settings.gpsSettings.SelectedMapType = SelvoRix.MapType.OpenStreet_Map;
            settings.gpsSettings.ShowEvents = false;
            settings.gpsSettings.ShowRoutes = true;
            settings.gpsSettings.RequestRoutes = false;

            RunGeocodeTest(settings);


        }


        static void RunGeocodeTest(DispatchFileSettings settings)
        {
            ReverseGeocodeTest form = new ReverseGeocodeTest(settings);

            Application.Run(form);
        }

        static void RunTestBufferedGPSForm()
        {
            TestFormBufferedGPS form = new TestFormBufferedGPS();
            Application.Run(form);
        }

        static void RunSimulation(DispatchFileSettings settings)
        {
            settings.gpsSettings.SelectedMapType = SelvoRix.MapType.OpenStreet_Map;

            SimulationForm form = new SimulationForm(settings.gpsSettings);
            Application.Run(form);
        }

        /// <summary>
        /// Wires a dispatch controller with an admin user and a license, wraps it in a
        /// DefaultDispatchControl and opens the GPS form twice.
        /// </summary>
        static void RunGPSForm(DispatchFileSettings settings, bool ProVUIGPS)
        {

            IDispatchControl dispatchControl = new NullDispatchControl();


            DispatchCore.UserManager.DispatchSubscriberList subList = new DispatchCore.UserManager.DispatchSubscriberList(new GatewaySubscriberList(false));

            SelvoRix.DispatchController controller = new DispatchController((IWin32Window)null);
            dispatchControl = new DefaultDispatchControl(controller);
            dispatchControl.GPSController = new DefaultGPSControl(settings.gpsSettings, subList, new NullReverseGeocoder(), "");

            controller.Username = "admin";

            controller.SetLicense(new DispatchLicenseSettings("", true, 100, true, 100, true, true, true, 1, null));



            dispatchControl = new DefaultDispatchControl(controller);


            // Application.Run blocks until the first form closes; one second later a second form
            // opens on the same dispatch control.
            RunGPSForm(dispatchControl);
            System.Threading.Thread.Sleep(1000);
            RunGPSForm(dispatchControl);
        }

        /// <summary>
        /// A DefaultDispatchControl gives the form its underlying controller through the
        /// constructor; DispatchControl is set before Run, and the form is disposed once its
        /// message loop ends.
        /// </summary>
        static void RunGPSForm(IDispatchControl dispatchControl)
        {
            GPSForm form = null;
            if (dispatchControl is DefaultDispatchControl)
            {
                form = new GPSForm(((DefaultDispatchControl)dispatchControl).DispatchController);
            }
            else
            {
                form = new GPSForm();
            }

            form.DispatchControl = dispatchControl;

            Application.Run(form);
            form.Dispose();
        }

    }

    /// <summary>
    /// Holds renderables in insertion or sorted order in a list and mirrors them in a hash set for
    /// constant-time duplicate and membership checks. Both collections change together and only
    /// under the lock on renderableList, so they always hold the same members.
    /// </summary>
    public class RenderableGroup<T> : IRenderableGroup<T>, IHitTestGroup where T : IRenderable
    {
        private readonly HashSet<T> hashset;
        private readonly List<T> renderableList;

        public IComparer<IRenderable> Sorter
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults ZOrder to -1.
        /// </summary>
        public RenderableGroup(GMap.NET.WindowsForms.GMapControl map)
            : this(map, -1)
        {
        }

        public RenderableGroup(GMap.NET.WindowsForms.GMapControl map, int zorder)
        {
            Map = map;
            ZOrder = zorder;
            IsVisible = true;
            renderableList = new List<T>();
            hashset = new HashSet<T>();
        }

        /// <summary>
        /// True when any direct child reports a hit; nested groups are searched only as far as
        /// their own Contains goes.
        /// </summary>
        public bool Contains(int x, int y)
        {
            lock (renderableList)
            {
                foreach (T ren in renderableList)
                {
                    if (ren.Contains(x, y))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks direct membership first. It then copies child groups under the lock and queries
        /// them after releasing it, so no nested group's lock is taken while this one is held. Null
        /// returns false.
        /// </summary>
        public bool Contains(IRenderable obj)
        {
            if (obj == null)
                return false;

            if (obj is T)
            {
                T rendType = (T)obj;
                lock (renderableList)
                {
                    if (hashset.Contains(rendType))
                    {
                        return true;
                    }
                }
            }

            List<IGroup> groups = new List<IGroup>();

            lock (renderableList)
            {
                foreach (T ren in renderableList)
                {

                    if (ren is IGroup)
                        groups.Add((IGroup)ren);


                }
            }
            foreach (IGroup g in groups)
            {
                if (g.Contains(obj))
                    return true;

            }

            return false;
        }

        #region IRenderableGroup Members

        public string Name { get; set; }
        public bool IsVisible { get; set; }

        /// <summary>
        /// Duplicates are ignored, so an item keeps the position of its first insertion.
        /// </summary>
        public void Add(T item)
        {
            lock (renderableList)
            {
                if (!hashset.Contains(item))
                {
                    renderableList.Add(item);
                    hashset.Add(item);
                }
            }
        }

        /// <summary>
        /// Holds the lock for the whole enumeration, so the caller's collection must not wait on
        /// this group.
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            lock (renderableList)
            {
                foreach (T item in collection)
                {
                    if (!hashset.Contains(item))
                    {
                        renderableList.Add(item);
                        hashset.Add(item);
                    }
                }
            }
        }

        public bool Remove(T item)
        {

            IRenderable toRemove = item;

            return Remove(toRemove);
        }

        /// <summary>
        /// Removes a direct child if present. Otherwise it asks child groups, outside the lock, and
        /// stops at the first one that removes the object. At most one occurrence is removed.
        /// </summary>
        public bool Remove(IRenderable obj)
        {
            List<IGroup> childGroups = new List<IGroup>();
            lock (renderableList)
            {

                if (obj is T)
                {
                    T toRemove = (T)obj;
                    if (hashset.Contains(toRemove))
                    {
                        renderableList.Remove(toRemove);
                        hashset.Remove(toRemove);
                        return true;
                    }
                }

                foreach (T ren in renderableList)
                {

                    if (ren is IGroup)
                        childGroups.Add((IGroup)ren);

                }

            }

            foreach (IGroup childGroup in childGroups)
            {
                bool removed = childGroup.Remove(obj);
                if (removed)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops references without disposing the items.
        /// </summary>
        public void Clear()
        {
            lock (renderableList)
            {
                renderableList.Clear();
                hashset.Clear();
            }
        }

        /// <summary>
        /// A snapshot copy that callers can enumerate without holding the lock.
        /// </summary>
        public T[] ToArray()
        {
            lock (renderableList)
            {
                return renderableList.ToArray();
            }
        }
        #endregion

        #region IRenderable Members

        /// <summary>
        /// A hidden group returns an empty list. Children are copied first so their hit tests run
        /// unlocked. Nested hit-test groups add their own results, with their own visibility
        /// applied, instead of being tested with Contains.
        /// </summary>
        public List<IRenderable> HitTest(int x, int y)
        {
            List<IRenderable> resultObjects = new List<IRenderable>();
            if (IsVisible)
            {
                T[] renderables = null;
                lock (renderableList)
                {
                    renderables = renderableList.ToArray();
                }
                foreach (T ren in renderables)
                {
                    if (ren is IHitTestGroup)
                    {
                        IHitTestGroup hitTestGroup = (IHitTestGroup)ren;
                        resultObjects.AddRange(hitTestGroup.HitTest(x, y));
                    }
                    else if (ren.Contains(x, y))
                    {
                        resultObjects.Add((IRenderable)ren);
                    }
                }
            }

            return resultObjects;
        }

        /// <summary>
        /// Sorting and drawing both run under the lock, so an Add or Clear from the updater's timer
        /// thread waits until the frame finishes. The nested lock in SortForRender is re-entered on
        /// the same thread.
        /// </summary>
        public void Render(System.Drawing.Graphics g)
        {
            if (IsVisible)
            {
                lock (renderableList)
                {
                    SortForRender();
                    foreach (T ren in renderableList)
                    {
                        ren.Render(g);
                    }
                }
            }
        }

        /// <summary>
        /// With no RenderSorter the list keeps insertion order; List.Sort is unstable, so items
        /// that compare equal may swap between frames.
        /// </summary>
        private void SortForRender()
        {
            IComparer<T> sorter = RenderSorter;
            if(sorter != null)
            {
                lock (renderableList)
                {
                    renderableList.Sort(RenderSorter);
                }
            }
        }

        public IComparer<T> RenderSorter { get; set; }

        public GMapControl Map
        {
            get;
            private set;
        }

        public int ZOrder
        {
            get;
            set;
        }

        /// <summary>
        /// Unions the children's bounds: the first child's bounds are taken as they are, and later
        /// empty ones are skipped. Children (0,0,10,10) and (20,5,4,4) give (0,0,24,10). A hidden
        /// or empty group gives Rectangle.Empty.
        /// </summary>
        public System.Drawing.Rectangle InvadateBounds
        {
            get
            {
                Rectangle? rect = null;
                lock (renderableList)
                {
                    if (IsVisible)
                    {
                        foreach (T ren in renderableList)
                        {
                            IRenderable r = (IRenderable)ren;

                            if (rect == null)
                            {
                                rect = r.InvadateBounds;
                            }
                            else
                            {
                                Rectangle rect2 = r.InvadateBounds;
                                if (!rect2.IsEmpty)
                                {
                                    rect = Rectangle.Union(rect.Value, rect2);
                                }
                            }
                        }
                    }
                }

                if (rect.HasValue)
                {
                    return rect.Value;
                }
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Disposes every child while leaving them in the list.
        /// </summary>
        public void Dispose()
        {
            lock (renderableList)
            {
                foreach (T ren in renderableList)
                {
                    IRenderable r = (IRenderable)ren;
                    r.Dispose();
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Linear undo/redo history: currentState indexes the current state, and -1 means the history
    /// is empty.
    /// </summary>
    public class EditManager<T>
    {
        private List<T> stateBuffer;
        private int currentState = 0;

        public EditManager()
        {
            this.stateBuffer = new List<T>();
            this.currentState = -1;
        }

        /// <summary>
        /// Drops every state after the current one before appending. With [A,B,C] and the current
        /// index 1, RemoveRange(2,1) discards C and the buffer becomes [A,B,D] with index 2. On an
        /// empty buffer the call is RemoveRange(0,0).
        /// </summary>
        public void AddState(T state)
        {
            if (currentState != stateBuffer.Count)
            {
                stateBuffer.RemoveRange(currentState + 1, stateBuffer.Count - currentState - 1);
            }
            currentState++;
            stateBuffer.Add(state);
        }

        public void Clear()
        {
            stateBuffer.Clear();
            currentState = -1;
        }

        /// <summary>
        /// Moves forward one state; past the end it restores the last index and throws
        /// ArgumentException.
        /// </summary>
        public T Redo()
        {

            currentState++;
            if (currentState >= stateBuffer.Count)
            {
                currentState = stateBuffer.Count - 1;
                throw new System.ArgumentException("No state left to Redo to");
            }
            T state = stateBuffer[currentState];
            return state;

        }

        public bool CanRedo()
        {
            return currentState + 1 < stateBuffer.Count;
        }

        /// <summary>
        /// Index 0 cannot be undone, because Undo returns the state before the current one.
        /// </summary>
        public bool CanUndo()
        {
            return stateBuffer.Count > 0 && currentState > 0;
        }

        /// <summary>
        /// Throws when the history is empty or at its first state. Otherwise it steps back and
        /// returns the previous state: [A,B,C] at index 2 returns B and leaves the index at 1.
        /// </summary>
        public T Undo()
        {
            if (stateBuffer.Count == 0)
            {
                throw new System.ArgumentException("No state left to Redo to.");
            }

            if (currentState == 0)
            {
                throw new System.ArgumentException("No state left to Redo to.");
            }

            currentState--;
            if (currentState < 0)
            {
                currentState = stateBuffer.Count;
                return default(T);
            }
            T state = stateBuffer[currentState];
            return state;
        }
    }



    /// <summary>
    /// Tracks selected users position and calls reverse geocoding for the address.
    /// </summary>
    public class ReverseGeocodeSelectedUser
    {
        private readonly SelvoRix.DispatchController dispatchController;
        private readonly SubscriberGPSStatusManager statusManager;

        private readonly AsyncGeocoder asyncGeocoder;
        /// <summary>
        /// Subscribes to the status manager and the controller's selection event; Dispose must be
        /// called to detach, or the controller's event keeps this instance reachable.
        /// </summary>
        public ReverseGeocodeSelectedUser(SelvoRix.DispatchController controller, IReverseGeocoder geocoder, SubscriberGPSStatusManager statusManager)
        {
            if (controller == null)
                throw new ArgumentNullException("Controller cannot be null");
            if (statusManager == null)
                throw new ArgumentNullException("GPS Status manager cannot be null");
            if (geocoder == null)
                throw new ArgumentNullException("geocoder cannot be null");

            this.dispatchController = controller;
            this.statusManager = statusManager;

            
            this.asyncGeocoder = new AsyncGeocoder(statusManager);

            statusManager.OnStatusChanged += new GPSHandler.Action<SubscriberGPSStatusEventArgs>(statusManager_OnStatusChanged);
            controller.OnSelectedUserChanged += new OnSelectedUserChangedDel(controller_OnSelectedUserChanged);
        }

        /// <summary>
        /// Requests a lookup only when the status manager holds a status for the user; the user is
        /// passed as user data so the callback can recover whom the address belongs to.
        /// </summary>
        private void AsyncReverseGeocodePosition(TurboVUi.User user)
        {
            SubscriberGPSStatusEventArgs info = statusManager.GetStatus(user);
            if (info != null)
            {

                asyncGeocoder.ReverseGeocodeRequest(OnResolvedAddress, user, user);
            }
            
        }

        /// <summary>
        /// Raised on the geocoder's thread with the user and the address found for it.
        /// </summary>
        public event Action<TurboVUi.User, Address> AddressResolved;

        /// <summary>
        /// Casts the user data back to the user that AsyncReverseGeocodePosition supplied.
        /// </summary>
        private void OnResolvedAddress(Address address, object userData)
        {
            AddressResolved?.Invoke((TurboVUi.User)userData, address);
        }

        /// <summary>
        /// Status updates for users other than the selected one are ignored; the selected user is
        /// geocoded again on each update.
        /// </summary>
        void statusManager_OnStatusChanged(SubscriberGPSStatusEventArgs statusUpdate)
        {
            TurboVUi.User user = statusUpdate.User;
            bool isSelectedUser = user.Equals(dispatchController.SelectedUser);

            SubscriberGPSStatusEventArgs info = statusManager.GetStatus(user);

            if (isSelectedUser)
            {
                AsyncReverseGeocodePosition(user);
            }

        }

        /// <summary>
        /// A newly selected user is geocoded at once, without waiting for the next status update.
        /// </summary>
        void controller_OnSelectedUserChanged(TurboVUi.User user, SharedClientProperties assignedChannel)
        {
            AsyncReverseGeocodePosition(user);
        }

        /// <summary>
        /// New delegate instances detach the handlers, because delegate equality compares the
        /// target and the method.
        /// </summary>
        public void Dispose()
        {
            dispatchController.OnSelectedUserChanged -= new OnSelectedUserChangedDel(controller_OnSelectedUserChanged);
            statusManager.OnStatusChanged -= new GPSHandler.Action<SubscriberGPSStatusEventArgs>(statusManager_OnStatusChanged);
        }
    }
}
