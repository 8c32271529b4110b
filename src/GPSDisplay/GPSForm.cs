/*
 * Puts a map under a ribbon whose buttons zoom, switch map type, jump to view presets, request a
 * GPS locate, send text and push-to-talk, working either on the map or on a dispatch control. The
 * dispatch control lives on the map itself, so the form and the map share one. Its setter moves
 * the selected-user subscription, loads map types and presets from the GPS controller and applies
 * license visibility. Selected-user changes turn the user buttons on or off through
 * UserControlsEnabled, with text kept off for client users. Placemarker events from the map are
 * mirrored into the preset button, and quick report requests are passed on through
 * OnReportRequest.
 */
using System;
using TurboVUi;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET;
using SelvoRix;
using GMap.NET.WindowsForms.Markers;
using System.Drawing.Drawing2D;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;

namespace GPSDisplay
{
    public partial class GPSForm : Form
    {
        /// <summary>
        /// Pressed-state back color of the PTT button, read after the constructor has styled it as
        /// a ribbon button.
        /// </summary>
        private Color pttBack;
        /// <summary>
        /// Built in code instead of by the designer, since it needs the controller's immediate
        /// location requester.
        /// </summary>
        private LocationRequestRibbonButton btnGPSLocate;
        bool userControlsEnabled;
        
        /// <summary>
        /// Raised with the same report and number the map's OnQuickReportRequested supplies.
        /// </summary>
        public event Action<QuickReport, int> OnReportRequest;

        /// <summary>
        /// With no controller, DispatchControl stays null, the locate button gets a null requester
        /// and the user buttons stay disabled.
        /// </summary>
        public GPSForm() : this(null) {}
        public GPSForm(DispatchController controller)
        {
            InitializeComponent();
            map.ShowLastUpdated = true;
            map.ShowPlacemarkerRightClickOptions = true;
            map.OnAllPlacemarkerCleared += new AllPlacemarkerCleared(map_OnAllPlacemarkerCleared);
            map.OnPlacemarkerAdded += new PlacemarkerAdded(map_OnPlacemarkerAdded);
            map.OnPlacemarkerRemoved += new PlacemarkerRemoved(map_OnPlacemarkerRemoved);

            // The requester is null when no controller is given.
            btnGPSLocate = new LocationRequestRibbonButton("GPS Locate", controller != null ? controller.GPSImmediateLocationRequester : null, this);
            // Index 0 places the locate button before Text and the PTT wrapper in the same triple.
            mainTriple.Items.Insert(0, btnGPSLocate);
            btnGPSLocate.Click += new EventHandler(gpsMapButton_Click);

            // These runtime images replace the ones the designer set on btnText and btnPTT.
            KryptonUtil.StyleAsRibbonButton(btnPTT);
            Image micImg = CommonImages.GetImage(CommonImageEnum.MicMute, 32);
            Image connectImg = CommonImages.GetImage(CommonImageEnum.Connect, 32);
            btnText.ImageLarge = micImg;
            btnPTT.Values.Image = connectImg;

            map.ZoomMin = 1;
            map.ZoomMax = 20;

            if (controller != null)
            {
                // Going through the DispatchControl setter also loads map types, presets and
                // license visibility.
                DispatchControl = new DefaultDispatchControl(controller);
                DispatchControl.OnSelectedUserChanged += new OnSelectedUserChangedDel(DispatchController_OnSelectedUserChanged);
            }
            // Read after StyleAsRibbonButton, so it holds the styled color, not the designer
            // default.
            pttBack = btnPTT.StatePressed.Back.Color1;
            // This disables the user buttons even if the setter just enabled them; GPSForm_Shown
            // enables them again when a user is selected.
            UserControlsEnabled = false;
            Shown += new EventHandler(GPSForm_Shown);

            FormClosing += new FormClosingEventHandler(GPSForm_FormClosing);
            btnMapTypes.OnMapTypeSelected += new MapTypeSelected(mapTypeDropButton1_OnMapTypeSelected);
            btnViewPresets.OnPresetSelected += new PresetSelected(btnViewPresets_OnPresetSelected);
            map.OnQuickReportRequested += new Action<QuickReport, int>(map_OnQuickReportRequested);
        }

