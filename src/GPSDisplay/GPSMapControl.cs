using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DispatchCore.UserManager;
using FileLogLib;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GPSDisplay.MapGUI;
using GPSHandler;
using Selravel.GUI;
using MultiLanguageSupportLib;
using Shared;
using TurboVUi;
using SelvoRix;
using PointLatLng = GMap.NET.PointLatLng;
using MapType = SelvoRix.MapType;

namespace GPSDisplay
{
    /// <summary>
    /// Besides UserControl's own dispose pattern, the class declares a public parameterless Dispose
    /// that detaches from the dispatch and GPS controllers before calling the base, and a finaliser
    /// that calls that method.
    /// </summary>
    public class GPSMapControl : UserControl, IDisposable
    {
        /// <summary>
        /// Raised by the clear-all menu command once for the whole batch rather than once per
        /// marker, and only after the user confirms the prompt.
        /// </summary>
        public event AllPlacemarkerCleared OnAllPlacemarkerCleared;
        /// <summary>
        /// Raised from CreatePlacemarkerUI, so it fires for markers loaded from the controller, for
        /// controller add events and for the temporary preview built by the Add Place Marker
        /// command.
        /// </summary>
        public event PlacemarkerAdded OnPlacemarkerAdded;
        /// <summary>
        /// Raised by RemoveDynamicPlacemarkerGUI with the data stored on the removed marker, and
        /// only when a matching marker was found.
        /// </summary>
        public event PlacemarkerRemoved OnPlacemarkerRemoved;
        /// <summary>
        /// Fired only after the user confirms QuickReportsTimeDialog with OK; carries the report
        /// kind and the hours entered in that dialog.
        /// </summary>
        public event Action<QuickReport, int> OnQuickReportRequested;

        /// <summary>
        /// Fallback view that GoToPreset(ViewItem) jumps to when it is given null.
        /// </summary>
        private readonly GPSViewPreset DefaultPresetOfUS = new GPSViewPreset("US", 38.8568201347436, -97.646484375, 4);

        /// <summary>
        /// Layer groups, each built on the map in the constructor and then added as a child of
        /// renderables, so they are painted and hit-tested through the root group.
        /// </summary>
        private readonly RenderableGroup<IRenderable> imageOverlayGroup;
        private readonly RenderableGroup<IRenderable> geofenceGroup;
        private readonly RenderableGroup<IRenderable> placeMarkers;
        /// <summary>
        /// Root group: every layer is added to it, and painting, HitTest and RenderableSorter all
        /// go through this one group.
        /// </summary>
        private readonly RenderableGroup<IRenderable> renderables;
        /// <summary>
        /// Holds one route renderable per GPS user, added by CreateGUIForUser and removed by
        /// RemoveGUIForUser.
        /// </summary>
        private readonly RenderableGroup<IRenderable> routes;
        /// <summary>
        /// Holds one PathMarkers group per GPS user, so removing a user's entry here drops all of
        /// that user's history markers in one step.
        /// </summary>
        private readonly RenderableGroup<RenderableGroup<HistoryEventMarker>> routeHistoryMarkers;
        /// <summary>
        /// Holds one UserMarker per GPS user; HitTestUsers picks these out of the root group's hit
        /// list.
        /// </summary>
        private readonly RenderableGroup<IRenderable> users;
        /// <summary>
        /// Filled by ParcelAndAddressUpdater; SetDrawColors hands every item in this group the same
        /// pen, and gives every item in AddressesGroup a shared brush in the same way.
        /// </summary>
        private readonly RenderableGroup<IRenderable> ParcelsGroup;
        private readonly RenderableGroup<IRenderable> AddressesGroup;

        /// <summary>
        /// One GUI record per GPSUser. Every read and write takes a lock on the dictionary itself,
        /// because event handlers on other threads and the paint path both reach it.
        /// </summary>
        private readonly Dictionary<GPSUser, GPSUserGUIData> gpsUserMap;
        /// <summary>
        /// Remembered at construction so ShouldCacheTiles can put the tile cache back after it has
        /// been set to null.
        /// </summary>
        private readonly PureImageCache originalPrimaryCache;

        /// <summary>
        /// Holds the blink animations started for emergencies and timed blinks; disposed in
        /// Dispose.
        /// </summary>
        private UserAnimationGroup animationGroup;


        /// <summary>
        /// Menu items kept as fields because DoRightClick clears the popup on every right click and
        /// re-adds these same instances; itmQuickReports also has its text and Enabled state
        /// rewritten each time.
        /// </summary>
        private ToolStripMenuItem itmClearAllImageOverlay;
        private ToolStripMenuItem itmAddImageOverlay;
        private ToolStripMenuItem itmQuickReports;
        /// <summary>
        /// Set by DoRightClick before the popup opens, and read later by the Add Place Marker and
        /// Find Nearest handlers.
        /// </summary>
        private PointLatLng rightClickPosition;

        /// <summary>
        /// Created lazily by ShowAddressLookupForm and recreated once the previous instance has
        /// been closed or disposed.
        /// </summary>
        private AddressLookupForm addressLookupForm = null;
        /// <summary>
        /// A single marker instance reused for every address lookup; it is added to and removed
        /// from placeMarkers as the form's location changes.
        /// </summary>
        private AddressLookupMarker addressLookupMarker = null;
        /// <summary>
        /// Backing field for Follow; while true, ACTION_ADD route updates for the selected user
        /// recentre the map on the visible subscribers.
        /// </summary>
        private bool followUser;
        /// <summary>
        /// True between a left press and the release; SetDrawColors then draws parcels and
        /// addresses at alpha 50 instead of 255.
        /// </summary>
        private bool isMouseDown = false;
        private bool shouldCacheTiles = true;
        /// <summary>
        /// Replaced by the DispatchController setter; UpdateMarkerVisibility, FindNearestUsers and
        /// CenterVisibleSubscribers all decide what to show through it.
        /// </summary>
        private SubscriberGPSVisibilityManager visibilityManager;
        private ParcelAndAddressUpdater parcelAndAddressUpdater;
        private MapType mapType;
        private IDispatchControl control;
        /// <summary>
        /// Backing fields for HoveredUser and SelectedUser; the setters compare against these to
        /// decide what to unhover or unselect.
        /// </summary>
        private User hoveredUser;
        private User selectedUser;

        /// <summary>
        /// Designer container owning the tooltip, popup and timer; disposed in Dispose(bool).
        /// </summary>
        private IContainer components = null;
        private GMapControl map;
        private ToolTip tooltip;
        private ContextMenuStrip rightclickPopup;
        private GPSSubscriberStatusCtrl gpsSubscriberStatus;
        /// <summary>
        /// Runs every 1000 ms from the moment InitializeComponent enables it, refreshing the status
        /// toolbar so the Last Updated age keeps counting.
        /// </summary>
        private System.Windows.Forms.Timer statusToolbarTimer;

        /// <summary>
        /// Construction order matters. The designer controls must exist before anything touches
        /// map, renderables must exist before RenderableSorter is set, and the controller is
        /// assigned before the layer groups are added to the root.
        /// </summary>
        public GPSMapControl()
        {
            ShowLastUpdated = true;
            // Creates map, tooltip, popup, status control and timer; every later line that touches
            // map relies on this having run first.
            InitializeComponent();
            ShowPlacemarkerRightClickOptions = false;
            // Root group created first, because the RenderableSorter setter and every
            // AddRenderable call write into it.
            renderables = new RenderableGroup<IRenderable>(map);
            gpsUserMap = new Dictionary<GPSUser, GPSUserGUIData>();
            animationGroup = new UserAnimationGroup();
            ParcelsGroup = new RenderableGroup<IRenderable>(map, -1);
            AddressesGroup = new RenderableGroup<IRenderable>(map, -1);
            geofenceGroup = new RenderableGroup<IRenderable>(map, 0);
            imageOverlayGroup = new RenderableGroup<IRenderable>(map, 1);
            routes = new RenderableGroup<IRenderable>(map, 2);
            routeHistoryMarkers = new RenderableGroup<RenderableGroup<HistoryEventMarker>>(map, 3);
            placeMarkers = new RenderableGroup<IRenderable>(map, 4);
            users = new RenderableGroup<IRenderable>(map, 5);

            // Stored on renderables itself, so this must follow the root group's creation.
            RenderableSorter = new DefaultRenderableSorter();

            // Goes through the DispatchController setter, which hooks events, clears and re-adds
            // the layers, builds the visibility manager and creates user markers.
            // parcelAndAddressUpdater is still null at this point, so the setter's updater steps
            // are skipped.
            DispatchController = new NullDispatchControl();

            // Built once and reused; DoRightClick re-adds these instances to the popup each time
            // it opens.
            itmClearAllImageOverlay = new ToolStripMenuItem(TranslationTable.Translate("Clear Place Markers"));
            itmAddImageOverlay = new ToolStripMenuItem(TranslationTable.Translate("Add Place Marker"));
            itmQuickReports = new ToolStripMenuItem(TranslationTable.Translate("Quick Reports"));

            // Both report items open QuickReportsTimeDialog and end in OnQuickReportRequested with
            // their own QuickReport value.
            ToolStripMenuItem itmPositionReport = new ToolStripMenuItem(TranslationTable.Translate("Position Report"));
            itmPositionReport.Click += itmPositionReport_Click;

            ToolStripMenuItem itmStoppedReport = new ToolStripMenuItem(TranslationTable.Translate("Stopped Report"));
            itmStoppedReport.Click += itmStoppedReport_Click;

            itmQuickReports.DropDownItems.Add(itmPositionReport);
            itmQuickReports.DropDownItems.Add(itmStoppedReport);

            itmAddImageOverlay.Click += itmAddImageOverlay_Click;
            itmClearAllImageOverlay.Click += itmClearAllImageOverlay_Click;
            // Read after InitializeComponent so the map's default cache is captured before
            // ShouldCacheTiles can replace it.
            originalPrimaryCache = map.Manager.PrimaryCache;
            // Goes through the Follow setter, which also centres the map on the visible
            // subscribers.
            Follow = false;
            // Wraps the designer tooltip; map_MouseMove sets hover text through it.
            tooltipRenderer = new ToolTipRenderer(tooltip);
            GPSHistoryEventMarker = CommonImages.GetImage(CommonImageEnum.Icon);
            // Replaces the designer values of 2 for both MinZoom and MaxZoom, so the zoom range
            // becomes 1 to 20 before Zoom is set to 4.
            map.MapProvider = GoogleMapProvider.Instance;
            map.MinZoom = 1;
            map.MaxZoom = 20;
            map.Zoom = 4;
            // Constants.CENTER_OF_USA is read with X as latitude and Y as longitude.
            map.Position = new PointLatLng(Constants.CENTER_OF_USA.X, Constants.CENTER_OF_USA.Y);
            map.DragButton = MouseButtons.Left;
            ShowCenter = false;
            map.HoldInvalidation = false;

            // Paint renders the layers over the tiles; the mouse handlers feed hover, selection,
            // drag colouring and the right-click menu.
            map.Paint += map_Paint;

            map.MouseDown += map_MouseDown;
            map.MouseMove += map_MouseMove;
            map.MouseLeave += map_MouseLeave;
            map.MouseUp += map_MouseUp;

            geofenceGroup.Name = "Geofence";
            imageOverlayGroup.Name = "Image Overlays";
            // placeMarkers and users each get their own sorter, separate from the root group's.
            placeMarkers.RenderSorter = new DefaultRenderableSorter();
            placeMarkers.Name = "DynamicImageOverlays";
            routes.Name = "GPSMapRoutes";
            routeHistoryMarkers.Name = "GPSMapMarkers";
            users.RenderSorter = new DefaultRenderableSorter();
            users.Name = "GPSMapUsers";
            // Adds the layer groups as children of the root group so painting and hit testing
            // reach them.
            AddRenderable(routes);
            AddRenderable(routeHistoryMarkers);
            AddRenderable(users);
            AddRenderable(placeMarkers);
            AddRenderable(imageOverlayGroup);
            AddRenderable(geofenceGroup);

            AddRenderable(ParcelsGroup);
            AddRenderable(AddressesGroup);

            // Copy and Street View act on the selected user's most recent point;
            // UpdateStatusToolbar enables them only when such a point exists.
            gpsSubscriberStatus.CopyButton.Click += CopyButton_Click;

            gpsSubscriberStatus.StreetViewButton.Click += StreetViewButton_Click;

            ImageWrapper image = new ImageWrapper(CommonImages.GetMapBubble(MapBubble.None));

            // The one reusable marker for address lookups; it only appears once
            // addressLookupForm_OnAddressLocationChange adds it to placeMarkers.
            addressLookupMarker = new AddressLookupMarker(Map);

            // Fills the toolbar text once so it is not blank before the first timer tick.
            UpdateStatusToolbar();

            // The updater fills the parcel and address layers itself; the control only repaints
            // when it reports new data.
            parcelAndAddressUpdater = new ParcelAndAddressUpdater(map, ParcelsGroup, AddressesGroup);
            parcelAndAddressUpdater.OnDataUpdated += ParcelAndAddressUpdater_OnDataUpdated;
        }

        /// <summary>
        /// Raised on the updater's timer thread; the map is repainted on the UI thread.
        /// </summary>
        private void ParcelAndAddressUpdater_OnDataUpdated()
        {
            // BeginInvoke queues the repaint and returns at once, so the updater thread never
            // waits on the UI.
            UIHandler.Instance.BeginInvoke(new MethodInvoker(() => map.Invalidate()));
        }

