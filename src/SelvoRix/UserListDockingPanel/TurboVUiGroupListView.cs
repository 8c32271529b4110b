/*
 * Shows dispatch subscribers grouped in tabbed pages, with an "All" group holding every user, and
 * keeps each row's icons and GPS toggles in step with a user provider and a GPS visibility
 * manager. Status data enters through ReloadList, which rebuilds everything from the provider, or
 * through the provider's change and remove events. Both paths go through GetOrCreateSubscriber and
 * UpdateSubscriberItem. Each group page carries an eye-header spacer and a GPS toggle button whose
 * Tag is the page's list view; clicking it pushes visibility for all that page's subscribers to
 * the manager and recomputes every page's toggle. Setting the provider, the license manager, a
 * non-null visibility manager or ShowPersistentUsersOnly triggers a full reload.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using TurboVUi;
using SubscriberListControl;

using DispatchCore;
using DispatchCore.UserManager;
using System.Collections;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using TurboVUiAudioLib;
using System.Collections.Concurrent;
using GPSHandler;
using ComponentFactory.Krypton.Navigator;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using System.Timers;

#endregion
namespace SelvoRix.UserListDockingPanel
{
    public class TurboVUiGroupListView : SubscriberGroupListView
    {

        /// <summary>
        /// gps visible tag
        /// </summary>
        public const string GPS_TAG = "gps_visible";
        /// <summary>
        /// Name of the group every new subscriber joins first; GetGroupOrder puts it at the front
        /// of the group order.
        /// </summary>
        private const string AllGroupName = "All";

        public event AddSubscriberItem SubscriberItemAdded;
        public event SubsriberIconClickedDel OnSubscriberStatusUIClicked;

        /// <summary>
        /// Backing field for GPSVisibilityManager; while it is null, UpdateSubscriberItem adds no
        /// GPS indicator.
        /// </summary>
        private GPSHandler.SubscriberGPSVisibilityManager gpsVisibilityManager = null;

        private IUserProvider userProvider;
        /// <summary>
        /// The manager that controls GPS license uses
        /// </summary>
        private GPSLicenseManager gpsLicenseManager = null;
        /// <summary>
        /// Copied onto each group's list view; groups created later pick it up in
        /// TurboVUiGroupListView_OnGroupCreated.
        /// </summary>
        private bool allowSingleClickSelection = false;
        public event System.EventHandler<GPSVisibilityChanged> OnGPSVisibilityChanged;
        /// <summary>
        /// Images are loaded before the provider is set because the UserProvider setter reloads the
        /// list, and UpdateSubscriberItem builds icons from these properties. The empty provider
        /// gives the control a provider from the start, since the setter rejects null.
        /// </summary>
        public TurboVUiGroupListView()
        {
            base.OnGroupCreated += new GroupCreated(TurboVUiGroupListView_OnGroupCreated);
            base.OnGroupRemoved += new GroupRemoved(TurboVUiGroupListView_OnGroupRemoved);
            UserGroupImage = CommonImages.GetImage(CommonImageEnum.UserGroup);
            UserAvailableImage = CommonImages.GetImage(CommonImageEnum.DesktopAccessUserAvailable);
            UserUnavailableImage = CommonImages.GetImage(CommonImageEnum.DesktopAccessUserUnavailable);
            MobileAppUserAvailableImage = CommonImages.GetImage(CommonImageEnum.MobileAppUserAvailable);
            MobileAppUserUnavailableImage = CommonImages.GetImage(CommonImageEnum.MobileAppUserUnavailable);
            UserRecieveCallImage = CommonImages.GetImage(CommonImageEnum.ReceivingMessages, 21);
            UserTransmitCallImage = CommonImages.GetImage(CommonImageEnum.SpeakingMessages, 21);
            UserHangtimeImage = CommonImages.GetImage(CommonImageEnum.HeadsetMessage, 21);
            UserEmergencyImage = CommonImages.GetImage(CommonImageEnum.EmergencyMessage, 21);
            UserCallAlertImage = CommonImages.GetImage(CommonImageEnum.CallAlert, 21);

            GPSVisible = CommonImages.GetImage(CommonImageEnum.GPSVisible, 24, Color.FromArgb(50, 50, 50), 0.8f);
            GPSNotVisible = CommonImages.GetImage(CommonImageEnum.GPSNotVisible, 24, Color.FromArgb(50, 50, 50), 0.8f);
            GPSVisibleIndeterminate = CommonImages.GetImage(CommonImageEnum.GPSVisibleIndeterminite, 24);

            // The search page gets the same status-click relay and GPS button specs as group
            // pages.
            searchList.OnSubscriberStatusUIClicked += new SubsriberIconClickedDel(SubscriberListView_OnSubscriberStatusUIClicked);
            AddButtonSpecs(searchListPage, searchList);
            UserProvider = new EmptyUserProvider();
        }

        /// <summary>
        /// Chains to the default constructor, so the empty provider is set first and then replaced;
        /// the setter detaches it and reloads again from the given list.
        /// </summary>
        public TurboVUiGroupListView(DispatchSubscriberList list) : this()
        {
            UserProvider = new AllUsersProvider(list);
        }


        private bool showPersistentUsersOnly = false;
        public bool ShowPersistentUsersOnly {
            get {
                return showPersistentUsersOnly;
            }
            // Changing the value rebuilds the whole list.
            set {
                showPersistentUsersOnly = value;
                ReloadList();
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image GPSVisible { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image GPSNotVisible { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image GPSVisibleIndeterminate { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserGroupImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserAvailableImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserUnavailableImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image MobileAppUserAvailableImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image MobileAppUserUnavailableImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserRecieveCallImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserTransmitCallImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserHangtimeImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserEmergencyImage { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserCallAlertImage { get; set; }

        /// <summary>
        /// Rebuilds from scratch. It clears rows and groups, creates or updates a row per provider
        /// status, recomputes groups and GPS toggles, then applies the group order. Any exception
        /// is caught and dropped, so a failure partway leaves whatever was added so far.
        /// </summary>
        public void ReloadList()
        {
            try {
                ClearSubscribersAndGroups();

                // Statuses without a user yield no row and are skipped.
                foreach(DispatchSubscriberStatus status in UserProvider.GetAllUserStatus()) {
                  var item = GetOrCreateSubscriber(status);
                  if(item != null) {
                    UpdateSubscriberItem(item, status);
                  }
                }
                UpdateAllGroups();

                //Get Contact Manager group order and append "All" to groups list
                this.GroupOrderList = GetGroupOrder();
            }catch(Exception) {

            }

        }

        /// <summary>
        /// For a provider order of { "A", "B" } this returns { "All", "A", "B" }.
        /// </summary>
        private string[] GetGroupOrder() {
          return new[] { AllGroupName }.Concat(UserProvider.GetGroupOrder()).ToArray();
        }
        

        /// <summary>
        /// Status events that arrive before the control is created are ignored; a later ReloadList
        /// reads the provider again.
        /// </summary>
        private void userProvider_OnStatusChange(DispatchSubscriberStatus status)
        {
            if(Created)
            {
              var item = GetOrCreateSubscriber(status);
              if(item != null) {
                UpdateSubscriberItem(item, status);
              }
            }
        }
  
        /// <summary>
        /// Removes the row for the user if one exists; unknown users are ignored.
        /// </summary>
        private void userProvider_OnStatusRemove(TurboVUi.User user)
        {
          var item = GetSubscriberItem(user);
          if(item != null) {
            RemoveSubscriber(item);
          }
        }

        /// <summary>
        /// Returns the existing row for the status's user, or builds one, adds it to "All" and then
        /// to each of the status's groups, and raises SubscriberItemAdded. Returns null when the
        /// status or its user is null. An existing row is returned as is, so its group membership
        /// isn't revisited here.
        /// </summary>
        private SubscriberItem GetOrCreateSubscriber(DispatchSubscriberStatus status)
        {
            if(status != null) {
                var user = status.User;
                if(user != null) {
                    var item = GetSubscriberItem(user);
                    if(item == null) {
                        item = new SubscriberItem(user);
                        AddSubscriber(AllGroupName, item);
                        SubscriberGroup allGroup = GetGroupByName(AllGroupName);
                        // Adding may create the "All" group, so the stored ShowAllGroup value is
                        // applied again here.
                        allGroup.Visible = showAllGroup;
                        ButtonSpecAny spec = GetGPSVisibilitySpec(allGroup.KryptonPage);
                        // Reveals the All page's GPS toggle as soon as one licensed user joins, or
                        // a mobile client when mobile clients are shown; this line only ever shows
                        // it.
                        if(!spec.Visible && this.GPSLicenseManager != null && (this.GPSLicenseManager.IsUserLicensed(item.User) || _showMobileClientsInSubscriberGrid && user.isClient)) {
                            spec.Visible = true;
                        }
                        foreach(string groupName in status.GroupNames) {
                            AddSubscriber(groupName, item);
                        }
                        OnSubscriberItemAdded(item);
                    }
                    return item;
                }
            }
            return null;
        }

        protected void OnSubscriberItemAdded(SubscriberItem item)
        {
            if(SubscriberItemAdded != null) {
                SubscriberItemAdded(this, item);
            }
        }

        /// <summary>
        /// Serializes UpdateSubscriberItem so two updates don't interleave their clear-then-insert
        /// of status icons.
        /// </summary>
        private readonly object updateItemLock = new object();
        /// <summary>
        /// Tags on the indicators this class creates; ClearPredefinedItems removes only icons
        /// carrying one of these or GPS_TAG and leaves all others in place.
        /// </summary>
        private string ReceivingTag = "rxCallTag";
        private string TransmittingTag = "txCallTag";
        private string HangtimeTag = "hangtimeTag";
        private string EmergencyTag = "userEmergencyTag";
        private string CallAlertTag = "userCallAlertTag";

        /// <summary>
        /// Rebuilds a row's main icon and its predefined status indicators from a status, then
        /// refreshes the row. The main icon is the group image for groups; otherwise it is the
        /// available or unavailable image from the mobile-app set or the desktop set. Receiving,
        /// transmitting and hangtime are exclusive in that priority, so a status that is both
        /// receiving and transmitting shows only the receive icon. Emergency and call alert are
        /// added independently.
        /// </summary>
        private void UpdateSubscriberItem(SubscriberItem item, DispatchSubscriberStatus status) {
            lock(updateItemLock)
            {
                var user = status.User;
                if (user != null)
                {
                    // Copies the latest name onto the row's existing user object.
                    item.User.name = status.User.name;
                }

                if(item.User.isGroup)
                {
                    item.Icon = new StatusIndicatorImage(UserGroupImage);
                }
                else 
                {
                    if(item.User.isClient) {
                        if(status.IsAvailable)
                            item.Icon = new StatusIndicatorImage(MobileAppUserAvailableImage);
                        else
                            item.Icon = new StatusIndicatorImage(MobileAppUserUnavailableImage);
                    }
                    else {
                        if(status.IsAvailable)
                            item.Icon = new StatusIndicatorImage(UserAvailableImage);
                        else
                            item.Icon = new StatusIndicatorImage(UserUnavailableImage);
                    }
                }

                // Clearing first keeps repeated updates from stacking duplicate indicators.
                ClearPredefinedItems(item.StatusIcons);

                List<IStatusIndicatorUI> indicators = new List<IStatusIndicatorUI>();

                if(status.IsReceiving) {
                    var indicator = new StatusIndicatorImage(UserRecieveCallImage) { Tag = ReceivingTag, RenderOrder = 1 };
                    indicators.Add(indicator);
                }
                else
                if(status.IsTransmitting) {
                    var indicator = new StatusIndicatorImage(UserTransmitCallImage) { Tag = TransmittingTag, RenderOrder = 2 };
                    indicators.Add(indicator);
                }
                else
                if(status.IsHangtime) {
                    var indicator = new StatusIndicatorImage(UserHangtimeImage) { Tag = HangtimeTag, RenderOrder = 3 };
                    indicators.Add(indicator);
                }

                if(status.HasEmergency) {
                    var indicator = new StatusIndicatorImage(UserEmergencyImage) { RenderOrder = 4, Tag = EmergencyTag };
                    indicators.Add(indicator);
                }

                if(status.HasCallAlert) {
                    var indicator = new StatusIndicatorImage(UserCallAlertImage) { RenderOrder = 5, Tag = CallAlertTag };
                    indicators.Add(indicator);
                }
                
                // A radio gets the GPS indicator when it is licensed. When mobile clients are
                // shown, a mobile client gets it only with a non-zero position: latitude 0 and
                // longitude 0 hides it even if the client is licensed.
                bool showGPS = false;
                if(GPSVisibilityManager != null) {
                    if(!user.isGroup && user.isMototrboRadio && IsGPSLicensed(user)) {
                        showGPS = true;
                    }
                    if(_showMobileClientsInSubscriberGrid && item.User.isClient) {
                        if(status.Latitude == 0 && status.Longitude == 0) {
                            showGPS = false;
                        }
                        else {
                            showGPS = true;
                        }
                    }
                }

                if (showGPS) {
                    // Prevents adding a second GPS indicator when one with the tag is already
                    // present.
                    bool contains = ContainsIndicatorWithTag(GPS_TAG, item.StatusIcons);

                    if (!contains) {
                        bool isGpsVisible = GPSVisibilityManager.IsVisible(item.User);
                        // Starts checked or unchecked from the manager's current visibility for
                        // the user, and has the lowest RenderOrder of the predefined indicators.
                        var gpsIndicator = new CheckStatusIndicatorUI(GPSVisible, GPSNotVisible, isGpsVisible) { RenderOrder = 0, Tag = GPS_TAG };
                        indicators.Add(gpsIndicator);
                    }
                }
                // New indicators go to the front of StatusIcons, ahead of any icons this class
                // doesn't own.
                item.StatusIcons.InsertRange(0, indicators);
            }
            // The refresh runs after the lock is released.
            item.Refresh();

        }

        /// <summary>
        /// Compares string tags by value; non-string tags never match.
        /// </summary>
        private bool ContainsIndicatorWithTag(string tag, IEnumerable<IStatusIndicatorUI> collection) {
            foreach (var item in collection)
            {
                var indicatorUI = item as AbstractStatusIcon;
                if(indicatorUI.Tag is string) {
                    string itemTag = (string)indicatorUI.Tag;
                    if (tag == itemTag)
                        return true;
                }
            }
            return false;
        }

        
        /// <summary>
        /// False when no license manager is set.
        /// </summary>
        private bool IsGPSLicensed(TurboVUi.User user) {
            return this.GPSLicenseManager != null && this.GPSLicenseManager.IsUserLicensed(user);
        }

        private void ClearPredefinedItems(List<IStatusIndicatorUI> icons) {
          string[] predefinedTags = new[] { ReceivingTag, TransmittingTag, HangtimeTag, EmergencyTag, CallAlertTag, GPS_TAG };
          // The matches are copied to an array before removal, so the list isn't modified while
          // the query enumerates it.
          IStatusIndicatorUI[] itemsToRemove = icons.Where(s => predefinedTags.Contains(s.Tag)).ToArray();
          foreach (var item in itemsToRemove)
          {
            icons.Remove(item);
          }
        }


        /// <summary>
        /// Moves the visibility-changed subscription from the old manager to the new one, so events
        /// aren't handled twice. Only a non-null manager triggers a reload, so clearing it leaves
        /// the current GPS indicators until rows are next updated.
        /// </summary>
        public GPSHandler.SubscriberGPSVisibilityManager GPSVisibilityManager {
            get { return gpsVisibilityManager; }
            set {
                if(gpsVisibilityManager != null) {
                    gpsVisibilityManager.OnGPSVisibilityChanged -= gpsVisibilityManager_OnGPSVisibilityChanged;
                }
                gpsVisibilityManager = value;
                if(gpsVisibilityManager != null)
                {
                    gpsVisibilityManager.OnGPSVisibilityChanged += gpsVisibilityManager_OnGPSVisibilityChanged;
                    ReloadList();
                }
            }
        }

      /// <summary>
      /// When a user's visibility changes, recomputes every page toggle and rebuilds that user's
      /// row from the provider's current status, if both the row and the status exist.
      /// </summary>
      private void gpsVisibilityManager_OnGPSVisibilityChanged(object sender, GPSVisibleChangedEvent e)
      {
        var user = e.User;
        var item = GetSubscriberItem(user);
        UpdateGroupButtonSpecs();
        var status = UserProvider.GetUserStatus(user);
        if(item != null && status != null){
          UpdateSubscriberItem(item, status);
        }
      }

      /// <summary>
      /// Specifies whether the All group should be displayed in the list. Group must be in the list before set or will be ignored
      /// </summary>
      public bool ShowAllGroup {
            get { return showAllGroup; }
            // The value is stored either way and applied when GetOrCreateSubscriber next adds a
            // user.
            set {
                showAllGroup = value;
                SubscriberGroup allGroup = GetGroupByName(AllGroupName);
                if(allGroup != null) {
                    allGroup.Visible = value;
                }
            }
        }

      /// <summary>
      /// Rejects null. It detaches the old provider's status events before attaching the new one's,
      /// so a replaced provider no longer updates rows, then rebuilds the list from the new
      /// provider.
      /// </summary>
      public IUserProvider UserProvider
      {
        get { return userProvider; }
        set
        {
          if (value == null) throw new System.ArgumentNullException("User provider cannot be null");

          if (userProvider != null)
          {
            userProvider.OnStatusChange -= this.userProvider_OnStatusChange;
            userProvider.OnStatusRemove -= this.userProvider_OnStatusRemove;
          }

          userProvider = value;

          userProvider.OnStatusChange += this.userProvider_OnStatusChange;
          userProvider.OnStatusRemove += this.userProvider_OnStatusRemove;

          ReloadList();

        }

      }
      /// <summary>
      /// When true, mobile clients get GPS indicators according to their coordinates and can reveal
      /// the All page's toggle; it starts false.
      /// </summary>
      private  bool _showMobileClientsInSubscriberGrid = false;

        /// <summary>
        /// Each time the base recomputes groups, the GPS toggles are recomputed too, so membership
        /// changes show on the page buttons.
        /// </summary>
        protected override void UpdateAllGroups() {
            base.UpdateAllGroups();
            UpdateGroupButtonSpecs();

        }
        /// <summary>
        /// For each page, shows the GPS toggle only if a visibility manager is set and at least one
        /// subscriber is licensed. It then sets the toggle's image and check state from the
        /// combined visibility of the licensed subscribers. Unlicensed subscribers, mobile clients
        /// included, don't count here.
        /// </summary>
        private void UpdateGroupButtonSpecs() {
            var groups = GetAllGroups();

           
                foreach (var group in groups) {                  
                    var subscribers = group.SubscriberListView.GetAllSubscribers();

                    bool show = false;
                    if (GPSVisibilityManager != null)
                    {
                       
                        foreach (var subscr in subscribers)
                        {
                            var user = subscr.User;
                            if (this.GPSLicenseManager != null && this.GPSLicenseManager.IsUserLicensed(user))
                            {
                                show = true;
                                break;
                            }
                        }
                    }
                    SetGPSVisibilitySpecVisible(group.KryptonPage, show);

                    // Null means mixed. For licensed users that are visible, visible and hidden,
                    // the state becomes true, stays true, then hits a mismatch that resets it to
                    // null and stops the scan, so the indeterminate image is shown unchecked.
                    bool? combinedState = null;

                    if (show)//skip if not visible
                    {
                        foreach (var subscr in subscribers)
                        {
                            var user = subscr.User;
                            if (this.GPSLicenseManager.IsUserLicensed(user))
                            {
                                bool isVisible = GPSVisibilityManager.IsVisible(user);
                                if (combinedState == null)
                                {
                                    combinedState = isVisible;
                                }
                                else if (combinedState.Value != isVisible)
                                {
                                    combinedState = null;
                                    break;
                                }
                            }
                        }
                        var spec = GetGPSVisibilitySpec(group.KryptonPage);
                        if (combinedState.HasValue)
                        {
                            if (combinedState.Value)
                            {
                                spec.Checked = ButtonCheckState.Checked;
                                spec.Image = GPSVisible;
                            }
                            else
                            {
                                spec.Checked = ButtonCheckState.Unchecked;
                                spec.Image = GPSNotVisible;
                            }
                        }
                        else
                        {
                            spec.Image = GPSVisibleIndeterminate;
                            spec.Checked = ButtonCheckState.Unchecked;
                        }
                    }
                }
          
        }
        /// <summary>
        /// Detaches the handlers added in TurboVUiGroupListView_OnGroupCreated and AddButtonSpecs;
        /// removing a newly built delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        private void TurboVUiGroupListView_OnGroupRemoved(SubscriberGroup group) {
            group.SubscriberListView.OnSubscriberStatusUIClicked -= new SubsriberIconClickedDel(SubscriberListView_OnSubscriberStatusUIClicked);
            foreach (var item in group.KryptonPage.ButtonSpecs)
            {
                item.Click -= new EventHandler(spec_Click);
            }
        }

        /// <summary>
        /// Changing the license manager reloads, so GPS indicators and toggles reflect the new
        /// licenses.
        /// </summary>
        public GPSLicenseManager GPSLicenseManager {
            get { return gpsLicenseManager; }
            set { 
                gpsLicenseManager = value;
                ReloadList();
            }
        }

        private void SetGPSVisibilitySpecVisible(KryptonPage page, bool showSpec) {
            ButtonSpecAny spec = GetGPSVisibilitySpec(page);
            spec.Visible = showSpec;
        }

        /// <summary>
        /// Finds the toggle by its Tag being a SubscriberListView; the spacer has no tag and is
        /// skipped, and null is returned when no toggle exists.
        /// </summary>
        private ButtonSpecAny GetGPSVisibilitySpec(KryptonPage page) {
            foreach(var spec in page.ButtonSpecs)
            {
                if(spec.Tag is SubscriberListView) {
                    return spec;
                }
            }
            return null;
        }
        /// <summary>
        /// Adds a disabled eye-header image as a label, then the GPS toggle. The toggle starts
        /// checked and hidden and keeps the page's list view in its Tag, so spec_Click knows which
        /// subscribers to change.
        /// </summary>
        private void AddButtonSpecs(KryptonPage page, SubscriberListView view) {

            ButtonSpecAny spacer = new ButtonSpecAny();
            spacer.Enabled = ButtonEnabled.False;
            spacer.Visible = true;
            spacer.Image = CommonImages.GetImage(CommonImageEnum.EyeHeader);
            page.ButtonSpecs.Add(spacer);

            var spec = new ButtonSpecHeaderGroup();
            spec.Checked = ButtonCheckState.Checked;
            spec.Tag = view;
            spec.Image = GPSVisible;
            spec.Click += new EventHandler(spec_Click);
            spec.Visible = false;
            page.ButtonSpecs.Add(spec);

        }

        /// <summary>
        /// Pushes the value to every existing group; new groups copy it when they are created.
        /// </summary>
        public bool AllowSingleClickSelection {
            get { return allowSingleClickSelection; }
            set {
                allowSingleClickSelection = value;
                foreach(var subGroup in GetAllGroups()) {
                    subGroup.SubscriberListView.AllowSingleClickCheck = value;
                }
            }
        }

        /// <summary>
        /// Wires each new group to relay status clicks, copies the single-click setting to it and
        /// gives its page the GPS button specs.
        /// </summary>
        private void TurboVUiGroupListView_OnGroupCreated(SubscriberGroup group) {
            group.SubscriberListView.OnSubscriberStatusUIClicked += new SubsriberIconClickedDel(SubscriberListView_OnSubscriberStatusUIClicked);
            group.SubscriberListView.AllowSingleClickCheck = AllowSingleClickSelection;
            var page = group.KryptonPage;
            
            AddButtonSpecs(page, group.SubscriberListView);
        }
        /// <summary>
        /// Re-raises a row's status-icon click from any group, or from the search list, as this
        /// control's own event.
        /// </summary>
        private void SubscriberListView_OnSubscriberStatusUIClicked(SubscriberItem item, IStatusIndicatorUI icon) {
            if (OnSubscriberStatusUIClicked != null)
            {
                OnSubscriberStatusUIClicked(item, icon);
            }
        }

        /// <summary>
        /// Applies one visibility to all given users through the manager, which must be set, and
        /// raises OnGPSVisibilityChanged with the same users. It then recomputes groups so every
        /// page toggle shows the new uniform or mixed state.
        /// </summary>
        private void FireGPSVisibilityChangedFor(SubscriberItem[] subscribers, bool isGPSVisible)
        {
            List<TurboVUi.User> users = new List<TurboVUi.User>();
            foreach(var sub in subscribers){
                users.Add(sub.User);
            }

            GPSVisibilityManager.SetVisibilityForRange(users, isGPSVisible);
            if (OnGPSVisibilityChanged != null) {
                GPSVisibilityChanged args = new GPSVisibilityChanged(users, isGPSVisible);
                OnGPSVisibilityChanged(this, args);
            }

            UpdateAllGroups();
        }

      /// <summary>
      /// Reads the toggle's Checked state as it stands when the click is handled, sets the image to
      /// match and applies that visibility to every subscriber on the page. Clicks from specs
      /// without a list view in their Tag are ignored.
      /// </summary>
      private void spec_Click(object sender, EventArgs e) {
         var spec = sender as ButtonSpecAny;
         if(spec != null)
         {
             SubscriberListView subscriberView = spec.Tag as SubscriberListView;
             if (subscriberView != null)
             {
                 bool isVisible = spec.Checked == ButtonCheckState.Checked;
                 if (isVisible)
                     spec.Image = GPSVisible;
                 else
                     spec.Image = GPSNotVisible;

                 var subscribers = subscriberView.GetAllSubscribers();
                 FireGPSVisibilityChangedFor(subscribers, isVisible);
             }
         }
      }

        /// <summary>
        /// Starts true, so the All group is shown unless ShowAllGroup is set to false.
        /// </summary>
        private bool showAllGroup = true;

    }
}