        void map_OnQuickReportRequested(QuickReport arg1, int arg2)
        {
            // Forwards only when something has subscribed.
            if (OnReportRequest != null)
                OnReportRequest(arg1, arg2);
        }

        void map_OnPlacemarkerRemoved(PlacemarkerData data)
        {
            btnViewPresets.RemovePlacemarker(data);
        }

        void map_OnPlacemarkerAdded(PlacemarkerData data)
        {
            btnViewPresets.AddPlacemarker(data);
        }

        void map_OnAllPlacemarkerCleared()
        {
            btnViewPresets.ClearPlacemarkerData();
        }

        #region Map

        void gpsMapButton_Click(object sender, EventArgs e)
        {
            // Locating needs a selected user; without one the user only gets a warning.
            User sel = DispatchControl.SelectedUser;
            if (sel != null)
            {
                DispatchControl.AsyncImmediateGPSLocate(sel);
            }
            else
            {
                KryptonMessageBox.Show(this, "No user selected.", "User Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void BlinkUser(User user, int secondsToBlink)
        {
            map.BlinkUser(user, secondsToBlink);
        }

        public void CenterUser(User user)
        {
            map.CenterUser(user);
        }

        public void SelectUser(User user)
        {
            map.SelectedUser = user;
        }



        public void CenterUsers(User[] users)
        {
            map.CenterUsers(users);
        }

        #endregion
        
        void GPSForm_Shown(object sender, EventArgs e)
        {
            // Close is called when no map types are configured, but the rest of this handler still
            // runs afterwards.
            if (DispatchControl != null && DispatchControl.GPSController.MapTypes.Length == 0)
            {
                KryptonMessageBox.Show(this, "No map types are configured for GPS.", "GPS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }

            // Leaves QATLocation at BelowRibbon, the value the designer set, after changing it
            // twice.
            ribbon.QATLocation = QATLocation.AboveRibbon;
            ribbon.QATLocation = QATLocation.BelowRibbon;
            
            if (DispatchControl != null)
            {
                User sel = this.DispatchControl.SelectedUser;
                if (sel != null)
                {
                    UserControlsEnabled = true;
                    // Client users can be located and called but not texted.
                    if (sel.isClient)
                    {
                        btnText.Enabled = false;
                    }
                }
                else
                {
                    userControlsEnabled = false;
                }
            }
        }
        void btnViewPresets_OnPresetSelected(ViewItem preset)
        {
            map.GoToPreset(preset);
        }

        void mapTypeDropButton1_OnMapTypeSelected(MapType mapType)
        {
            map.MapType = mapType;
        }

        void GPSForm_FormClosing(object sender, FormClosingEventArgs e)
        {
       
        }

        /// <summary>
        /// Hidden from the designer's property grid; the value is stored on the map, not on the
        /// form.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDispatchControl DispatchControl
        {
            get 
            {
                return map.DispatchController;
            }
            set
            {
                // Unsubscribes from the old controller first so it no longer drives this form.
                if (map.DispatchController != null)
                {
                    map.DispatchController.OnSelectedUserChanged -= new OnSelectedUserChangedDel(DispatchController_OnSelectedUserChanged);
                }
                map.DispatchController = value;
                if (map.DispatchController != null)
                {
                    map.DispatchController.OnSelectedUserChanged += new OnSelectedUserChangedDel(DispatchController_OnSelectedUserChanged);
                    if (map.DispatchController.SelectedUser != null)
                    {
                        UserControlsEnabled = true;
                        if (map.DispatchController.SelectedUser.isClient)
                        {
                            btnText.Enabled = false;
                        }
                    }
                    else
                    {
                        UserControlsEnabled = false;
                    }
                    GPSHandler.IGPSControl gpsController = map.DispatchController.GPSController;
                    // The map takes its type from the button, so both show the controller's
                    // selected type.
                    btnMapTypes.MapTypes = gpsController.MapTypes;
                    btnMapTypes.SelectedMapType = gpsController.SelectedMapType;
                    map.MapType = btnMapTypes.SelectedMapType;

                    btnViewPresets.Presets = gpsController.GetGPSViewPresets().ToArray();
                    // With no presets, SelectedPreset keeps its earlier value (null from the
                    // designer on the first set), and that value is passed to GoToPreset.
                    if (btnViewPresets.Presets.Length > 0)
                    {
                        btnViewPresets.SelectedPreset = btnViewPresets.Presets[0];
                    }
                   
                    map.GoToPreset(btnViewPresets.SelectedPreset);
                    

                    UpdateForLicense();
                }
            }
        }

        /// <summary>
        /// Shows or hides the PTT wrapper and the text button from the license flags; a null
        /// license leaves both unchanged.
        /// </summary>
        private void UpdateForLicense()
        {
            if (DispatchControl != null)
            {
                DispatchLicenseSettings lic = DispatchControl.GetLicense();
                if (lic != null)
                {
                    btnPTTWrapper.Visible = lic.VoiceOption;
                    btnText.Visible = lic.TextOption;
                }
            }
        }

        void DispatchController_OnSelectedUserChanged(User user, SharedClientProperties assignedChannel)
        {
            // A null user means nothing is selected, so all user buttons are turned off.
            if (user != null)
            {
                UserControlsEnabled = true;
                if (user.isClient)
                {
                    btnText.Enabled = false;
                    
                }
            }
            else
            {
                UserControlsEnabled = false;
            }
            // Keeps the map's selection in step with the dispatch controller's.
            map.SelectedUser = user;
        }

        public void LoadOverlays()
        {
            map.LoadOverlays();

        }
        
        /// <summary>
        /// Only the PTT button, its wrapper, Text and GPS Locate follow this flag; zoom, map type
        /// and preset buttons stay as they are.
        /// </summary>
        public bool UserControlsEnabled
        {
            get { return userControlsEnabled; }
            set
            {
                userControlsEnabled = value;
                btnPTT.Enabled = value;
                btnText.Enabled = value;
                btnPTTWrapper.Enabled = value;
                btnGPSLocate.Enabled = value;
            }
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            map.ZoomIn();
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            map.ZoomOut();
        }

        private void btnPTT_MouseDown(object sender, MouseEventArgs e)
        {
            // Talks to the currently selected user; the button is only enabled when a user is
            // selected.
            DispatchControl.BeginPTT(PTTSource.NONE, DispatchControl.SelectedUser);
            // Tints both pressed and tracking states light red and solid, so the button stays red
            // while the mouse moves over it during talk.
            Color pressedBack = Color.FromArgb(255, 200, 200);
            btnPTT.StatePressed.Back.Color1 = pressedBack;
            btnPTT.StateTracking.Back.Color1 = pressedBack;
            btnPTT.StateTracking.Back.ColorStyle = PaletteColorStyle.Solid;
        }

        private void btnPTT_MouseUp(object sender, MouseEventArgs e)
        {
            // Restyling as a ribbon button undoes the red tint set on mouse down.
            DispatchControl.EndPTT();
            KryptonUtil.StyleAsRibbonButton(btnPTT);
        }

        private void btnText_Click(object sender, EventArgs e)
        {
            User sel = DispatchControl.SelectedUser;
            if (sel != null)
            {
                SendTextForm send = new SendTextForm();
                // The label shows the user as its string form.
                send.TextLabel = "Send text to " + sel;

                DialogResult result = send.ShowDialog(this);
                // The text is sent only when the dialog closes with OK; cancelling drops it.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    DispatchControl.SendText(sel, send.TextMessage);
                }
            }
            else
            {
                KryptonMessageBox.Show(this, "No user is selected.", "User Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnPTT_MouseLeave(object sender, EventArgs e)
        {
        }
    }
}