        /// <summary>
        /// A finaliser must not let an exception escape, so any failure during teardown is
        /// swallowed here.
        /// </summary>
        ~GPSMapControl()
        {
            try
            {
                Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Suppresses finalisation first, then detaches from the GPS controller, empties the user
        /// map and removes the dispatch handlers before disposing animations. base.Dispose() ends
        /// in Dispose(bool), which releases the designer components.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);

            // The setter refuses null, so after construction this check only matters if the
            // control is disposed mid-construction.
            if (DispatchController != null)
            {
                UnhookGPSController(DispatchController.GPSController);
            }

            lock (gpsUserMap)
            {
                gpsUserMap.Clear();
            }

            if (DispatchController != null)
            {
                DispatchController.OnSelectedUserChanged -= control_OnSelectedUserChanged;
                DispatchController.DispatchSubscriberList.OnStatusChange -= DispatchSubscriberList_OnStatusChange;
            }

            // Stops blink animations so they no longer drive the markers of a disposed control.
            animationGroup.Dispose();

            base.Dispose();
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void FireQuickReportRequest(QuickReport report, int hours)
        {
            if (OnQuickReportRequested != null) OnQuickReportRequested(report, hours);
        }

        /// <summary>
        /// Modal and owned by this control; the request is raised only on OK, and the using block
        /// disposes the dialog either way.
        /// </summary>
        private void ShowQuickReportDialog(string titleText, QuickReport type)
        {
            using (QuickReportsTimeDialog dialog = new QuickReportsTimeDialog())
            {
                dialog.Text = titleText;
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    int hours = dialog.HoursHistoryToExamine;
                    FireQuickReportRequest(type, hours);
                }
            }
        }

        private void itmStoppedReport_Click(object sender, EventArgs e)
        {
            ShowQuickReportDialog(TranslationTable.Translate("Stop Quick Report"), QuickReport.Stop);
        }

        private void itmPositionReport_Click(object sender, EventArgs e)
        {
            ShowQuickReportDialog(TranslationTable.Translate("Location Quick Report"), QuickReport.Location);
        }

        /// <summary>
        /// Null until DispatchController is first set; each assignment replaces it with a fresh
        /// manager.
        /// </summary>
        public SubscriberGPSVisibilityManager SubscriberGPSVisibilityManager
        {
            get { return visibilityManager; }
        }

        private void TrackInvalid(string from)
        {
            TrackInvalid(from, Rectangle.Empty);
        }

        /// <summary>
        /// A non-empty rectangle repaints just that pixel area; Rectangle.Empty, which the
        /// one-argument overload passes, repaints the whole map. The from label does not change
        /// what is repainted.
        /// </summary>
        private void TrackInvalid(string from, Rectangle bounds)
        {
            if (!bounds.IsEmpty)
            {
                map.Invalidate(bounds);
            }
            else
            {
                map.Invalidate();
            }
        }

        /// <summary>
        /// Turning the cross off also switches to a transparent pen, so nothing is drawn even if
        /// the map still draws its centre.
        /// </summary>
        public bool ShowCenter
        {
            get { return map.ShowCenter; }
            set
            {
                if (value)
                {
                    map.CenterPen = new Pen(Color.Red, 2);
                    map.ShowCenter = true;
                }
                else
                {
                    map.CenterPen = new Pen(Color.Transparent, 2);
                    map.ShowCenter = false;
                }
            }
        }

        /// <summary>
        /// Inverse of GMap's DisableFocusOnMouseEnter: true lets the map take focus when the mouse
        /// enters it.
        /// </summary>
        public bool FocusOnHover
        {
            get { return !map.DisableFocusOnMouseEnter; }
            set { map.DisableFocusOnMouseEnter = !value; }
        }
	
        /// <summary>
        /// Zoom goes through the clamping Zoom property and is applied only when the preset asks
        /// for it; the position is always set.
        /// </summary>
        public void GoToPreset(GPSViewPreset preset)
        {
            if (preset.UseZoom) Zoom = preset.Zoom;
            map.Position = new PointLatLng(preset.Lat, preset.Lng);
        }

        private void itmClearAllImageOverlay_Click(object sender, EventArgs e)
        {
            // Nothing is removed unless the user answers Yes.
            if (DialogResult.Yes ==
                KryptonMessageBox.Show(this, TranslationTable.Translate("Are you sure you want to clear all placemarkers?"),
                    TranslationTable.Translate("Clear All Placemarkers"), MessageBoxButtons.YesNo))
            {
                // The group is copied under its lock and walked unlocked, so the controller calls
                // below run without holding the lock.
                List<IRenderable> markerCpy = null;
                lock (placeMarkers)
                {
                    markerCpy = new List<IRenderable>(placeMarkers.ToArray());
                }
                // For each marker that carries placemarker data, both the stored placemarker and
                // its geofence are removed from the controller.
                foreach (IRenderable renderable in markerCpy)
                {
                    if (renderable is LabeledMarkerGUI)
                    {
                        LabeledMarkerGUI gui = (LabeledMarkerGUI) renderable;
                        PlacemarkerDataWrapper placemarkerDataWrapper = (PlacemarkerDataWrapper)gui.Tag;
                        if (placemarkerDataWrapper != null)
                        {
                            DispatchController.GPSController.RemovePlacemarker(placemarkerDataWrapper.placemarkerData);
                            DispatchController.GPSController.GeoFenceConditionManager.Remove(
                                placemarkerDataWrapper.fenceLogic);
                        }
                    }
                }

                // Clearing empties the whole group, including any renderable the loop skipped,
                // such as the address lookup marker.
                lock (placeMarkers)
                {
                    placeMarkers.Clear();
                }
                if (OnAllPlacemarkerCleared != null) OnAllPlacemarkerCleared();
                TrackInvalid("Clear_Markers");
            }
        }

        /// <summary>
        /// A null sequence is ignored, but a null entry throws before anything moves. Users without
        /// a position are dropped when the rectangle is built; if none has one, the rectangle is
        /// empty and the view stays as it is. One located user still gives a small non-empty box,
        /// because CreateRectFromPoints adds a margin.
        /// </summary>
        public void CenterUsers(IEnumerable<User> users)
        {
            if (users == null) return;

            foreach (User user in users)
            {
                if (user == null) throw new ArgumentNullException("cannot center on null user.");
            }
            RectLatLng rect = GetRectFromUsers(users);
            if (!rect.IsEmpty)
            {
                map.SetZoomToFitRect(rect);
            }
        }

        public void FindNearestUsers(PointLatLng point, int numToFind)
        {
            FindNearestUsers(point.Lat, point.Lng, numToFind);
        }

        /// <summary>
        /// Picks up to numUsersToFind of the users that have GUI data, centres on them, shows them
        /// and hides every other known user, and selects the winner when exactly one is found.
        /// Asking for as many users as exist, or more, takes them all without measuring. Asking for
        /// 0 leaves the list empty, which centres on nothing and hides everyone.
        /// </summary>
        public void FindNearestUsers(double lat, double lng, int numUsersToFind)
        {
            // Lazy brute force algorithm O(n^2) Could be turned into O(n) but the N is so small it doesnt matter that much
            List<UserDistance> nearestUsers = new List<UserDistance>();
            IDistanceMeasure measure = GMapsDistanceMeasurer.Instance;
            List<GPSUser> userCpy = GetAllKnownUIUsers().ToList();
            // Only this branch measures distances; users with no MostRecentPoint are skipped here
            // but are included by the take-all branch below.
            if (numUsersToFind < userCpy.Count)
            {
                foreach (GPSUser user in userCpy)
                {
                    TimestampGPSPoint timestampPoint = user.MostRecentPoint;
                    if (timestampPoint != null)
                    {
                        PointLatLng pt = timestampPoint.Point;
                        double distance = measure.DistanceInKm(lat, lng, pt.Lat, pt.Lng);

                        // The first users with a position fill the list regardless of distance.
                        // For example, with numUsersToFind 2, the first two located users go
                        // straight in, and each later user replaces an entry only when some entry
                        // is farther away than it is.
                        if (nearestUsers.Count < numUsersToFind)
                        {
                            nearestUsers.Add(new UserDistance(user.User, distance));
                        }
                        else
                        {
                            // remove any user farther away than current one.
                            List<UserDistance> farAwayList = nearestUsers.Where(s => s.Distance > distance).ToList();

                            if (farAwayList.Count > 0)
                            {
                                // Ordering comes from UserDistance's own comparison; the entry
                                // last in that order is the one replaced.
                                farAwayList.Sort();

                                nearestUsers.Remove(farAwayList[farAwayList.Count - 1]);
                                nearestUsers.Add(new UserDistance(user.User, distance));
                                // removed farthest one, so add current one.
                            }
                        }
                    }
                }
            }
            else
            {
                // just take them all! We need more than we have.
                nearestUsers.AddRange(userCpy.Select(s => new UserDistance(s.User, 0.0)));
            }

            List<User> nearUsers = nearestUsers.Select(s => s.User).ToList();
            // Centring uses each user's position from the controller, not the distance computed
            // above.
            CenterUsers(nearUsers);

            IEnumerable<User> farAwayUsers = userCpy.Where(s => !nearUsers.Contains(s.User)).Select(s => s.User);
            // Hides the rest before showing the winners; both calls go through the visibility
            // manager, whose events update the markers.
            visibilityManager.SetVisibilityForRange(farAwayUsers, false);
            visibilityManager.SetVisibilityForRange(nearUsers, true);
            // A single result is selected both locally and in the dispatch controller.
            if (nearUsers.Count == 1)
            {
                SelectedUser = nearUsers[0];
                if (DispatchController != null)
                {
                    DispatchController.SelectedUser = SelectedUser;
                }
            }
        }

        /// <summary>
        /// Adds a placemarker at the last right-click point. The point snaps to a subscriber under
        /// the cursor when there is one: the selected user first, then the topmost marker. A
        /// preview marker is shown while the dialog is open and removed afterwards, whatever the
        /// result; only OK sends a new placemarker to the controller.
        /// </summary>
        private void itmAddImageOverlay_Click(object sender, EventArgs e)
        {
            PlacemarkerData placemarkerData = new PlacemarkerData();
            // Converts the stored lat/lng back to pixels so the same hit test used for subscribers
            // can run at that spot.
            GPoint localPt = map.FromLatLngToLocal(rightClickPosition);
            PointLatLng tempPoint = PointToLatLngUserPositions((int) localPt.X, (int) localPt.Y);
            placemarkerData.lat = tempPoint.Lat;
            placemarkerData.lng = tempPoint.Lng;
            // The preview uses a fence built from the fresh PlacemarkerData, so it has that
            // object's default radius and name.
            AbstractFenceConditionLogic tempGeofenceLogic = createFenceFor(placemarkerData);
            LabeledMarkerGUI tempMarker = CreatePlacemarkerUI(new PlacemarkerFence(placemarkerData, tempGeofenceLogic));

            using (AddPlacemarkerDialog dialog = new AddPlacemarkerDialog(this, tempMarker))
            {
                DialogResult result = dialog.ShowDialog(this);
                // The preview is removed before the result is checked, so Cancel leaves no marker
                // behind.
                lock (placeMarkers)
                {
                    placeMarkers.Remove(tempMarker);
                }

                if (result == DialogResult.OK)
                {
                    float opacity = (float) dialog.Opacity;
                    double radiusKm = dialog.Radius;
                    // The dialog's radius is passed through the kilometre converter together with
                    // the controller's output unit before it is stored as radiusKm.
                    IDistanceConvert measurer = DistanceConvertUtil.GetConvertFor(DistanceUnit.Kilometer);
                    double normalizedKm = measurer.Convert(radiusKm, DispatchController.GPSController.DistanceConversion.OutputUnits);

                    MapBubble imageEnum = dialog.SelectedMapBubble;
                    placemarkerData.imageEnum = imageEnum;
                    placemarkerData.name = dialog.DisplayName;
                    placemarkerData.opacity = opacity;
                    placemarkerData.radiusKm = normalizedKm;

                    // Only an IOException is caught; its message names the all-users app-data
                    // directory. Any other exception from AddPlacemarker propagates out of the
                    // click handler.
                    try
                    {
                        DispatchController.GPSController.AddPlacemarker(placemarkerData);
                    }
                    catch (System.IO.IOException)
                    {
                        KryptonMessageBox.Show
                        (
                            this,
                            "Run application in admin mode to add placemarkers, or give this user account write priveleges to " +
                            SelvoRix.DispatchController.GetAllUsersAppDataDir(),
                            "Failed to Add Placemarker",
                            MessageBoxButtons.OK
                        );
                    }
                }

                TrackInvalid("AddPlacemarker_click");
            }
        }

        /// <summary>
        /// Builds a circular inside hit-test fence around the placemarker and wraps its single
        /// FenceHitCheck in a CompositeFenceCheck, which is what gets returned. The fence is named
        /// after ViewName, or after the image enum's string form when ViewName is null or empty.
        /// </summary>
        private AbstractFenceConditionLogic createFenceFor(PlacemarkerData data)
        {
            FenceConditionFileSettings settings = new FenceConditionFileSettings
            (
                0,
                new User[0],
                "",
                FenceType.HIT_TEST,
                HitTestType.INSIDE
            );

            string geofenceName = "";
            if (string.IsNullOrEmpty(data.ViewName))
            {
                geofenceName = (data.imageEnum + "");
            }
            else geofenceName = data.ViewName;

            settings.SetName(geofenceName);
            CircleGeoFence geofence = new CircleGeoFence("Marker", data.Lat, data.Lng, data.RadiusKm, new GMapsDistanceMeasurer());
            FenceHitCheck objectCheck = new FenceHitCheck(geofence, settings);
            CompositeFenceCheck compositeCheck = new CompositeFenceCheck
            (
                geofence,
                settings,
                new AbstractFenceConditionLogic[]
                {
                    objectCheck
                }
            );
            return compositeCheck;
        }

        /// <summary>
        /// Walks a snapshot taken under the lock and returns the first LabeledMarkerGUI whose
        /// tagged data Equals the argument; it returns null when none matches. Tags that are not
        /// PlacemarkerDataWrapper are skipped by the as cast.
        /// </summary>
        private LabeledMarkerGUI GetPlacemarkerFor(PlacemarkerData data)
        {
            IRenderable[] markers = null;
            lock (placeMarkers)
            {
                markers = placeMarkers.ToArray();
            }
            foreach (IRenderable renderable in markers)
            {
                if (renderable is LabeledMarkerGUI)
                {
                    LabeledMarkerGUI label = (LabeledMarkerGUI) renderable;
                    PlacemarkerDataWrapper dataWrapper = label.Tag as PlacemarkerDataWrapper;
                    if (dataWrapper != null)
                    {
                        PlacemarkerData placemarkerData = dataWrapper.placemarkerData;

                        if (placemarkerData != null && placemarkerData.Equals(data))
                        {
                            return label;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the GUI marker; the controller and the geofence manager are not called
        /// here. The loop stops at the first match, so an equal second marker would stay, and the
        /// map is repainted even when nothing matched.
        /// </summary>
        public void RemoveDynamicPlacemarkerGUI(PlacemarkerData markerData)
        {
            // HACK O(n) brute force
            LabeledMarkerGUI tempMarker = GetPlacemarkerFor(markerData);

            IRenderable[] markers = null;
            lock (placeMarkers)
            {
                markers = placeMarkers.ToArray();
            }
            foreach (IRenderable renderable in markers)
            {
                if (renderable is LabeledMarkerGUI)
                {
                    LabeledMarkerGUI markerGUI = (LabeledMarkerGUI) renderable;
                    PlacemarkerDataWrapper dataWrapper = markerGUI.Tag as PlacemarkerDataWrapper;
                    if (dataWrapper != null)
                    {
                        PlacemarkerData placemarkerData = dataWrapper.placemarkerData;
                        // count on the .Equals() overriden method here
                        if (placemarkerData != null && placemarkerData.Equals(markerData))
                        {
                            lock (placeMarkers)
                            {
                                placeMarkers.Remove(renderable);
                            }
                            if (OnPlacemarkerRemoved != null) OnPlacemarkerRemoved(placemarkerData);
                            break;
                        }
                    }
                }
            }
            TrackInvalid("Remove_Placemarker");
        }

        /// <summary>
        /// Builds the marker image at the data's opacity, tags the marker with its data and fence,
        /// adds it to placeMarkers, repaints and raises OnPlacemarkerAdded. The clear-all and
        /// remove handlers later read the tag to remove the fence from the controller.
        /// </summary>
        private LabeledMarkerGUI CreatePlacemarkerUI(PlacemarkerFence markerFence)
        {
            PlacemarkerData data = markerFence.PlacemarkerData;
            Image nativeImage = CommonImages.GetMapBubble(data.imageEnum);
            ImageWrapper wrapper = new ImageWrapper(nativeImage, data.opacity);

            LabeledMarkerGUI markerGUI = new LabeledMarkerGUI(map, wrapper);

            markerGUI.Position = new PointLatLng(data.Lat, data.Lng);
            markerGUI.Text = data.ViewName;
            // Anchors the bottom centre of the image on the position: a 32×48 bubble is drawn from
            // (-16, -48) relative to the point.
            markerGUI.RenderOffset = new Point(-wrapper.Width/2, -wrapper.Height);
            PlacemarkerDataWrapper dataWrapper = new PlacemarkerDataWrapper(data, markerFence.Geofence);
            markerGUI.Tag = dataWrapper;
            lock (placeMarkers)
            {
                placeMarkers.Add(markerGUI);
            }
            TrackInvalid("Create_Placemarker");
            if (OnPlacemarkerAdded != null) OnPlacemarkerAdded(data);
            return markerGUI;
        }

        /// <summary>
        /// Applies the selection directly on the calling thread, with no marshalling.
        /// </summary>
        private void DispatchController_OnSelectedUserChanged(User user, SharedClientProperties assignedChannel)
        {
            SelectedUser = user;
        }

        /// <summary>
        /// isMouseDown is cleared before SetDrawColors so parcels and addresses go back to full
        /// alpha, and the selected user's route, dimmed on press, is made opaque again.
        /// DoRightClick then acts only when the released button was the right one.
        /// </summary>
        private void map_MouseUp(object sender, MouseEventArgs e)
        {
            // dirty the route UI
            isMouseDown = false;
            SetDrawColors();
            User selectedUserCpy = SelectedUser;
            if (selectedUserCpy != null)
            {
                GPSUserGUIData data = GetGUIDataFor(selectedUserCpy);
                if (data != null)
                {
                    data.SelectedWithOpaqueRoute();
                }
            }

            DoRightClick(e);
        }

        /// <summary>
        /// Set to false in the constructor; when true, DoRightClick adds the add and clear
        /// placemarker items.
        /// </summary>
        public bool ShowPlacemarkerRightClickOptions { get; set; }

        /// <summary>
        /// Uses rightClickPosition from the click that opened the menu; the dialog is shown without
        /// an owner.
        /// </summary>
        private void findNearestItem_Click(object sender, EventArgs e)
        {
            using (FindNearestDialog dialog = new FindNearestDialog())
            {
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    int usersToFind = dialog.UsersToFind;
                    FindNearestUsers(rightClickPosition, usersToFind);
                }
            }
        }

        /// <summary>
        /// Chooses a lat/lng for a pixel. The selected user's marker under the pixel wins, then the
        /// marker with the largest ZOrder, and with no marker there the pixel itself is converted.
        /// </summary>
        private PointLatLng PointToLatLngUserPositions(int localX, int localY)
        {
            List<UserMarker> listOfusers = HitTestUsers(localX, localY);
            if (listOfusers.Count > 0)
            {
                // we found an area to zoom into
                // favor selected user first
                User selected = SelectedUser;
                if (selected != null)
                {
                    UserMarker preferredUserMarker = listOfusers.Where(s => s.GPSUser.User == selected).FirstOrDefault();
                    if (preferredUserMarker != null)
                    {
                        return preferredUserMarker.Position;
                    }
                }
                // Ties on ZOrder go to the first such marker in HitTest's order.
                long biggestZ = listOfusers.Max(s => s.ZOrder);
                UserMarker highestZorder = listOfusers.Where(s => s.ZOrder == biggestZ).First();
                if (highestZorder != null)
                {
                    return highestZorder.Position;
                }
                else
                {
                    return listOfusers[0].Position;
                }
            }
            else
                return map.FromLocalToLatLng(localX, localY);
        }

        /// <summary>
        /// A new item is created each time because DoRightClick clears the popup's items first.
        /// </summary>
        private void AddFindAddressMenuItem() 
        {
            ToolStripMenuItem findNearestMenuItem = new ToolStripMenuItem(TranslationTable.Translate("Find Address"));
            findNearestMenuItem.Click += findAddressItem_Click;

            rightclickPopup.Items.Add(findNearestMenuItem);
        }

        /// <summary>
        /// Opens or brings up the lookup form without asking for any location.
        /// </summary>
        private void findAddressItem_Click(object sender, EventArgs e)
        {
            AddressLookupForm form = ShowAddressLookupForm();
            
        }

        /// <summary>
        /// Adds a reverse-geocode item for the click point. A marker under the cursor, the selected
        /// user's first and otherwise the one with the highest ZOrder, replaces the point with that
        /// subscriber's position and labels the item with the user's name.
        /// </summary>
        private void AddReverseGeocodeMenuItem(int localX, int localY) 
        {
            PointLatLng mouseLocation = map.FromLocalToLatLng(localX, localY);

            PointLatLng clickLocation = mouseLocation;

            // We're working with mouse click possibly on a subscriber, but also might not be.
            List<UserMarker> listOfusers = HitTestUsers(localX, localY);

            UserMarker preferredUserMarker = null;

            // Popular option, check of selected user and use its position
            foreach (UserMarker tempMarker in listOfusers)
            {
                if (tempMarker.GPSUser.User == selectedUser)
                {
                    preferredUserMarker = tempMarker;
                    break;
                }
            }

            // Not a selected user
            if (preferredUserMarker == null)
            {
                // Figure out the highest z order rendering on our map
                int highestZOrder = int.MinValue;
                // Strictly greater, so the first marker among equal ZOrders is kept.
                foreach (UserMarker userMarker in listOfusers)
                {
                    if (userMarker.ZOrder > highestZOrder)
                    {
                        highestZOrder = userMarker.ZOrder;
                        preferredUserMarker = userMarker;
                    }
                }
            }

            string nearestTargetText;
            // We found a target, better suited for this address.
            if (preferredUserMarker != null)
            {
                clickLocation = preferredUserMarker.Position;
                nearestTargetText = TranslationTable.Translate("Address of") + " " + preferredUserMarker.GPSUser.User.ToString() + ":";
            }
            else
            {
                // Didn't find a target (subscriber), then just do address of mouse position.
                nearestTargetText = TranslationTable.Translate("Address of") + " (" + clickLocation.Lat.ToString("f3") + ", " + clickLocation.Lng.ToString("f3") + ")";
            }

            // The item carries the chosen lat/lng so the click handler needs no hit test of its
            // own.
            GeocodeMenuItem geocodeMenuItem = new GeocodeMenuItem(TranslationTable.Translate("What's this address? (Find nearest radio)"), nearestTargetText, clickLocation.Lat, clickLocation.Lng);
            geocodeMenuItem.Click += geocodeItem_Click;

            rightclickPopup.Items.Add(geocodeMenuItem);
        }

        private void geocodeItem_Click(object sender, EventArgs e)
        {
            // Only GeocodeMenuItem instances are wired to this handler.
            GeocodeMenuItem menuItem = sender as GeocodeMenuItem;
            PointLatLng geocodePoint = menuItem.ClickedPoint;

            AddressLookupForm form = ShowAddressLookupForm();
            form.FindAddressForLocation(geocodePoint.Lat, geocodePoint.Lng);
        }

        /// <summary>
        /// Builds a new form when there is none, when it has not been created yet, or when it has
        /// been disposed, which is the case after it is closed. Only a new instance gets the
        /// location-change handler. The form keeps the geocoder and managers it was built with
        /// until it is recreated.
        /// </summary>
        private AddressLookupForm ShowAddressLookupForm() 
        {
            if (addressLookupForm == null || !addressLookupForm.Created || addressLookupForm.IsDisposed)
            {
                IGPSControl tempGPSControl = DispatchController.GPSController;
                addressLookupForm = new AddressLookupForm(tempGPSControl.Geocoder, DispatchController.GPSController.SubscriberGPSStatusManager, tempGPSControl.DistanceConversion, visibilityManager);
                addressLookupForm.OnAddressLocationChange += addressLookupForm_OnAddressLocationChange;
            }

            if (!addressLookupForm.Visible)
            {
                // Shown owned by this control, so it stays above the map's window.
                addressLookupForm.Show(this);
            }

            return addressLookupForm;
        }

        /// <summary>
        /// A null location removes the lookup marker. A location of exactly (0, 0) is taken as no
        /// result and leaves the marker as it was. Any other location updates the text and arrow,
        /// recentres the map only if the point is off screen, and adds the marker to placeMarkers.
        /// </summary>
        private void addressLookupForm_OnAddressLocationChange()
        {
            if (addressLookupForm.AddressLocation == null) // cleared
            {
                placeMarkers.Remove(addressLookupMarker);
            }
            else 
            {
                double lat = addressLookupForm.AddressLocation.Lat;
                double lon = addressLookupForm.AddressLocation.Lon;
                if (lat != 0.0 || lon != 0.0)
                {
                    addressLookupMarker.Text = addressLookupForm.Street;
                    addressLookupMarker.Position = new PointLatLng(addressLookupForm.AddressLocation.Lat, addressLookupForm.AddressLocation.Lon);

                    // Without a selected user no arrow is drawn; otherwise the arrow points at
                    // that user's last GPS status and shows the form's distance text.
                    if (addressLookupForm.SelectedUser == null)
                    {
                        addressLookupMarker.ArrowToPosition = null;
                        addressLookupMarker.ArrowText = "";
                    }
                    else 
                    {
                        SubscriberGPSStatusEventArgs userGPS = DispatchController.GPSController.SubscriberGPSStatusManager.GetStatus(addressLookupForm.SelectedUser);
                        
                        addressLookupMarker.ArrowToPosition = userGPS;
                        addressLookupMarker.ArrowText = addressLookupForm.SelectedDistance;
                    }

                    if (!map.ViewArea.Contains(addressLookupForm.AddressLocation.Lat, addressLookupForm.AddressLocation.Lon))
                    {
                        map.Position = new PointLatLng(addressLookupForm.AddressLocation.Lat, addressLookupForm.AddressLocation.Lon);
                    }

                    placeMarkers.Add(addressLookupMarker);
                }
            }

            TrackInvalid("addressLookupForm_OnAddressLocationChange");
        }

        /// <summary>
        /// Returns a box around the selected user's last status and the address, or a zero-size box
        /// at the address when there is no user or no status. For a user at (10, 20) and an address
        /// at (12, 18), the box has left 18, top 12, right 20 and bottom 10.
        /// </summary>
        private RectLatLng GetAddressLookupFocusRect() 
        {
            // Try to include the selected user position and address of our search
            if (addressLookupForm.SelectedUser != null) 
            {
                SubscriberGPSStatusEventArgs userStatus = DispatchController.GPSController.SubscriberGPSStatusManager.GetStatus(addressLookupForm.SelectedUser);

                if (userStatus != null) 
                {                    
                    double minLat = Math.Min((double)userStatus.Lat, addressLookupForm.AddressLocation.Lat);
                    double minLon = Math.Min((double)userStatus.Lon, addressLookupForm.AddressLocation.Lon);
                    double maxLat = Math.Max((double)userStatus.Lat, addressLookupForm.AddressLocation.Lat);
                    double maxLon = Math.Max((double)userStatus.Lon, addressLookupForm.AddressLocation.Lon);
                    return RectLatLng.FromLTRB(minLon, maxLat, maxLon, minLat);
                }
            }
            return new RectLatLng(addressLookupForm.AddressLocation.Lat, addressLookupForm.AddressLocation.Lon, 0, 0);
        }

        /// <summary>
        /// Removes the marker the menu item was built for, matching by reference, then removes its
        /// fence from the geofence manager. The controller call comes after the loop and uses the
        /// data found in it.
        /// </summary>
        private void placemarkerItem_Click(object sender, EventArgs e)
        {
            PlacemarkerMenuItem menuItem = (PlacemarkerMenuItem) sender;
            PlacemarkerData removeData = null;
            IRenderable[] markers = null;
            lock (placeMarkers)
            {
                markers = placeMarkers.ToArray();
            }
            foreach (IRenderable renderable in markers)
            {
                if (renderable is LabeledMarkerGUI)
                {
                    LabeledMarkerGUI marker = (LabeledMarkerGUI) renderable;
                    if (marker == menuItem.Marker)
                    {
                        lock (placeMarkers)
                        {
                            placeMarkers.Remove(renderable);
                        }
                        PlacemarkerDataWrapper dataWrapper = (PlacemarkerDataWrapper) marker.Tag;
                        if (dataWrapper != null)
                        {
                            removeData = dataWrapper.placemarkerData;
                            DispatchController.GPSController.GeoFenceConditionManager.Remove(dataWrapper.fenceLogic);
                        }
                        break;
                    }
                }
            }
            DispatchController.GPSController.RemovePlacemarker(removeData);
            TrackInvalid("placemarkerItem_Click");
        }

        /// <summary>
        /// Selects the user from the right-click menu locally and in the dispatch controller.
        /// </summary>
        private void itm_Click(object sender, EventArgs e)
        {
            UserMenuItem item = (UserMenuItem) sender;
            SelectedUser = item.User;
            if (DispatchController != null)
            {
                DispatchController.SelectedUser = SelectedUser;
            }
        }

        /// <summary>
        /// Acts only on a change of EmergencyMode, so repeated status events do not stack infinite
        /// blink animations. Turning it off removes every blink animation for the user, including
        /// timed ones from BlinkUser.
        /// </summary>
        public void SetEmergencyFor(bool emergencyMode, User user)
        {
            GPSUserGUIData userGUIData = GetGUIDataFor(user);
            if (userGUIData != null)
            {
                if (userGUIData.UserMarker.EmergencyMode != emergencyMode)
                {
                    userGUIData.UserMarker.EmergencyMode = emergencyMode;
                    if (emergencyMode)
                    {
                        BlinkUserForever(user);
                    }
                    else
                    {
                        StopBlinkingUser(user);
                    }
                }
            }
        }

        /// <summary>
        /// Without a GPS controller, available users default to shown; ShowUnavilableUsers defaults
        /// to false and ShowSelectedUser to true.
        /// </summary>
        private bool ShowAvailableUsers
        {
            get
            {
                if (DispatchController.GPSController != null)
                {
                    return DispatchController.GPSController.DisplayAvailableUsers;
                }
                return true; // listening for add/delete events, return true by default
            }
        }

        private bool ShowUnavilableUsers
        {
            get
            {
                if (DispatchController.GPSController != null)
                {
                    return DispatchController.GPSController.DisplayUnavailableUsers;
                }
                return false;
            }
        }

        private bool ShowSelectedUser
        {
            get
            {
                if (DispatchController.GPSController != null)
                {
                    return DispatchController.GPSController.DisplaySelectedUser;
                }
                return true; // listening for add/delete events, return true by default
            }
        }

        /// <summary>
        /// Three cases. The selected user, while ShowSelectedUser is on, is always shown and drawn
        /// as selected, whatever the manager says. A user the manager shows is made visible, and
        /// re-selected if it is the selected user. Any other user has its marker, path markers and
        /// route hidden. Only the marker's bounds are repainted.
        /// </summary>
        private void UpdateMarkerVisibility(User user)
        {
            GPSUserGUIData data = GetGUIDataFor(user);
            if (data != null)
            {
                 bool visible = visibilityManager.IsVisible(user);
                // SelectedUser is read here, so the SelectedUser setter changes the field before
                // calling this for the user being deselected.
                bool isSelected = SelectedUser != null && SelectedUser.IsEqualTo(user);
                 
                if (isSelected && ShowSelectedUser)
                {
                    data.UserMarker.IsVisible = true;
                    data.Select(ShowEvents, ShowRoutes);
                }
                else if (visible)
                {
                    data.UserMarker.IsVisible = true;
                    if (isSelected)
                    {
                        data.Select(ShowEvents, ShowRoutes);
                    }
                }
                else
                {
                    data.UserMarker.IsVisible = false;
                    data.PathMarkers.IsVisible = false;
                    data.RouteGUI.IsVisible = false;
                }

                TrackInvalid("UpdateMarkerVisiblity", data.UserMarker.InvalidateBounds);
            }
        }

        /// <summary>
        /// Collects matches from AnimationCopy first and removes them afterwards, so the group is
        /// never changed while it is being enumerated.
        /// </summary>
        public void StopBlinkingUser(User userToStop)
        {
            // remove any existing animations first.
            List<UserAnimation> removeList = new List<UserAnimation>();
            foreach (UserAnimation animation in animationGroup.AnimationCopy)
            {
                if (animation is BlinkIconAnimation && animation.UserMarker != null &&
                    animation.UserMarker.GPSUser.User.IsEqualTo(userToStop))
                {
                    removeList.Add(animation);
                }
            }

            foreach (UserAnimation removeAction in removeList)
            {
                animationGroup.Remove(removeAction);
            }
        }

        /// <summary>
        /// Does nothing for a user without GUI data; each call adds another animation, which is why
        /// SetEmergencyFor guards against repeats.
        /// </summary>
        public void BlinkUserForever(User userToBlink)
        {
            GPSUserGUIData data = GetGUIDataFor(userToBlink);
            if (data != null)
            {
                BlinkIconAnimation animation = BlinkIconAnimation.CreateInfiniteBlink(data.UserMarker);
                animationGroup.Add(animation);
            }
        }

        /// <summary>
        /// Timed blink lasting secondsToBlink; StopBlinkingUser also ends it early.
        /// </summary>
        public void BlinkUser(User userToBlink, int secondsToBlink)
        {
            GPSUserGUIData data = GetGUIDataFor(userToBlink);
            if (data != null)
            {
                BlinkIconAnimation animation = new BlinkIconAnimation(data.UserMarker, TimeSpan.FromSeconds(secondsToBlink));
                animationGroup.Add(animation);
            }
        }

        /// <summary>
        /// False drops the primary tile cache. True restores the cache captured at construction,
        /// but only while none is set, so a cache assigned elsewhere is kept.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShouldCacheTiles
        {
            get { return shouldCacheTiles; }
            set
            {
                shouldCacheTiles = value;
                if (shouldCacheTiles && (map.Manager.PrimaryCache == null))
                {
                    map.Manager.PrimaryCache = originalPrimaryCache;
                }
                else if (!shouldCacheTiles)
                {
                    map.Manager.PrimaryCache = null;
                }
            }
        }

        /// <summary>
        /// Math.Min keeps the step inside the range before the Zoom setter clamps again: at zoom
        /// 19.5 with a maximum of 20 the result is 20, and at 20 it stays 20.
        /// </summary>
        public void ZoomIn()
        {
            Zoom = Math.Min(ZoomMax, Zoom + 1);
        }

        public void ZoomOut()
        {
            Zoom = Math.Max(ZoomMin, Zoom - 1);
        }

        /// <summary>
        /// Null falls back to DefaultPresetOfUS, whose zoom is applied without checking its
        /// UseZoom; a non-null preset applies its zoom only when UseZoom is set.
        /// </summary>
        public void GoToPreset(ViewItem preset)
        {
            if (preset != null)
            {
                if (preset.UseZoom) Zoom = preset.Zoom;
                map.Position = new PointLatLng(preset.Lat, preset.Lng);
            }
            else
            {
                Zoom = DefaultPresetOfUS.Zoom;
                map.Position = new PointLatLng(DefaultPresetOfUS.Lat, DefaultPresetOfUS.Lng);
            }
        }

        /// <summary>
        /// Future timestamps whose offset is within this threshold are shown as Just now by
        /// UpdateStatusToolbar.
        /// </summary>
        private static readonly TimeSpan TimeThresholdServer = TimeSpan.FromSeconds(30);

        [Browsable(false)]
        public HistoryEventMarker ToolTipMarker { get; set; }

        /// <summary>
        /// Clearing the hover unhovers the last user unless that user is the selected one.
        /// </summary>
        private void map_MouseLeave(object sender, EventArgs e)
        {
            HoveredUser = null;
        }


        /// <summary>
        /// Image used by every history event marker; the constructor sets it from CommonImages.
        /// </summary>
        public Image GPSHistoryEventMarker { get; set; }

        [DefaultValue(true)]
        public bool ShowLastUpdated { get; set; }

        /// <summary>
        /// CacheOnly shows the offline-map text on empty tiles, and every other mode shows the
        /// download-failure text. LoadGPSSettings writes map.Manager.Mode directly, so the text
        /// changes only when this property is used.
        /// </summary>
        public AccessMode Mode
        {
            get { return map.Manager.Mode; }
            set
            {
                map.Manager.Mode = value;
                if (map.Manager.Mode == AccessMode.CacheOnly)
                {
                    map.EmptyTileText = TranslationTable.Translate("Offline map not installed.");
                }
                else
                {
                    map.EmptyTileText = TranslationTable.Translate("Cannot download map from internet.");
                }
            }
        }

        public PointLatLng Position
        {
            get { return map.Position; }
            set { map.Position = value; }
        }

        /// <summary>
        /// Stores the type and swaps the map provider to the one MapTypeUtil returns for it.
        /// </summary>
        public MapType MapType
        {
            get { return mapType; }
            set
            {
                mapType = value;
                MapProvider = MapTypeUtil.GetMapProviderFor(mapType);
            }
        }

        /// <summary>
        /// RenderOffset centres the image on the point: a 16×16 image is drawn from (-8, -8).
        /// </summary>
        private HistoryEventMarker CreateHistoryEventMarker(HistoryEventV2 evt, DateTime utcReceived, PointLatLng point,
            GPSRoute route)
        {
            ImageWrapper wrapper = new ImageWrapper(GPSHistoryEventMarker, 1, .75);
            HistoryEventMarker marker = new HistoryEventMarker(map, wrapper, evt, utcReceived, route);
            marker.Position = point;
            marker.RenderOffset = new Point(-wrapper.Width/2, -wrapper.Height/2);
            return marker;
        }

        /// <summary>
        /// Without a GPS controller, events and routes are not shown on select or hover.
        /// </summary>
        private bool ShowEvents
        {
            get
            {
                if (DispatchController.GPSController != null)
                {
                    return DispatchController.GPSController.ShowEvents;
                }
                return false;
            }
        }

        private bool ShowRoutes
        {
            get
            {
                if (DispatchController.GPSController != null)
                {
                    return DispatchController.GPSController.ShowRoutes;
                }
                return false;
            }
        }

        private readonly ToolTipRenderer tooltipRenderer;

        /// <summary>
        /// Null throws. For a previous controller, every handler hooked earlier is removed first.
        /// The new controller is then stored, LoadGPSSettings rebuilds the layers, and the
        /// controller's current selection is copied over. A fresh visibility manager is created
        /// before UpdateUserMarkers, because CreateGUIForUser sets visibility through it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDispatchControl DispatchController
        {
            get { return control; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Value");
                }
                if (control != null)
                {
                    control.OnSelectedUserChanged -= control_OnSelectedUserChanged;
                    visibilityManager.OnGPSVisibilityChanged -= GPSVisibilityManager_OnGPSVisibilityChanged;
                    control.DispatchSubscriberList.OnStatusChange  -= DispatchSubscriberList_OnStatusChange;
                    UnhookGPSController(control.GPSController);
                }
                control = value;

                // The updater is null during construction, so it only receives a controller on
                // later assignments.
                if (parcelAndAddressUpdater != null)
                {
                    parcelAndAddressUpdater.DispatchController = value;
                }
                
                LoadGPSSettings();

                if (control != null)
                {
                    // Copied only when the controller has a selection; a null selection leaves the
                    // current SelectedUser unchanged.
                    User selectedUser = DispatchController.SelectedUser;
                    if (selectedUser != null)
                    {
                        SelectedUser = selectedUser;
                    }
                    control.OnSelectedUserChanged += control_OnSelectedUserChanged;
                    control.DispatchSubscriberList.OnStatusChange += DispatchSubscriberList_OnStatusChange;
                    // Seeds the manager with every subscriber the dispatch list currently knows.
                    visibilityManager =
                    new SubscriberGPSVisibilityManager(control.DispatchSubscriberList.GetAllUserStatuses().Select(s=>s.User));
                    visibilityManager.OnGPSVisibilityChanged += GPSVisibilityManager_OnGPSVisibilityChanged;
                }

                gpsSubscriberStatus.StreetViewButton.Visible = control == null || control != null;

                // Creates GUI data for GPS users that do not have it yet, now that the map and the
                // visibility manager are reset.
                UpdateUserMarkers();
                TrackInvalid("DispatchController");

                if (parcelAndAddressUpdater != null)
                {
                    parcelAndAddressUpdater.GPSController = control.GPSController;
                }
            }
        }

        /// <summary>
        /// No marshalling needed here, because UpdateStatusToolbar invokes itself on the UI thread
        /// when required.
        /// </summary>
        private void SubscriberGPSStatusManager_OnStatusCleared(SubscriberGPSStatusManager obj)
        {
            UpdateStatusToolbar();
        }

        /// <summary>
        /// A resolved address is raised on the geocoder's thread; the map is updated on the UI thread.
        /// </summary>
        private void SubscriberGPSStatusManager_OnStatusChanged(SubscriberGPSStatusEventArgs obj)
        {
            // Before the window handle exists there is nothing to marshal to, so the work runs on
            // the calling thread.
            if (InvokeRequired && IsHandleCreated)
            {
                UIHandler.Instance.BeginInvoke(new MethodInvoker(() => SubscriberGPSStatusManager_OnStatusChanged(obj)));
                return;
            }
            UpdateStatusToolbar();
            UpdateMarkerVisibility(obj.User);
        }

        /// <summary>
        /// For each GPS user without GUI data, builds it, applies the controller's route-tracking
        /// minutes and starts blinking if the user is already in emergency. Every user, new or old,
        /// then has its marker attached to the current status manager.
        /// </summary>
        private void UpdateUserMarkers()
        {
            foreach (GPSUser gpsUser in DispatchController.GPSController.GPSUsers)
            {
                bool hasUser = false;
                lock (gpsUserMap)
                {
                    hasUser = gpsUserMap.ContainsKey(gpsUser);
                }
                if (!hasUser)
                {
                    CreateGUIForUser(gpsUser);
                    gpsUser.RouteHistory.MinutesToTrackRoutes = DispatchController.GPSController.MinutesToTrackRoutes;

                    DispatchSubscriberStatus status = DispatchController.DispatchSubscriberList.GetUserStatus(gpsUser.User);
                    GPSUserGUIData userGUIData = GetGUIDataFor(gpsUser);
                    if (userGUIData != null && status != null)
                    {
                        if (status.HasEmergency)
                        {
                            SetEmergencyFor(status.HasEmergency, gpsUser.User);
                        }
                    }
                }
                GPSUserGUIData guiData = GetGUIDataFor(gpsUser);
                guiData.UserMarker.SetGPSStatusManager(DispatchController.GPSController.SubscriberGPSStatusManager);
            }
        }

        /// <summary>
        /// Applies the emergency state and visibility, then copies a renamed subscriber's name onto
        /// the GUI's User object. The toolbar is refreshed only when the name actually changed.
        /// </summary>
        private void DispatchSubscriberList_OnStatusChange(DispatchSubscriberStatus status)
        {
            SetEmergencyFor(status.HasEmergency, status.User);
            UpdateMarkerVisibility(status.User);

            GPSUserGUIData guiData = GetGUIDataFor(status.User);
            if (guiData != null)
            {
                if (guiData.GPSUser.User.name != status.User.name)
                {
                    guiData.GPSUser.User.name = status.User.name;
                    UpdateStatusToolbar();
                }
            }
        }

        private void control_OnSelectedUserChanged(User user, SharedClientProperties assignedChannel)
        {
            // Invoke blocks the calling thread until the selection has been applied on the UI
            // thread.
            UIHandler.Instance.Invoke(new MethodInvoker(() =>
            {
                SelectedUser = user;
            }));
        }

        /// <summary>
        /// Raised on the GPS control's timer thread; the marker is repainted on the UI thread.
        /// </summary>
        private void gpsManager_OnGPSFrequencyStatusChanged(GPSUser user)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                UIHandler.Instance.BeginInvoke(new MethodInvoker(() => gpsManager_OnGPSFrequencyStatusChanged(user)));
                return;
            }
            // Users without GUI data are ignored.
            GPSUserGUIData guiData = GetGUIDataFor(user);
            if (guiData != null)
            {
                guiData.UserMarker.UpdateImage();
            }
        }

        /// <summary>
        /// Returns false and leaves the view alone when the controller has no GPS user for this
        /// user or no recent point; zoom is never changed.
        /// </summary>
        public bool CenterUser(User user)
        {
            PointLatLng? pt = GetLatLngFromUser(user);
            if (pt != null)
            {
                map.Position = (PointLatLng) pt;
                return true;
            }
            return false;
        }

        private PointLatLng? GetLatLngFromUser(User user)
        {
            // Looks the user up through the GPS controller, not through gpsUserMap.
            GPSUser gpsUser = DispatchController.GPSController.GetGPSUserFor(user);
            if (gpsUser != null)
            {
                TimestampGPSPoint timestampPoint = gpsUser.MostRecentPoint;
                if (timestampPoint != null)
                {
                    return timestampPoint.Point;
                }
            }
            return null;
        }

        /// <summary>
        /// All four corners are converted and CreateRectFromPoints keeps their extremes, so the
        /// result also has its .01-degree margin.
        /// </summary>
        public RectLatLng LocalRectToLatLngRect(Rectangle localRect)
        {
            PointLatLng topLeft = map.FromLocalToLatLng(localRect.Left, localRect.Top);
            PointLatLng topRight = map.FromLocalToLatLng(localRect.Right, localRect.Top);
            PointLatLng bottomLeft = map.FromLocalToLatLng(localRect.Left, localRect.Bottom);
            PointLatLng bottomRight = map.FromLocalToLatLng(localRect.Right, localRect.Bottom);

            return CreateRectFromPoints(topLeft, topRight, bottomLeft, bottomRight);
        }

        public void CenterRectangle(RectLatLng rect)
        {
            map.SetZoomToFitRect(rect);
        }

        /// <summary>
        /// Returns the bounding box of the points with a .01-degree margin, or an all-zero
        /// rectangle when no points are given. For (10, 20) and (12, 18) the box has left 18, top
        /// 12, right 20 and bottom 10 before the margin. A single point still gives a non-empty
        /// rectangle thanks to the inflation.
        /// </summary>
        public RectLatLng CreateRectFromPoints(params PointLatLng[] points)
        {
            double minLat = double.MaxValue;
            double maxLat = double.MinValue;
            double minLng = double.MaxValue;
            double maxLng = double.MinValue;
            foreach (PointLatLng pt in points)
            {
                minLat = Math.Min(minLat, pt.Lat);
                maxLat = Math.Max(maxLat, pt.Lat);
                minLng = Math.Min(minLng, pt.Lng);
                maxLng = Math.Max(maxLng, pt.Lng);
            }

            if (minLat != double.MaxValue && maxLat != double.MinValue && minLng != double.MaxValue &&
                maxLng != double.MaxValue)
            {
                RectLatLng ret = RectLatLng.FromLTRB(minLng, maxLat, maxLng, minLat);
                ret.Inflate(.01, .01);
                return ret;
            }
            return new RectLatLng(0, 0, 0, 0);
        }

        /// <summary>
        /// Users without a position are filtered out before the box is built.
        /// </summary>
        private RectLatLng GetRectFromUsers(IEnumerable<User> users)
        {
            PointLatLng[] points = users.Select(s => GetLatLngFromUser(s)).Where(s=>s != null).Select(s=>(PointLatLng)s).ToArray();
            RectLatLng rect = CreateRectFromPoints(points);
            return rect;
        }

        /// <summary>
        /// Empties the geofence and image overlay layers even without a controller, then refills
        /// them from it. Route-type geofences become GeoFenceRoute and all others
        /// GeoFenceRenderable, at ZOrder -100; images go in at -99.
        /// </summary>
        public void LoadOverlays()
        {
            lock (geofenceGroup)
            {
                geofenceGroup.Clear();
            }

            lock (imageOverlayGroup)
            {
                imageOverlayGroup.Clear();
            }

            if (DispatchController != null && DispatchController.GPSController != null)
            {
                List<GeoFenceData> geodata = DispatchController.GPSController.GetGeoFenceData();
                foreach (GeoFenceData data in geodata)
                {
                    if (data is GeoFenceRouteData)
                    {
                        GeoFenceRoute route = new GeoFenceRoute(map, (GeoFenceRouteData)data);
                        route.ZOrder = -100;
                        geofenceGroup.Add(route);
                    }
                    else
                    {
                        GeoFenceRenderable renderable = new GeoFenceRenderable(map, data);
                        renderable.ZOrder = -100;
                        geofenceGroup.Add(renderable);
                    }
                }
                List<ImageOverlayData> imageOverlayData = DispatchController.GPSController.GetImageOverlayData();

                foreach (ImageOverlayData imageData in imageOverlayData)
                {
                    Image nativeImage = null;
                    try
                    {
                        // Image.FromFile keeps the file locked while the image lives, so its
                        // pixels are copied into a new Bitmap and the loaded image is disposed.
                        nativeImage = Image.FromFile(imageData.ImagePath);
                        Image tempImg = new Bitmap(nativeImage.Width, nativeImage.Height);
                        using (Graphics gfx = Graphics.FromImage(tempImg))
                        {
                            gfx.DrawImage(nativeImage, 0, 0);
                        }
                        nativeImage.Dispose();
                        nativeImage = tempImg;
                    }
                    catch (Exception)
                    {
                        // Any failure to read or copy the image shows ImageGUI.MISSING_IMAGE in
                        // its place, so one bad file does not stop the remaining overlays.
                        nativeImage = ImageGUI.MISSING_IMAGE;
                    }
                    ImageWrapper wrapper = new ImageWrapper(nativeImage);
                    wrapper.Opacity = (float) imageData.Opacity;

                    ImageGUI gui = new ImageGUI(map, wrapper, imageData.TopLeft.x, imageData.topLeft.y, imageData.bottomRight.x, imageData.bottomRight.y, imageData.name);
                    gui.ZOrder = -99;
                    imageOverlayGroup.Add(gui);
                }
                TrackInvalid("LoadOverlays");
            }
        }

        /// <summary>
        /// Removes this map's handlers from a GPS controller's events; a null controller has none.
        /// </summary>
        private void UnhookGPSController(IGPSControl gpsController)
        {
            if (gpsController != null)
            {
                gpsController.OnPlacemarkerRemoved -= GPSController_OnPlacemarkerRemoved;
                gpsController.OnPlacemarkerAdded -= GPSController_OnPlacemarkerAdded;
                gpsController.OnRouteUpdate -= gpsManager_OnRouteUpdate;
                gpsController.OnGPSUserAddDelete -= gpsManager_OnGPSUserUpdate;
                gpsController.OnHistoryEventUpdate -= gpsManager_OnHistoryEventUpdate;
                gpsController.OnGPSFrequencyStatusChanged -= gpsManager_OnGPSFrequencyStatusChanged;

                gpsController.SubscriberGPSStatusManager.OnStatusChanged -= SubscriberGPSStatusManager_OnStatusChanged;
                gpsController.SubscriberGPSStatusManager.OnStatusCleared -= SubscriberGPSStatusManager_OnStatusCleared;
            }
        }

        /// <summary>
        /// Runs inside the DispatchController setter after the new controller is stored, so it
        /// first unhooks that same controller. Removing a handler that was never added does
        /// nothing, and doing so keeps a reassigned controller from being hooked twice. It then
        /// clears users and layers, rehooks, reloads overlays and placemarkers, and copies the
        /// controller's access mode.
        /// </summary>
        private void LoadGPSSettings()
        {
            UnhookGPSController(DispatchController.GPSController);
            lock (gpsUserMap)
            {
                gpsUserMap.Clear();
            }
            // Clears every layer and re-adds the layer groups to the root, dropping any other
            // renderables added through AddRenderable.
            hiddenClearRenderables();
            
            // rehook
            if (DispatchController.GPSController != null)
            {
                DispatchController.GPSController.OnPlacemarkerAdded += GPSController_OnPlacemarkerAdded;
                DispatchController.GPSController.OnPlacemarkerRemoved += GPSController_OnPlacemarkerRemoved;
                DispatchController.GPSController.OnRouteUpdate += gpsManager_OnRouteUpdate;
                DispatchController.GPSController.OnGPSUserAddDelete += gpsManager_OnGPSUserUpdate;
                DispatchController.GPSController.OnHistoryEventUpdate += gpsManager_OnHistoryEventUpdate;
                DispatchController.GPSController.OnGPSFrequencyStatusChanged += gpsManager_OnGPSFrequencyStatusChanged;

                DispatchController.GPSController.SubscriberGPSStatusManager.OnStatusChanged += SubscriberGPSStatusManager_OnStatusChanged;
                DispatchController.GPSController.SubscriberGPSStatusManager.OnStatusCleared += SubscriberGPSStatusManager_OnStatusCleared;
            }

            LoadOverlays();


            IGPSControl gpsController = DispatchController.GPSController;
            if (gpsController != null)
            {
                IEnumerable<PlacemarkerFence> placemarkers = gpsController.GetPlacemarkers();
                foreach (PlacemarkerFence markerFence in placemarkers)
                {
                    CreatePlacemarkerUI(markerFence);
                }
                map.Manager.Mode = gpsController.AccessMode;
            }
        }

        /// <summary>
        /// Any visibility change goes through UpdateMarkerVisibility, which decides about marker,
        /// path and route.
        /// </summary>
        private void GPSVisibilityManager_OnGPSVisibilityChanged(object sender, GPSVisibleChangedEvent e)
        {
            UpdateMarkerVisibility(e.User);
        }

        private void GPSController_OnPlacemarkerRemoved(PlacemarkerFence marker)
        {
            RemoveDynamicPlacemarkerGUI(marker.PlacemarkerData);
        }

        private void GPSController_OnPlacemarkerAdded(PlacemarkerFence marker)
        {
            CreatePlacemarkerUI(marker);
        }

        private void gpsManager_OnHistoryEventUpdate(UpdateType type, GPSUser user, GPSPositionedHistoryEvent evt)
        {
            switch (type)
            {
                // Additions need no work here, because history markers are created from route
                // updates through AddMarkerFor.
                case UpdateType.ACTION_ADD:
                    break;
                case UpdateType.ACTION_REMOVE:
                    RemoveMarkerFor(user, evt);
                    break;
            }
        }

        private void RemoveMarkerFor(GPSUser user, GPSPositionedHistoryEvent evt)
        {

        }

        /// <summary>
        /// Acts only when the route's start point carries a GPS event. The previous most-recent
        /// marker is given this route, and a new marker at the event's coordinates, stamped with
        /// the route's start time, becomes the most recent one. Only its bounds, grown by 2 px on
        /// every side, are repainted: a 10×10 box at (100, 100) becomes 14×14 at (98, 98).
        /// </summary>
        private void AddMarkerFor(GPSUser gpsUser, GPSRoute route)
        {
            HistoryEventV2 eventObj = (HistoryEventV2) route.StartPoint.State;
            if (eventObj is GPSHistoryEventV2)
            {
                GPSHistoryEventV2 evt = (GPSHistoryEventV2) eventObj;
                GPSUserGUIData data = GetGUIDataFor(gpsUser);
                if (data != null)
                {
                    HistoryEventMarker newMarker = null;
                    if (data.MostRecentMarker != null)
                    {
                        data.MostRecentMarker.Route = route;
                    }
                    newMarker = CreateHistoryEventMarker(evt, route.RouteBeganDateTime.Value, new PointLatLng(evt.lat, evt.lon), null);
                    data.MostRecentMarker = newMarker;
                    data.PathMarkers.Add(newMarker);

                    Rectangle bounds = newMarker.InvadateBounds;
                    bounds.Inflate(2, 2);
                    TrackInvalid("AddMarkerFor", bounds);
                }
            }
        }

        /// <summary>
        /// The same update type applies to every user in the array; types other than add and remove
        /// are ignored.
        /// </summary>
        private void gpsManager_OnGPSUserUpdate(UpdateType type, GPSUser[] users)
        {
            foreach (GPSUser gpsUser in users)
            {
                switch (type)
                {
                    case UpdateType.ACTION_ADD:
                        CreateGUIForUser(gpsUser);
                        break;
                    case UpdateType.ACTION_REMOVE:
                        RemoveGUIForUser(gpsUser);
                        break;
                }
            }
        }

        /// <summary>
        /// The existence check and the insert happen inside one lock, so two concurrent adds for
        /// the same user cannot both build GUI data. The rest runs outside the lock. It shows the
        /// user, adds its layers, creates a history marker for each stored route segment, places
        /// the marker at the last known point and applies selection and visibility.
        /// </summary>
        private void CreateGUIForUser(GPSUser user)
        {
            GPSUserGUIData guiData = null;
            lock (gpsUserMap)
            {
                if (!gpsUserMap.ContainsKey(user))
                {
                    guiData = new GPSUserGUIData(user, map, DispatchController.DispatchSubscriberList, DispatchController.GPSController.SubscriberGPSStatusManager);
                    gpsUserMap.Add(user, guiData);
                }
            }

            if (guiData != null)
            {
                // Synchronous Invoke, so the user is marked visible before its layers are added.
                UIHandler.Instance.Invoke(new MethodInvoker(() =>
                {
                    visibilityManager.SetVisibilityFor(user.User, true);
                }));

                lock (routeHistoryMarkers)
                {
                    routeHistoryMarkers.Add(guiData.PathMarkers);
                }
                lock (users)
                {
                    users.Add(guiData.UserMarker);
                }
                lock (routes)
                {
                    routes.Add(guiData.RouteGUI);
                }

                DispatchSubscriberStatus status = DispatchController.DispatchSubscriberList.GetUserStatus(user.User);

                List<GPSRoute> routeSegments = user.RouteHistory.RouteSegments;
                foreach (GPSRoute route in routeSegments)
                {
                    TimestampGPSPoint point = route.StartPoint;
                    HistoryEventMarker newMarker = CreateHistoryEventMarker((HistoryEventV2) point.State, point.TimeStamp,
                        point.Point,
                        route);
                    guiData.PathMarkers.Add(newMarker);
                    InvalidateMarker(newMarker);
                }
                // The marker is positioned only when the route history holds any points.
                if (user.RouteHistory.FirstPoint != null)
                {
                    guiData.UserMarker.Position = user.RouteHistory.LastPoint.Point;
                    InvalidateMarker(guiData.UserMarker);
                }
                // Gated by the controller's DisplaySelectedUser flag, which counts as true when
                // there is no GPS controller.
                bool isAvailable = true;
                if (DispatchController.GPSController != null)
                {
                    isAvailable = DispatchController.GPSController.DisplaySelectedUser;
                }
                if (SelectedUser != null && SelectedUser.IsEqualTo(user.User) &&
                    isAvailable)
                {
                    guiData.UserMarker.IsVisible = true;
                    guiData.Select(DispatchController.GPSController.ShowEvents, ShowRoutes);
                }

                UpdateMarkerVisibility(user.User);
            }
        }

        /// <summary>
        /// Repaints only the renderable's own bounds; empty bounds repaint the whole map through
        /// TrackInvalid.
        /// </summary>
        private void InvalidateRoute(UserRouteGUI route)
        {
            Rectangle invalidateBounds = route.InvadateBounds;
            TrackInvalid("InvalidateRoute", invalidateBounds);
        }

        private void InvalidateMarker(AbstractMarkerGUI gui)
        {
            TrackInvalid("InvalidateMarker", gui.InvadateBounds);
        }

        /// <summary>
        /// Does nothing for an unknown user; otherwise it takes the three layers out before
        /// dropping the map entry.
        /// </summary>
        private void RemoveGUIForUser(GPSUser user)
        {
            GPSUserGUIData guiData = null;
            lock (gpsUserMap)
            {
                if (gpsUserMap.ContainsKey(user))
                {
                    guiData = gpsUserMap[user];
                }
            }
            if (guiData != null)
            {
                lock (routeHistoryMarkers)
                {
                    routeHistoryMarkers.Remove(guiData.PathMarkers);
                }
                lock (users)
                {
                    users.Remove(guiData.UserMarker);
                }
                lock (routes)
                {
                    routes.Remove(guiData.RouteGUI);
                }

                lock (gpsUserMap)
                {
                    gpsUserMap.Remove(user);
                }
            }
        }

        private bool UserExists(GPSUser user)
        {
            lock (gpsUserMap)
            {
                return gpsUserMap.ContainsKey(user);
            }
        }

        /// <summary>
        /// Unions a 1×1 pixel box for each route point, taken in the current view under a lock on
        /// the route, then grows the result by 10 px on every side. Points at pixels (50, 60) and
        /// (80, 90) give (50, 60, 31, 31), which becomes (40, 50, 51, 51).
        /// </summary>
        private Rectangle BoundsForRoute(GPSRoute route)
        {
            Rectangle? ret = null;
            lock (route)
            {
                foreach (TimestampGPSPoint point in route.Points)
                {
                    GPoint localPt = Map.FromLatLngToLocal(point.Point);
                    int x = (int) localPt.X;
                    int y = (int) localPt.Y;
                    if (ret != null)
                    {
                        ret = Rectangle.Union((Rectangle) ret, new Rectangle(x, y, 1, 1));
                    }
                    else
                    {
                        ret = new Rectangle(x, y, 1, 1);
                    }
                }
            }

            Rectangle retCpy = (Rectangle) ret;
            retCpy.X -= 10;
            retCpy.Y -= 10;
            retCpy.Width += 20;
            retCpy.Height += 20;
            return retCpy;
        }

        /// <summary>
        /// A removal repaints the old route and the history markers dropped with it. Any other
        /// update moves the marker to the new route's end. Only updates for the selected user
        /// refresh the toolbar and, while Follow is on, recentre the map. Resolved routes arrive on
        /// the route-request thread, so it reruns itself through UIHandler off the control's thread
        /// while the control has its window.
        /// </summary>
        private void gpsManager_OnRouteUpdate(UpdateType type, GPSUser user, GPSRoute oldRoute, GPSRoute newRoute)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                UIHandler.Instance.BeginInvoke(new MethodInvoker(() => gpsManager_OnRouteUpdate(type, user, oldRoute, newRoute)));
                return;
            }
            GPSUserGUIData userData = GetGUIDataFor(user);

            if (userData != null)
            {
                if (type == UpdateType.ACTION_REMOVE)
                {
                    // The old route's area is repainted before its history markers are dropped,
                    // and each dropped marker is repainted too.
                    Rectangle invalidOldRouteBounds = BoundsForRoute(oldRoute);
                    TrackInvalid("gpsManager_OnRouteUpdate", invalidOldRouteBounds);
                    List<HistoryEventMarker> removed = userData.RemoveHistoryMarkersFor(oldRoute);
                    foreach (HistoryEventMarker marker in removed)
                    {
                        InvalidateMarker(marker);
                    }
                }
                else
                {
                    // Captured before the marker moves, so the spot it leaves is repainted as well
                    // as the new one.
                    Rectangle invalidSelfAndMapBounds = userData.UserMarker.InvalidateBounds;
                    // Only ACTION_ADD with a new route adds a history marker and moves the user
                    // marker; other update types still repaint and recheck visibility.
                    if (newRoute != null && type == UpdateType.ACTION_ADD)
                    {
                        AddMarkerFor(user, newRoute);
                        userData.UserMarker.Position = newRoute.EndPoint.Point;
                        User selectedUser = SelectedUser;
                        if (selectedUser != null)
                        {
                            if (user.User.IsEqualTo(selectedUser))
                            {
                                UpdateStatusToolbar();
                                if (Follow)
                                {
                                    CenterVisibleSubscribers();
                                }
                            }
                        }
                    }
                    // Repaints the marker's old and new bounds and the old route's area, then the
                    // new route's area when there is one.
                    Rectangle invalidOldRouteBounds = BoundsForRoute(oldRoute);
                    TrackInvalid("gpsManager_OnRouteUpdate", invalidSelfAndMapBounds);
                    TrackInvalid("gpsManager_OnRouteUpdate", invalidOldRouteBounds);
                    TrackInvalid("gpsManager_OnRouteUpdate", userData.UserMarker.InvalidateBounds);

                    if (newRoute != null)
                    {
                        TrackInvalid("gpsManager_OnRouteUpdate", invalidSelfAndMapBounds);
                        Rectangle trackNewRouteMove = BoundsForRoute(newRoute);
                        TrackInvalid("gpsManager_OnRouteUpdate", trackNewRouteMove);
                    }
                    DispatchSubscriberStatus status = DispatchController.DispatchSubscriberList.GetUserStatus(user.User);

                    UpdateMarkerVisibility(user.User);
                }
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate it while events change the
        /// map.
        /// </summary>
        private IEnumerable<GPSUser> GetAllKnownUIUsers()
        {
            List<GPSUser> users = new List<GPSUser>();
            lock (gpsUserMap)
            {
                users.AddRange(gpsUserMap.Keys);
            }
            return users;
        }

        /// <summary>
        /// Finds the GPSUser whose User Equals the argument, then looks it up again by key. Null or
        /// unknown users give null, and so does a user removed between the two locked steps.
        /// </summary>
        private GPSUserGUIData GetGUIDataFor(User user)
        {
            if (user != null)
            {
                GPSUser foundUser = null;
                lock (gpsUserMap)
                {
                    foundUser = gpsUserMap.Keys.Where(s => s.User.Equals(user)).FirstOrDefault();
                }
                if (foundUser != null)
                {
                    return GetGUIDataFor(foundUser);
                }
            }
            return null;
        }

        private GPSUserGUIData GetGUIDataFor(GPSUser user)
        {
            if (user != null)
            {
                lock (gpsUserMap)
                {
                    if (gpsUserMap.ContainsKey(user))
                    {
                        return gpsUserMap[user];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Right button only. The popup's items are cleared and rebuilt on every click: select
        /// items for hit users other than the selected one, placemarker options, remove items,
        /// quick reports, reverse geocode, find address and find nearest.
        /// </summary>
        private void DoRightClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                rightclickPopup.Items.Clear();
                rightClickPosition = map.FromLocalToLatLng(e.X, e.Y);

                List<UserMarker> users = HitTestUsers(e.X, e.Y);
                List<LabeledMarkerGUI> placemarkers = HitTestPlacemarkers(e.X, e.Y);

                User userCopy = SelectedUser;
                if (users.Count > 0)
                {
                    // The selected user gets no select item, since it is already selected.
                    foreach (UserMarker markerUnderMouse in users)
                    {
                        if (userCopy == null || (userCopy != null && !markerUnderMouse.GPSUser.User.IsEqualTo(userCopy)))
                        {
                            UserMenuItem selectSubItem = new UserMenuItem(markerUnderMouse.GPSUser.User);
                            selectSubItem.Click += itm_Click;
                            rightclickPopup.Items.Add(selectSubItem);
                        }
                    }
                }

                if (DispatchController == null ||
                    (DispatchController != null))
                {
                    if (rightclickPopup.Items.Count > 0)
                    {
                        rightclickPopup.Items.Add("-");
                    }
                    if (ShowPlacemarkerRightClickOptions)
                    {
                        rightclickPopup.Items.Add(itmAddImageOverlay);
                        rightclickPopup.Items.Add(itmClearAllImageOverlay);
                    }
                    if (placemarkers.Count > 0)
                    {
                        rightclickPopup.Items.Add("-");
                        // Numbers count every hit placemarker, hidden ones included: with a hidden
                        // marker first and an unnamed visible one second, the item reads Remove
                        // marker 2.
                        int count = 1;
                        foreach (LabeledMarkerGUI placemarker in placemarkers)
                        {
                            if (placemarker.IsVisible)
                            {
                                string placeMarkText = "";
                                if (string.IsNullOrEmpty(placemarker.Text))
                                {
                                    placeMarkText = TranslationTable.Translate("Remove marker") + " " + count;
                                }
                                else
                                {
                                    placeMarkText = TranslationTable.Translate("Remove") + " " + placemarker.Text;
                                }
                                PlacemarkerMenuItem placemarkerMenuItem = new PlacemarkerMenuItem(placemarker, placeMarkText);
                                placemarkerMenuItem.Click += placemarkerItem_Click;
                                rightclickPopup.Items.Add(placemarkerMenuItem);
                            }
                            count++;
                        }
                    }
                }

                //If we added anything, lets add a separator at the end.
                if (rightclickPopup.Items.Count > 0)
                {
                    rightclickPopup.Items.Add("-");
                }

                rightclickPopup.Items.Add(itmQuickReports);

                // Quick reports are disabled without a selection, and the label names the selected
                // subscriber when there is one.
                itmQuickReports.Enabled = SelectedUser != null;
                if (SelectedUser != null)
                {
                    string userDisplay = SelectedUser.ToDisplayString();
                    itmQuickReports.Text = TranslationTable.Translate("Quick Reports") + " (" + userDisplay + ")";
                }
                else
                {
                    itmQuickReports.Text = TranslationTable.Translate("Quick Reports (select a subscriber)");
                }

                AddReverseGeocodeMenuItem(e.X, e.Y);

                AddFindAddressMenuItem();

                ToolStripMenuItem findNearestItem = new ToolStripMenuItem(TranslationTable.Translate("Find Nearest"));
                findNearestItem.Click += findNearestItem_Click;
                rightclickPopup.Items.Add(findNearestItem);

                rightclickPopup.Show(this, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Hit-tests the point after a pixel to lat/lng and back round trip. Tooltip text is filled
        /// only on the move that enters a different user; the renderer is called whenever the text
        /// differs from the tooltip registered for this control.
        /// </summary>
        private void map_MouseMove(object sender, MouseEventArgs e)
        {
            Point localized = localizeMousePoint(e.X, e.Y);

            List<UserMarker> foundUsers = HitTestUsers(localized.X, localized.Y);
            string text = "";

            if (foundUsers.Count > 0)
            {
                User user = foundUsers[0].GPSUser.User;
                if (HoveredUser != user)
                {
                    HoveredUser = user;
                    text = foundUsers[0].ToolTipText;
                }
            }
            if (text != tooltip.GetToolTip(this))
            {
                tooltipRenderer.SetToolTip(map, text);
            }
        }

        /// <summary>
        /// A left press on a visible user selects it locally and in the controller. A press on
        /// empty map dims the selected user's route while dragging; mouse up restores it. Parcels
        /// and addresses are recoloured with the low drag alpha.
        /// </summary>
        private void map_MouseDown(object sender, MouseEventArgs e)
        {
            Point localized = localizeMousePoint(e.X, e.Y);

            List<UserMarker> markerUnderMouse = HitTestUsers(localized.X, localized.Y);
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                if (markerUnderMouse.Count > 0)
                {
                    if(markerUnderMouse[0].IsVisible)
                    {
                    SelectedUser = markerUnderMouse[0].GPSUser.User;
                        if (DispatchController != null)
                        {
                            DispatchController.SelectedUser = SelectedUser;
                        }
                    }
                }
                else
                {
                    User user = SelectedUser;
                    if (user != null)
                    {
                        // Hack to make selected text normal opacity
                        GPSUserGUIData userGUIData = GetGUIDataFor(user);
                        if (userGUIData != null)
                        {
                            userGUIData.SelectedWithTransparentRoute();
                            InvalidateRoute(userGUIData.RouteGUI);
                        }
                    }
                }
                SetDrawColors();
            }
        }

        /// <summary>
        /// Hovering the current hover or the selected user changes no styling but still repaints
        /// the whole map. Otherwise the old hover is unhovered only if the new user has a visible
        /// marker and the old one is not selected. Setting null unhovers the old user unless it is
        /// selected. The field is updated at the end in every case.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private User HoveredUser
        {
            get { return hoveredUser; }
            set
            {
                if (value != null)
                {
                    if (!value.IsEqualTo(hoveredUser) && !value.IsEqualTo(SelectedUser))
                    {
                        GPSUserGUIData userData = GetGUIDataFor(value);
                        GPSUserGUIData existingData = GetGUIDataFor(HoveredUser);
                        // unhover current hover user if they aren't selected.
                        if (userData != null && userData.UserMarker.IsVisible
                            && existingData != null &&
                            !existingData.GPSUser.User.IsEqualTo(SelectedUser))
                        {
                            existingData.Unhover();
                        }
                        if (userData != null && userData.UserMarker.IsVisible)
                        {
                            userData.Hover(ShowEvents, ShowRoutes);
                            Rectangle routeBounds = userData.RouteGUI.InvadateBounds;
                            Rectangle markerBounds = userData.PathMarkers.InvadateBounds;

                            if (!routeBounds.IsEmpty || !markerBounds.IsEmpty)
                            {
                                Rectangle invalidateBounds = Rectangle.Empty;
                                if (!routeBounds.IsEmpty && !markerBounds.IsEmpty)
                                {
                                    invalidateBounds = Rectangle.Union(userData.RouteGUI.InvadateBounds, userData.PathMarkers.InvadateBounds);
                                }
                                else if (!routeBounds.IsEmpty)
                                {
                                    invalidateBounds = routeBounds;
                                }
                                else if (!markerBounds.IsEmpty)
                                {
                                    invalidateBounds = markerBounds;
                                }
                            }
                        }
                    }
                    TrackInvalid("HoveredUser");
                }
                else
                {
                    if (hoveredUser != null)
                    {
                        GPSUserGUIData existingData = GetGUIDataFor(HoveredUser);
                        if (existingData != null && !existingData.GPSUser.User.IsEqualTo(SelectedUser))
                        {
                            existingData.Unhover();
                            TrackInvalid("HoveredUser");
                        }
                    }
                }
                hoveredUser = value;
            }
        }

        /// <summary>
        /// A user unknown to the dispatch list counts as unavailable.
        /// </summary>
        private bool IsUserAvailable(User user)
        {
            DispatchSubscriberStatus status = DispatchController.DispatchSubscriberList.GetUserStatus(user);
            if (status != null) return status.IsAvailable;
            return false;
        }

        /// <summary>
        /// Unselects the old user, and re-hovers it if the mouse is still over it. The field is
        /// switched to the new value before the old user's visibility is rechecked, so
        /// UpdateMarkerVisibility no longer treats the old user as selected. The new user is then
        /// selected and shown. A null value only deselects and refreshes the toolbar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public User SelectedUser
        {
            get { return selectedUser; }
            set
            {
                // unselect current
                GPSUserGUIData guiData = GetGUIDataFor(selectedUser);
                if (guiData != null)
                {
                    guiData.Unselect();
                    if (guiData.GPSUser.User.IsEqualTo(HoveredUser))
                    {
                        // we're unselecting the current highlighted
                        // then highlight it.
                        guiData.Hover(ShowEvents, ShowRoutes);
                    }
                }

                User temp = selectedUser;
                if (temp != null)
                {
                    selectedUser = value;
                    UpdateMarkerVisibility(temp);
                }
                if (value != null)
                {
                    GPSUserGUIData userData = GetGUIDataFor(value);
                    if (userData != null)
                    {
                        userData.Select(ShowEvents, ShowRoutes);
                    }
                    selectedUser = value;
                    UpdateMarkerVisibility(SelectedUser);
                    TrackInvalid("SelectedUser");
                }
                selectedUser = value;
                UpdateStatusToolbar();
            }
        }

        /// <summary>
        /// Does nothing while the toolbar is hidden. From another thread it re-runs through a
        /// blocking Invoke, and any exception from that call, such as no window handle yet, is
        /// swallowed. Otherwise it shows the selected visible user's details, or blanks the fields
        /// and explains in the address line why nothing is shown.
        /// </summary>
        private void UpdateStatusToolbar()
        {
            if (ShowStatusToolbar)
            {
                if (InvokeRequired)
                {
                    try
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            UpdateStatusToolbar();
                        }));
                    }
                    catch
                    {
                    }
                }
                else
                {
                    GPSUserGUIData guiData = GetGUIDataFor(SelectedUser);
                    if (guiData != null && visibilityManager.IsVisible(guiData.GPSUser.User))
                    {
                        TimestampGPSPoint point = guiData.GPSUser.MostRecentPoint;
                        // Copy and Street View need a recent point, so both are enabled exactly
                        // when one exists.
                        gpsSubscriberStatus.StreetViewButton.Enabled = point != null;
                        gpsSubscriberStatus.CopyButton.Enabled = point != null;
                        if (point != null)
                        {
                            GPSHistoryEventV2 eventData = (GPSHistoryEventV2) point.State;
                            if (eventData != null)
                            {
                                gpsSubscriberStatus.NameText = guiData.GPSUser.User.ToString();
                                SubscriberGPSStatusEventArgs status =
                                    DispatchController.GPSController.SubscriberGPSStatusManager.GetStatus(
                                        guiData.GPSUser.User);
                                if (status != null)
                                {
                                    gpsSubscriberStatus.AddressText = AddressFormatter.Format(status.Address);
                                }
                                else
                                {
                                    gpsSubscriberStatus.AddressText = "";
                                }

                                if (ShowLastUpdated)
                                {
                                    DateTime now = DateTime.UtcNow;
                                    TimeSpan delta = now.Subtract(point.TimeStamp.ToUniversalTime());
                                    // A past timestamp shows its age. A future one within the
                                    // 30-second threshold shows Just now, so 10 s ahead gives Just
                                    // now and 45 s ahead gives the gateway-time warning. An
                                    // exactly equal time also shows Just now.
                                    if (delta > TimeSpan.Zero)
                                    {
                                        gpsSubscriberStatus.UpdatedTimeText = TranslationTable.Translate(
                                            "Last Updated") + ":  " + TimeSpanFormat.ToLongString(delta);
                                    }
                                    else if (Math.Abs(delta.Seconds) < TimeThresholdServer.Seconds)
                                    {
                                        gpsSubscriberStatus.UpdatedTimeText = TranslationTable.Translate(
                                            "Last Updated") + ":  " +
                                                                              TranslationTable.Translate(
                                                                                  "Just now");
                                    }
                                    else
                                    {
                                        gpsSubscriberStatus.UpdatedTimeText =
                                            TranslationTable.Translate("Gateway time is not correct");
                                    }
                                }
                                else
                                {
                                    gpsSubscriberStatus.UpdatedTimeText = "";
                                }
                                gpsSubscriberStatus.LatLngText = "(" +
                                                                 GPSFormatter.FormatGPSCoords(point.Point.Lat,
                                                                     point.Point.Lng) + ")";
                                SubscriberGPSStatusEventArgs curSubscriberStatus =
                                    DispatchController.GPSController.SubscriberGPSStatusManager.GetStatus(
                                        guiData.GPSUser.User);
                                if (curSubscriberStatus != null)
                                {
                                    // A stopped subscriber shows how long it has stopped, once
                                    // that time is above zero; a moving one shows its speed.
                                    // Without a status record the speed is shown.
                                    if (curSubscriberStatus.IsStopped)
                                    {
                                        TimeSpan stoppedFor = curSubscriberStatus.StoppedFor;
                                        if (stoppedFor > TimeSpan.Zero)
                                        {
                                            string timestamp = TimeSpanFormat.ToShortString(stoppedFor);
                                            gpsSubscriberStatus.StatusText = TranslationTable.Translate("Stopped for") +
                                                                             " " + timestamp;
                                        }
                                    }
                                    else
                                    {
                                        UpdateSpeedStatus(eventData.speed);
                                    }
                                }
                                else
                                {
                                    UpdateSpeedStatus(eventData.speed);
                                }
                            }
                        }
                    }
                    else
                    {
                        gpsSubscriberStatus.NameText = "";
                        gpsSubscriberStatus.UpdatedTimeText = "";
                        gpsSubscriberStatus.LatLngText = "";
                        gpsSubscriberStatus.StatusText = "";
                        gpsSubscriberStatus.CopyButton.Enabled = false;
                        gpsSubscriberStatus.StreetViewButton.Enabled = false;
                        var licenseManager = DispatchController.DispatchController?.GPSLicenseManager;
                        // Reports no licensing first, then no visible licensed users, and
                        // otherwise leaves the address blank.
                        if (licenseManager == null || !licenseManager.AnySubscribersLicensed)
                        {
                            gpsSubscriberStatus.AddressText = TranslationTable.Translate("No Subscribers Licensed");
                        }
                        else if (!GetLicensedVisibleUsers().Any())
                        {
                            gpsSubscriberStatus.AddressText = TranslationTable.Translate("No Visible Subscribers");
                        }
                        else
                        {
                            gpsSubscriberStatus.AddressText = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filters the visible users lazily by licence; with no licence manager the result is
        /// empty.
        /// </summary>
        private IEnumerable<User> GetLicensedVisibleUsers()
        {
            var licenseManager = DispatchController.DispatchController?.GPSLicenseManager;
            if (licenseManager != null)
            {
                IEnumerable<User> visibleUsers = SubscriberGPSVisibilityManager.GetVisibleUsers();

                IEnumerable<User> licensedVisibleUsers = visibleUsers.Where(s => licenseManager.IsUserLicensed(s));

                return licensedVisibleUsers;
            }
            else
            {
                return new User[] { };
            }
        }

        /// <summary>
        /// The event speed is converted from kilometres to the output unit and truncated, not
        /// rounded, so a converted 57.9 shows as 57.
        /// </summary>
        private void UpdateSpeedStatus(double speed)
        {
            int convertedUnitsPerHour = (int)DispatchController.GPSController.DistanceConversion.Convert(speed, DistanceUnit.Kilometer);
            gpsSubscriberStatus.StatusText = convertedUnitsPerHour.ToString() + " " + DispatchController.GPSController.DistanceConversion.PerHourAbbreviation;
        }

        /// <summary>
        /// Keeps only placemarker labels, in HitTest's order.
        /// </summary>
        public List<LabeledMarkerGUI> HitTestPlacemarkers(int x, int y)
        {
            List<LabeledMarkerGUI> users = new List<LabeledMarkerGUI>();
            List<IRenderable> rendered = HitTest(x, y);
            foreach (IRenderable renderable in rendered)
            {
                if (renderable is LabeledMarkerGUI)
                {
                    users.Add((LabeledMarkerGUI) renderable);
                }
            }
            return users;
        }

        /// <summary>
        /// Keeps only user markers, in HitTest's order, so callers that take index 0 get the first
        /// marker of the reversed list.
        /// </summary>
        public List<UserMarker> HitTestUsers(int x, int y)
        {
            List<UserMarker> users = new List<UserMarker>();
            List<IRenderable> rendered = HitTest(x, y);
            foreach (IRenderable renderable in rendered)
            {
                if (renderable is UserMarker)
                {
                    users.Add((UserMarker) renderable);
                }
            }
            return users;
        }

        /// <summary>
        /// Reverses the root group's hit list, so index 0 is whatever the group reported last.
        /// </summary>
        public List<IRenderable> HitTest(int localx, int localy)
        {
            List<IRenderable> users = renderables.HitTest(localx, localy);
            users.Reverse();
            return users;
        }

        /// <summary>
        /// Converts the pixel to lat/lng and back; the casts drop any fractional pixel.
        /// </summary>
        private Point localizeMousePoint(int x, int y)
        {
            PointLatLng ptLatLng = map.FromLocalToLatLng(x, y);
            GPoint ptPoint = map.FromLatLngToLocal(ptLatLng);
            x = (int) ptPoint.X;
            y = (int) ptPoint.Y;

            return new Point(x, y);
        }

        public int ZoomMin
        {
            get { return map.MinZoom; }
            set { map.MinZoom = value; }
        }

        public int ZoomMax
        {
            get { return map.MaxZoom; }
            set { map.MaxZoom = value; }
        }

        /// <summary>
        /// The setter clamps to the map's range: 25 with a maximum of 20 gives 20, and 0.5 with a
        /// minimum of 1 gives 1.
        /// </summary>
        public double Zoom
        {
            get { return map.Zoom; }
            set { map.Zoom = Clamp(map.MinZoom, map.MaxZoom, value); }
        }

        /// <summary>
        /// Applies max first, then min, so a min above max returns min.
        /// </summary>
        private double Clamp(double min, double max, double value)
        {
            return Math.Max(Math.Min(value, max), min);
        }

        [Browsable(false)]
        public GMapProvider MapProvider
        {
            get { return map.MapProvider; }
            set { map.MapProvider = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GMapControl Map
        {
            get { return map; }
        }

        /// <summary>
        /// Adds all the given renderables in one locked call on the root group.
        /// </summary>
        public void AddRenderableRange(params IRenderable[] renderable)
        {
            if (renderables == null) throw new ArgumentNullException("Renderable cannot be null.");
            lock (renderables)
            {
                renderables.AddRange(renderable);
            }
        }

        public bool ContainsRenderable(IRenderable renderable)
        {
            lock (renderables)
            {
                return renderables.Contains(renderable);
            }
        }

        /// <summary>
        /// Null is rejected; anything else goes straight into the root group under its lock.
        /// </summary>
        public void AddRenderable(IRenderable render)
        {
            if (render == null)
            {
                throw new ArgumentNullException("Renderable cannot be null.");
            }
            lock (renderables)
            {
                renderables.Add(render);
            }
        }

        /// <summary>
        /// Empties only the user layers and gpsUserMap; placemarkers, overlays, parcels and
        /// addresses stay.
        /// </summary>
        public void ClearUsers()
        {
            lock (routeHistoryMarkers)
            {
                routeHistoryMarkers.Clear();
            }
            lock (users)
            {
                users.Clear();
            }
            lock (routes)
            {
                routes.Clear();
            }
            lock (gpsUserMap)
            {
                gpsUserMap.Clear();
            }

            TrackInvalid("ClearUsers");
        }

        /// <summary>
        /// Clears the root group and every layer, then re-adds the layer groups to the root so
        /// later additions to them are still drawn.
        /// </summary>
        private void hiddenClearRenderables()
        {
            lock (renderables)
            {
                renderables.Clear();
            }
            lock (routeHistoryMarkers)
            {
                routeHistoryMarkers.Clear();
            }
            lock (routes)
            {
                routes.Clear();
            }
            lock (users)
            {
                users.Clear();
            }
            lock (geofenceGroup)
            {
                geofenceGroup.Clear();
            }
            lock (imageOverlayGroup)
            {
                imageOverlayGroup.Clear();
            }
            lock (placeMarkers)
            {
                placeMarkers.Clear();
            }
            lock (ParcelsGroup)
            {
                ParcelsGroup.Clear();
            }
            lock (AddressesGroup)
            {
                AddressesGroup.Clear();
            }
            AddRenderableRange(routeHistoryMarkers, routes, users, placeMarkers, imageOverlayGroup, geofenceGroup, ParcelsGroup, AddressesGroup);
        }

        public void ClearRenderables()
        {
            hiddenClearRenderables();
        }

        /// <summary>
        /// Setting either value recentres at once; while true, ACTION_ADD route updates for the
        /// selected user recentre again.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Follow
        {
            get { return followUser; }
            set
            {
                followUser = value;
                CenterVisibleSubscribers();
            }
        }

        /// <summary>
        /// From another thread it runs through a blocking Invoke; on the UI thread it zooms to fit
        /// every visible subscriber that has a position.
        /// </summary>
        public void CenterVisibleSubscribers()
        {
            if (InvokeRequired)
            {
                UIHandler.Instance.Invoke(new MethodInvoker(() =>
                {
                    CenterVisibleSubscribers();
                }));
            }
            else
            {
                IEnumerable<User> users = SubscriberGPSVisibilityManager.GetVisibleUsers();

                CenterUsers(users);
            }
        }

        /// <summary>
        /// Kept on the root group, which uses it when it renders.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IComparer<IRenderable> RenderableSorter
        {
            get { return renderables.RenderSorter; }
            set { renderables.RenderSorter = value; }
        }

        /// <summary>
        /// Marks the selected user's route dirty and refreshes parcel and address colours before
        /// every render. Exceptions from rendering are logged and written to the console instead of
        /// escaping the paint handler.
        /// </summary>
        private void map_Paint(object sender, PaintEventArgs e)
        {
            RenderableGroup<RenderableGroup<HistoryEventMarker>> routeCpy = routeHistoryMarkers;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit; 
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GPSUserGUIData userData = GetGUIDataFor(SelectedUser);
            if (userData != null)
            {
                UserRouteGUI userRouteGUI = userData.RouteGUI;
                userRouteGUI.MarkDirty();
            }

            SetDrawColors();

            try
            {
                if (RenderableSorter != null) renderables.RenderSorter = RenderableSorter;
                Graphics gfx = e.Graphics;
                renderables.Render(gfx);
            }
            catch (Exception x)
            {
                FileLog.Error("While painting GPS Map: " + x);
                Console.WriteLine(x);
            }
        }

        /// <summary>
        /// Picks the satellite or road parcel colour from the provider's class name; any name
        /// containing satellite or hybrid counts as satellite. Without reverse-geocoding settings
        /// it returns before colouring. Every parcel gets the same 5-px round-joined pen, and every
        /// address a brush of the same colour, at alpha 50 while the mouse is down and 255
        /// otherwise.
        /// </summary>
        private void SetDrawColors()
        {
            string mapProviderName = map.MapProvider.GetType().Name.ToLower();

            bool isSatelliteMap = mapProviderName.Contains("satellite") || mapProviderName.Contains("hybrid");

            ReverseGeocodingSettings reverseGeocodingSettings = DispatchController?.GPSController?.Settings?.ReverseGeocoding;
            if (reverseGeocodingSettings == null)
            {
                // Without GPS settings the updater loads no parcels or addresses, so there is
                // nothing to colour.
                return;
            }
            int alpha = isMouseDown ? 50 : 255;
            Color penColor = Color.Black;

            if (isSatelliteMap)
            {
                penColor = Color.FromArgb(alpha, reverseGeocodingSettings.RenderParcel.SatelliteMapColor);
            }
            else
            {
                penColor = Color.FromArgb(alpha, reverseGeocodingSettings.RenderParcel.RoadMapColor);
            }

            Pen pen = new Pen(penColor, 5);
            Brush brush = new SolidBrush(penColor);

            pen.LineJoin = LineJoin.Round;

            foreach (IRenderable renderable in ParcelsGroup.ToArray())
            {
                ParcelRenderable parcelRenderable = renderable as ParcelRenderable;
                parcelRenderable.Pen = pen;
            }
            foreach (IRenderable renderable in AddressesGroup.ToArray())
            {
                AddressRenderable addressRenderable = renderable as AddressRenderable;
                addressRenderable.Brush = brush;
            }
        }

        /// <summary>
        /// Also gates UpdateStatusToolbar, which does nothing while the toolbar is hidden.
        /// </summary>
        public bool ShowStatusToolbar
        {
            get { return gpsSubscriberStatus.Visible; }
            set { gpsSubscriberStatus.Visible = value; }
        }

        /// <summary>
        /// Builds a standalone GPSUser from archived events and adds it to the map. Each GPS event
        /// becomes a one-point route when the next GPS event is seen, and the last one is added
        /// after the loop. Events A, B and C give routes and markers for A, B and C in that order.
        /// Non-GPS events are skipped, and the marker and MostRecentPoint end on the last GPS
        /// event.
        /// </summary>
        public void AddArchivedUser(User user, List<HistoryEventV2> list)
        {
            // Something weird like max Int32 seconds of history, so we can accept full route history of archives.
            RoutePath historyTracker = new RoutePath(2147483647);
            // Time trimming is turned off so old archived routes are kept.
            historyTracker.TrimRoutesByTime = false;
            GPSUser gpsUser = new GPSUser(user, historyTracker);
            CreateGUIForUser(gpsUser);
            GPSUserGUIData guiData = GetGUIDataFor(user);
            GPSHistoryEventV2 last = null;

            foreach (HistoryEventV2 evt in list)
            {
                if (evt is GPSHistoryEventV2)
                {
                    GPSHistoryEventV2 gpsEvt = (GPSHistoryEventV2) evt;
                    if (last != null)
                    {
                        List<TimestampGPSPoint> simulatedRoutePoints = new List<TimestampGPSPoint>(2);
                        simulatedRoutePoints.Add(new TimestampGPSPoint(last.lat, last.lon, last.timestamp, last));
                        GPSRoute route = new GPSRoute(simulatedRoutePoints);
                        AddMarkerFor(gpsUser, route);
                        gpsUser.RouteHistory.Add(route);
                    }
                    last = gpsEvt;
                }
            }

            List<TimestampGPSPoint> lastRoute = new List<TimestampGPSPoint>(2);
            lastRoute.Add(new TimestampGPSPoint(last.lat, last.lon, last.timestamp, last));

            GPSRoute lastSimulatedRoute = new GPSRoute(lastRoute);
            AddMarkerFor(gpsUser, lastSimulatedRoute);
            gpsUser.RouteHistory.Add(lastSimulatedRoute);

            guiData.UserMarker.Position = new PointLatLng(last.lat, last.lon);
            guiData.GPSUser.MostRecentPoint = new TimestampGPSPoint(last.lat, last.lon, last.timestamp, last);
        }

        /// <summary>
        /// Empties gpsUserMap, then every layer, and re-adds the layer groups to the root.
        /// </summary>
        public void Clear()
        {
            lock (gpsUserMap)
            {
                gpsUserMap.Clear();
            }
            ClearRenderables();
        }

        /// <summary>
        /// Reads name, status and address from the toolbar fields, so the copied text matches what
        /// is shown. The timestamp is printed in local time, and coordinates use up to five
        /// decimals with no trailing zeros: 12.3 stays 12.3 and 0.5 prints as .5.
        /// </summary>
        private string GetClipboardText()
        {
            GPSUserGUIData userData = GetGUIDataFor(SelectedUser);
            TimestampGPSPoint point = userData.GPSUser.MostRecentPoint;
            GPSHistoryEventV2 eventData = (GPSHistoryEventV2) point.State;

            string clipboardData = "";
            clipboardData += string.Format(TranslationTable.Translate("Subscriber") + ":  {0}", gpsSubscriberStatus.NameText) + Environment.NewLine;
            clipboardData += string.Format(TranslationTable.Translate("Status") + ":  {0}", gpsSubscriberStatus.StatusText) + Environment.NewLine;
            clipboardData += string.Format(TranslationTable.Translate("Address") + ":  {0}", gpsSubscriberStatus.AddressText) + Environment.NewLine;
            TimeSpan delta;
            DateTime now = DateTime.UtcNow;
            delta = now.Subtract(point.TimeStamp.ToUniversalTime());
            clipboardData += string.Format(TranslationTable.Translate("Last Updated") + ":  {0}  ({1} ago)", point.TimeStamp.ToLocalTime(), TimeSpanFormat.ToLongString(delta)) + Environment.NewLine;
            clipboardData += string.Format(TranslationTable.Translate("Position") + ":  ({0},{1})",
                point.Point.Lat.ToString("#.#####"), point.Point.Lng.ToString("#.#####")) + Environment.NewLine;

            return clipboardData;
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(GetClipboardText());
        }

        /// <summary>
        /// Opens Street View at the selected user's last event coordinates; any failure to start
        /// the URL shows a warning box.
        /// </summary>
        private void StreetViewButton_Click(object sender, EventArgs e)
        {
            GoogleStreetViewURLBuilder urlBuilder = new GoogleStreetViewURLBuilder();
            GPSUserGUIData userData = GetGUIDataFor(SelectedUser);
            if (userData != null)
            {
                TimestampGPSPoint point = userData.GPSUser.MostRecentPoint;
                GPSHistoryEventV2 evt = (GPSHistoryEventV2) point.State;
                urlBuilder.Lat = evt.lat;
                urlBuilder.Lon = evt.lon;
                try
                {
                    System.Diagnostics.Process.Start(urlBuilder.URL);
                }
                catch
                {
                    KryptonMessageBox.Show(TranslationTable.Translate("Unable to open URL to google street view."),
                        "Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// One-second refresh keeps the toolbar's Last Updated age and stop time current.
        /// </summary>
        private void statusToolbarTimer_Tick(object sender, EventArgs e)
        {
            UpdateStatusToolbar();
        }

        /// <summary>
        /// Releases the tooltip, popup and timer owned by components; the parameterless Dispose
        /// reaches this through base.Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The map's MinZoom and MaxZoom of 2 and Zoom of 0 set here are replaced
        /// by the constructor right after this runs, and the toolbar timer is enabled at once with
        /// a 1000 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            map = new GMapControl();
            tooltip = new ToolTip(components);
            rightclickPopup = new ContextMenuStrip(components);
            gpsSubscriberStatus = new GPSSubscriberStatusCtrl();
            statusToolbarTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // map
            // 
            map.Bearing = 0F;
            map.CanDragMap = true;
            map.Dock = DockStyle.Fill;
            map.EmptyTileColor = Color.Navy;
            map.FillEmptyTiles = true;
            map.GrayScaleMode = false;
            map.LevelsKeepInMemmory = 5;
            map.Location = new Point(0, 0);
            map.MarkersEnabled = true;
            map.MaxZoom = 2;
            map.MinZoom = 2;
            map.MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
            map.Name = "map";
            map.NegativeMode = false;
            map.PolygonsEnabled = true;
            map.RetryLoadTile = 0;
            map.RoutesEnabled = true;
            map.SelectedAreaFillColor = Color.FromArgb(33, 65, 105, 225);
            map.ShowTileGridLines = false;
            map.Size = new Size(818, 369);
            map.TabIndex = 0;
            map.Zoom = 0D;
            // 
            // rightclickPopup
            // 
            rightclickPopup.Font = new Font("Segoe UI", 9F);
            rightclickPopup.Name = "userSelectionPopup";
            rightclickPopup.Size = new Size(61, 4);
            // 
            // gpsSubscriberStatus
            // 
            gpsSubscriberStatus.AddressText = "";
            gpsSubscriberStatus.Dock = DockStyle.Bottom;
            gpsSubscriberStatus.LatLngText = "";
            gpsSubscriberStatus.Location = new Point(0, 369);
            gpsSubscriberStatus.Name = "gpsSubscriberStatus";
            gpsSubscriberStatus.NameText = "";
            gpsSubscriberStatus.Size = new Size(818, 73);
            gpsSubscriberStatus.StatusText = "";
            gpsSubscriberStatus.TabIndex = 2;
            gpsSubscriberStatus.UpdatedTimeText = "";
            // 
            // statusToolbarTimer
            // 
            statusToolbarTimer.Enabled = true;
            statusToolbarTimer.Interval = 1000;
            statusToolbarTimer.Tick += statusToolbarTimer_Tick;
            // 
            // GPSMapControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(map);
            Controls.Add(gpsSubscriberStatus);
            DoubleBuffered = true;
            Name = "GPSMapControl";
            Size = new Size(818, 442);
            ResumeLayout(false);
        }
    }
}
