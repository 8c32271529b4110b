using System;
using System.Collections.Generic;
using System.Linq;
using GMap.NET;
using System.Drawing;
using GMap.NET.MapProviders;
using System.IO;

namespace SelvoRix
{
    /// <summary>
    /// Represents an object for GPS settings.
    /// </summary>
    [Serializable]
    public class GPSFileSettings
    {

        private readonly object geofenceLock = new object();

        public UserVisibility userVisibility;

        /// <summary>
        /// Constructor
        /// </summary>
        public GPSFileSettings()
            : this(new GPSViewPreset[0], new MapType[0], new GeoFenceData[0], new ImageOverlayData[0])
        {
            // Set through the property after the chained constructor, so it raises a change event
            // that has no subscribers yet.
            SelectedMapType = MapType.Google_Map;
        }

        /// <summary>
        /// GlobalGeofence
        /// </summary>
        public GlobalGeoFenceData globalFence;

        /// <summary>
        /// contains geofence data.
        /// </summary>
        public GeoFenceData[] geofences;

        /// <summary>
        /// Geofence data for routes.
        /// </summary>
        public GeoFenceRouteData[] geoFenceRoutes;

        /// <summary>
        /// Contains image overlay data.
        /// </summary>
        public ImageOverlayData[] imageOverlay;

        /// <summary>
        /// contains presets.
        /// </summary>
        public GPSViewPreset[] presets;

        /// <summary>
        /// Allowed map types
        /// </summary>
        public MapType[] allowedMapTypes;

        /// <summary>
        /// The selected map type.
        /// </summary>
        public MapType selectedMapType;

        public bool showEvents;
        public bool showPlacemarkers;
        /// <summary>
        /// Determines whether routes are shown.
        /// </summary>
        public bool showRoutes;

        public SubscriberRangeSettings[] LicenseSubscribers = new SubscriberRangeSettings[] { };

        public GMap.NET.AccessMode accessMode;

        /// <summary>
        /// Determines GPS error threshold.
        /// </summary>
        public double GPSErrorThresholdFeet = 40;
        public double gpsUpdateFrequencySecs = 30.0f;

        /// <summary>
        /// Minutes to track routes for.
        /// </summary>
        public double minutesToTrackRoutes = 30.0f;

        /// <summary>
        /// Determines whether route requests are to be made.
        /// </summary>
        public bool shouldRequestRoutes = false;

        /// <summary>
        /// Determines whether the reverse geocoding render on map.
        /// render the parcels parcel data, owner info, and address info
        /// </summary>
        public ReverseGeocodingSettings ReverseGeocoding = new ReverseGeocodingSettings();

        /// <summary>
        /// Contains GPS user icons.
        /// </summary>
        public GPSUserIcon[] gpsUserIcons = new GPSUserIcon[0];

        /// <summary>
        /// Contains cache stats.
        /// </summary>
        public GMapCacheStats cacheStats;

        /// <summary>
        /// The units used for speeds.
        /// </summary>
        public DistanceUnit SpeedUnits;


        /// <summary>
        /// Clear the variables that contain the default values.
        /// </summary>
        public void ClearDefaults()
        {
            // Resets only these four arrays. Route fences, the global fence, icons and flags are
            // kept.
            allowedMapTypes = new MapType[0];
            imageOverlay = new ImageOverlayData[0];
            geofences = new GeoFenceData[0];
            presets = new GPSViewPreset[0];
        }

        /// <summary>
        /// Constructor that creates the object with the given settings.
        /// </summary>
        /// <param name="presets">IEnumerable containing all GPS view presets.</param>
        /// <param name="allowedMapTypes">IEnumerable containing all MapTypes allowed.</param>
        /// <param name="geofences">Array containing the geofences.</param>
        /// <param name="imageOverlay">Array containing the image overlays.</param>
        public GPSFileSettings(IEnumerable<GPSViewPreset> presets, IEnumerable<MapType> allowedMapTypes, GeoFenceData[] geofences, ImageOverlayData[] imageOverlay)
        {
            // The RequestRoutes setter ignores its value, so this assignment has no effect.
            this.RequestRoutes = true;
            this.ShowRoutes = true;
            this.ShowEvents = true;

            this.gpsUserIcons = new GPSUserIcon[0];
            this.allowedMapTypes = new MapType[0];
            this.SpeedUnits = DistanceUnit.Mile;
            this.userVisibility = UserVisibility.ALL_USERS;

            if (allowedMapTypes != null)
            {
                List<MapType> list = new List<MapType>(allowedMapTypes);
                this.allowedMapTypes = list.ToArray();

                this.selectedMapType = MapType.Google_Map;
            }

            this.presets = new GPSViewPreset[0];

            if (presets != null)
            {
                List<GPSViewPreset> list = new List<GPSViewPreset>(presets);
                this.presets = list.ToArray();

            }

            this.imageOverlay = new ImageOverlayData[0];
            if (imageOverlay != null)
            {
                List<ImageOverlayData> list = new List<ImageOverlayData>(imageOverlay);
                this.imageOverlay = list.ToArray();
            }

            // Starts empty when no geofences are passed in. The GeoFenceData setter below is the
            // only place this constructor fills it.
            this.geofences = new GeoFenceData[0];
            this.geoFenceRoutes = new GeoFenceRouteData[0];

            if (geofences != null)
            {
                // The setter splits the input into plain fences and route fences.
                this.GeoFenceData = new List<GeoFenceData>(geofences);
            }

            this.globalFence = new GlobalGeoFenceData();

            this.AccessMode = GMap.NET.AccessMode.ServerAndCache;

            this.minutesToTrackRoutes = 30.0f;
            // The three default map types are used only when no allowed map types were copied
            // above. This also raises the change event, but no handler can be attached yet
            // during construction.
            if (this.allowedMapTypes.Length == 0)
                InitializeToDefault();
        }

        /// <summary>
        /// Initializes this instance to the default settings.
        /// </summary>
        public void InitializeToDefault()
        {
            List<MapType> allowedMapTypes = new List<MapType>();
            allowedMapTypes.Add(MapType.Google_Map);
            allowedMapTypes.Add(MapType.Bing_Hybrid);
            allowedMapTypes.Add(MapType.Bing_Satellite);

            MapType[] arr = allowedMapTypes.ToArray();

            SetAllowedMapTypes(arr);
        }


        /// <summary>
        /// Rewrites stored map types for the current provider set. Google_Satellite becomes
        /// Bing_Satellite, Google_Hybrid becomes Bing_Hybrid, and Google_Terrain is dropped. For
        /// example, {Google_Map, Google_Hybrid, Google_Terrain} becomes {Google_Map, Bing_Hybrid}.
        /// No change event is raised.
        /// </summary>
        public void UpdateOldData()
        {
            List<MapType> updatedTypes = new List<MapType>();
            for (int i = 0; i < allowedMapTypes.Length; ++i)
            {

                MapType type = allowedMapTypes[i];
                if (type == MapType.Google_Satellite)
                    allowedMapTypes[i] = MapType.Bing_Satellite;

                else if (type == MapType.Google_Hybrid)
                    allowedMapTypes[i] = MapType.Bing_Hybrid;

                // Reads the entry back after the in-place rewrite, so the terrain filter sees the
                // mapped value.
                type = allowedMapTypes[i];

                if (type != MapType.Google_Terrain)
                {
                    updatedTypes.Add(type);
                }
            }

            // The array is replaced, so it may end up shorter than before and can be empty.
            allowedMapTypes = updatedTypes.ToArray();
        }

        /// <summary>
        /// Gets or sets GPS update frequency in seconds
        /// </summary>
        public double GPSUpdateFrequencySeconds
        {
            get { return gpsUpdateFrequencySecs; }
            set
            {
                // NaN is tested first because NaN < 0 is false and would otherwise pass the
                // negative check. Zero is accepted.
                if (double.IsNaN(value))
                {
                    throw new ArgumentException("GPSUpdateFrequency cannot be NAN");
                }
                if (double.IsInfinity(value))
                {
                    throw new ArgumentException("GPSUpdateFrequency cannot be infinite");
                }

                if (value < 0.0f)
                    throw new ArgumentException("GPSUpdateFrequency cannot be negative.");

                this.gpsUpdateFrequencySecs = value;

            }
        }

        /// <summary>
        /// Resolves to the GMap.NET folder under the user's local application data.
        /// </summary>
        public string getLocalDBPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            path = Path.Combine(path, "GMap.NET");
            return path;
        }

        /// <summary>
        /// Gets or sets the minutes to track routes.
        /// </summary>
        public double MinutesToTrackRoutes
        {
            get { return this.minutesToTrackRoutes; }
            set
            {
                // A NaN value compares false here and falls through to the NaN check below, so
                // every invalid value still throws. Zero is accepted.
                if (value < 0.0f)
                {
                    throw new ArgumentException("MinutesToTrackRoutes cannot be negative.");
                }
                if (double.IsNaN(value))
                {
                    throw new ArgumentException("MinutesToTrackRoutes  to track cannot be NaN");
                }
                if (double.IsInfinity(value))
                {
                    throw new ArgumentException("MinutesToTrackRoutes to track routes cannot be infinite.");
                }

                this.minutesToTrackRoutes = value;
            }
        }


        public GMap.NET.AccessMode AccessMode
        {
            get { return this.accessMode; }
            set { this.accessMode = value; }

        }

        public GMapCacheStats CacheStats
        {
            get { return this.cacheStats; }
            set { this.cacheStats = value; }

        }

        /// <summary>
        /// Indicates whether to display the selected user on the map.
        /// </summary>
        public bool DisplaySelectedUser
        {
            get
            {
                return isFlagFlipped(UserVisibility.SHOW_SELECTED);
            }
        }

        /// <summary>
        /// Indicates whether to display the available users on the map.
        /// </summary>
        public bool DisplayAvailableUsers
        {
            get
            {
                return isFlagFlipped(UserVisibility.SHOW_AVAILABLE);
            }
        }

        /// <summary>
        /// Indicates whether to display the unavailable users on the map.
        /// </summary>
        public bool DisplayUnavailableUsers
        {
            get
            {
                return isFlagFlipped(UserVisibility.SHOW_UNAVAILABLE);
            }
        }

        /// <summary>
        /// True only when every bit of value is set in userVisibility. For example, asking for
        /// SHOW_SELECTED | SHOW_AVAILABLE with only SHOW_SELECTED set gives false.
        /// </summary>
        private bool isFlagFlipped(UserVisibility value)
        {
            UserVisibility @operator = this.userVisibility & value;
            return @operator == value;
        }

        public UserVisibility UserVisibility
        {
            get
            {
                return this.userVisibility;
            }
            set
            {
                this.userVisibility = value;
                fireChange();
            }
        }





        public event GPSFileSettingsChanged OnGPSFileSettingsChanged = null;


        private GMap.NET.MapRoute requestRoute(GMap.NET.PointLatLng p1, GMap.NET.PointLatLng p2, bool request)
        {
            MapRoute route;
            if (request)
            {
                // Calls the Google provider synchronously, so the caller blocks until it answers.
                route = GMap.NET.MapProviders.GoogleMapProvider.Instance.GetRoute(p1, p2, false, false, 100);
            }
            else
            {
                // When no route is requested, the result is a straight two-point line with an
                // empty name.
                route = new MapRoute(new PointLatLng[] { p1, p2 }, "");
            }
            return route;
        }




        /// <summary>
        /// Sets the allowed map types.
        /// </summary>
        /// <param name="allowedMapTypes">IEnumerable of MapTypes.</param>
        public void SetAllowedMapTypes(IEnumerable<MapType> allowedMapTypes)
        {
            // Throws ArgumentNullException if allowedMapTypes is null. The input is copied, so
            // later changes to the source do not affect these settings.
            List<MapType> list = new List<MapType>(allowedMapTypes);
            this.allowedMapTypes = list.ToArray();

            fireChange();
        }


        /// <summary>
        /// Copies, appends and swaps. Duplicates are not filtered.
        /// </summary>
        private void AddAllowedMapType(MapType type)
        {
            List<MapType> list = new List<MapType>(allowedMapTypes);
            list.Add(type);
            this.allowedMapTypes = list.ToArray();
            fireChange();
        }

        /// <summary>
        /// Sets the GPS user icons.
        /// </summary>
        /// <param name="icons">IEnumerable of gps user icons.</param>
        public void SetGPSUserIcons(IEnumerable<GPSUserIcon> icons)
        {
            if (icons == null)
            {
                throw new ArgumentNullException("Icons cannot be null.");
            }
            List<GPSUserIcon> list = new List<GPSUserIcon>(icons);
            this.gpsUserIcons = list.ToArray();
            fireChange();
        }

        /// <summary>
        /// Adds a GPS user icon.
        /// </summary>
        /// <param name="icon">Icon to be added</param>
        public void AddGPSUserIcon(GPSUserIcon icon)
        {
            if (icon == null)
            {
                throw new ArgumentNullException("User icon cannot be null.");
            }

            List<GPSUserIcon> copy = new List<GPSUserIcon>();

            // Locks the array instance it reads. Mutators never change an array in place; they
            // build a new one and swap the reference. A reader therefore always copies one
            // complete snapshot.
            lock (gpsUserIcons)
            {
                copy.AddRange(gpsUserIcons);
            }

            copy.Add(icon);

            // Unlike the other mutators, this one does not raise OnGPSFileSettingsChanged.
            this.gpsUserIcons = copy.ToArray();
        }

        /// <summary>
        /// Removes a GPS user icon.
        /// </summary>
        /// <param name="icon">Icon to be removed.</param>
        /// <returns>True if removed, false otherwise.</returns>
        public bool RemoveGPSUserIcon(GPSUserIcon icon)
        {
            // Works on a copy and swaps in a new array only when something was removed. No change
            // event is raised.
            List<GPSUserIcon> list = this.GPSUserIconsCopy;
            bool flag = list.Remove(icon);
            if (flag)
            {
                this.gpsUserIcons = list.ToArray();
            }
            return flag;
        }

        /// <summary>
        /// Gets a copy of the current GPS user icons.
        /// </summary>
        public List<GPSUserIcon> GPSUserIconsCopy
        {
            get
            {
                List<GPSUserIcon> list = new List<GPSUserIcon>();
                lock (gpsUserIcons)
                {
                    list.AddRange(gpsUserIcons);
                }
                return list;
            }
        }



        /// <summary>
        /// Gets a copy of the current allowed map types.
        /// </summary>
        public List<MapType> AllowedMapTypesCopy
        {
            get
            {
                List<MapType> list = new List<MapType>();
                lock (allowedMapTypes)
                {
                    list.AddRange(allowedMapTypes);
                }
                return list;
            }
        }

        /// <summary>
        /// Gets or sets the selected map type.
        /// </summary>
        public MapType SelectedMapType
        {
            get { return this.selectedMapType; }
            set
            {
                this.selectedMapType = value;
                fireChange();
            }
        }



        /// <summary>
        /// Gets a copy of the current presets.
        /// </summary>
        public List<GPSViewPreset> PresetsCopy
        {
            get
            {
                List<GPSViewPreset> list = new List<GPSViewPreset>();
                lock (presets)
                {
                    list.AddRange(presets);
                }
                return list;
            }
        }

        /// <summary>
        /// Adds overlay data.
        /// </summary>
        /// <param name="data">Data to be added.</param>
        public void AddImageOverlay(ImageOverlayData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("Overlay cannot be null.");
            }
            List<ImageOverlayData> list = new List<ImageOverlayData>(imageOverlay);
            list.Add(data);
            this.imageOverlay = list.ToArray();

            fireChange();
        }

        /// <summary>
        /// Removes image overlay data.
        /// </summary>
        /// <param name="data">Data to be removed.</param>
        /// <returns>True if removed, false otherwise.</returns>
        public bool RemoveImageOverlay(ImageOverlayData data)
        {
            if (data == null)
            {
                return false;
            }

            bool removed;
            List<ImageOverlayData> list = new List<ImageOverlayData>(imageOverlay);
            removed = list.Remove(data);

            if (removed)
            {
                imageOverlay = list.ToArray();
            }

            // Fires whether or not an overlay was actually removed.
            fireChange();
            return removed;

        }

        /// <summary>
        /// Adds geofence data.
        /// </summary>
        /// <param name="data">Data to be added.</param>
        public void AddGeofence(GeoFenceData data)
        {
            if (data == null)
                throw new ArgumentNullException("Fence data cannot be null.");

            // The global fence is held only in globalFence, never in geofences.
            if (isGlobalFence(data))
            {
                throw new ArgumentException("Cannot add GlobalGeofence.");
            }

            // Route fences are stored in their own array, separate from the plain fences.
            if (data is GeoFenceRouteData)
            {
                List<GeoFenceRouteData> list = new List<GeoFenceRouteData>(geoFenceRoutes);
                list.Add((GeoFenceRouteData)data);
                this.geoFenceRoutes = list.ToArray();
                fireChange();
            }
            else
            {
                List<GeoFenceData> list = new List<GeoFenceData>(geofences);
                list.Add(data);
                this.geofences = list.ToArray();
                fireChange();
            }
        }

        /// <summary>
        /// Removes geofence data.
        /// </summary>
        /// <param name="data">Data to be removed</param>
        /// <returns>True if removed, false otherwise.</returns>
        public bool RemoveGeofence(GeoFenceData data)
        {
            // A null argument passes this check, matches no entry and returns false.
            if (isGlobalFence(data))
            {
                throw new ArgumentException("Cannot remove GlobalGeofence.");
            }

            if (data is GeoFenceRouteData)
            {
                List<GeoFenceRouteData> list = new List<GeoFenceRouteData>(geoFenceRoutes);
                bool removed = list.Remove((GeoFenceRouteData)data);
                if (removed)
                {
                    geoFenceRoutes = list.ToArray();
                }

                // The change event fires even when nothing was removed.
                fireChange();
                return removed;
            }
            else
            {
                List<GeoFenceData> list = new List<GeoFenceData>(geofences);
                bool removed = list.Remove(data);
                if (removed)
                {
                    geofences = list.ToArray();
                }
                fireChange();
                return removed;
            }
        }

        /// <summary>
        /// Adds a preset.
        /// </summary>
        /// <param name="preset">Preset to be added.</param>
        public void AddPreset(GPSViewPreset preset)
        {
            if (preset == null)
            {
                throw new ArgumentNullException("Preset cannot be null.");
            }
            List<GPSViewPreset> list = new List<GPSViewPreset>(presets);
            list.Add(preset);
            this.presets = list.ToArray();
            fireChange();
        }

        /// <summary>
        /// Inserts a preset at the given index.
        /// </summary>
        /// <param name="index">Index to insert at.</param>
        /// <param name="preset">Preset to insert</param>
        public void InsertPreset(int index, GPSViewPreset preset)
        {
            if (preset == null)
            {
                throw new ArgumentNullException("Preset cannot be null.");
            }
            List<GPSViewPreset> list = new List<GPSViewPreset>(presets);
            // index must be between 0 and the current count inclusive, or List.Insert throws
            // ArgumentOutOfRangeException before anything changes.
            list.Insert(index, preset);
            this.presets = list.ToArray();
            fireChange();
        }

        /// <summary>
        /// Removes a preset.
        /// </summary>
        /// <param name="preset">Preset to be removed.</param>
        /// <returns>True if removed, false otherwise.</returns>
        public bool RemovePreset(GPSViewPreset preset)
        {
            List<GPSViewPreset> list = new List<GPSViewPreset>(presets);

            bool removed = list.Remove(preset);

            if (removed)
                this.presets = list.ToArray();

            // Fires whether or not a preset was removed. Presets compare by ViewName, so the first
            // preset with the same name is the one removed.
            fireChange();
            return removed;
        }

        public static bool isGlobalFence(GeoFenceData data)
        {
            return data is GlobalGeoFenceData;
        }

        public GlobalGeoFenceData GlobalFence
        {
            get
            {
                return this.globalFence;
            }
            set
            {
                globalFence = value;
            }
        }
        /// <summary>
        /// Gets or sets GeofenceData
        /// </summary>
        public List<GeoFenceData> GeoFenceData
        {
            // Returns a new list with plain fences first and route fences after. Changing the list
            // does not change the settings.
            get
            {
                List<GeoFenceData> res = new List<GeoFenceData>();
                res.AddRange(this.geofences);
                res.AddRange(this.geoFenceRoutes);
                return res;

            }
            set
            {

                // All fences are validated before anything is stored, so a rejected global fence
                // leaves the current arrays untouched.
                foreach (var fence in value)
                {
                    if (isGlobalFence(fence))
                    {
                        throw new ArgumentException("Cannot assign global fence.");
                    }
                }

                lock (geofenceLock)
                {
                    List<GeoFenceData> normFences = new List<GeoFenceData>();
                    List<GeoFenceRouteData> routeFences = new List<GeoFenceRouteData>();
                    foreach (var fence in value)
                    {
                        if (fence is GeoFenceRouteData)
                        {
                            routeFences.Add((GeoFenceRouteData)fence);
                        }
                        else
                        {
                            normFences.Add(fence);
                        }
                    }

                    this.geofences = normFences.ToArray();
                    this.geoFenceRoutes = routeFences.ToArray();

                }
                fireChange();
            }
        }
        /// <summary>
        /// Gets or sets image overlay data.
        /// </summary>
        public List<ImageOverlayData> ImageOverlayData
        {
            get
            {

                return new List<ImageOverlayData>(imageOverlay);
            }
            set
            {
                imageOverlay = new List<ImageOverlayData>(value).ToArray();
                fireChange();
            }
        }

        /// <summary>
        /// Gets or sets whether route requests should be made.
        /// </summary>
        public bool RequestRoutes
        {
            // Always reports false and discards any assigned value. Use shouldRequestRoutes if the
            // stored flag is wanted.
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether events are visible.
        /// </summary>
        public bool ShowEvents
        {
            get
            {
                return this.showEvents;
            }
            set
            {
                this.showEvents = value;
            }
        }


        /// <summary>
        /// Gets or sets whether placemarkers should be shown.
        /// </summary>
        public bool AllowPlacemarkers
        {
            get
            {
                return this.showPlacemarkers;
            }
            set
            {
                this.showPlacemarkers = value;
            }
        }

        /// <summary>
        /// Gets or sets whether routes are shown.
        /// </summary>
        public bool ShowRoutes
        {
            get
            {
                return this.showRoutes;
            }
            set
            {
                this.showRoutes = value;
            }
        }

        /// <summary>
        /// Handlers run synchronously on the thread that changed the setting.
        /// </summary>
        private void fireChange()
        {
            if (OnGPSFileSettingsChanged != null)
            {
                OnGPSFileSettingsChanged();
            }
        }




    }

    /// <summary>
    /// Represents data about the subscriber range from license key
    /// </summary>
    [Serializable]
    public class SubscriberRangeSettings
    {
        /// <summary>
        /// Minimum number of subscribers for use.
        /// </summary>
        public uint Min = 0;

        /// <summary>
        /// Maximum number of subscribers for use.
        /// </summary>
        public uint Max = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public SubscriberRangeSettings()
        {


        }

        /// <summary>
        /// Constructor that takes subscriber min and max values.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public SubscriberRangeSettings(uint min, uint max)
        {
            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// Represents a view preset on the map.
    /// </summary>
    [Serializable]
    public class GPSViewPreset : ViewItem
    {
        /// <summary>
        /// Name of the preset.
        /// </summary>
        public string presetName;
        /// <summary>
        /// Latitude of the preset.
        /// </summary>
        public double lat;
        /// <summary>
        /// Longitude of the preset.
        /// </summary>
        public double lon;
        /// <summary>
        /// Zoom level of the preset.
        /// </summary>
        public double zoom;

        /// <summary>
        /// Constructor
        /// </summary>
        public GPSViewPreset()
            : this("", 0.0f, 0.0f, 0.0f)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="cpy"></param>
        public GPSViewPreset(GPSViewPreset cpy)
            : this(cpy.presetName, cpy.lat, cpy.lon, cpy.zoom)
        {
        }

        /// <summary>
        /// Constructor that takes a name, latitude, longitude, and zoom.
        /// </summary>
        /// <param name="presetName">Name</param>
        /// <param name="lat">Latitude</param>
        /// <param name="lon">Longitude</param>
        /// <param name="zoom">Zoom</param>
        public GPSViewPreset(string presetName, double lat, double lon, double zoom)
        {
            this.presetName = presetName;
            this.lat = lat;
            this.lon = lon;
            this.zoom = zoom;
        }


        /// <summary>
        /// Gets or sets the preset name.
        /// </summary>
        public string ViewName
        {
            get { return this.presetName; }
            set { this.presetName = value; }
        }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        public double Lat
        {
            get { return this.lat; }
            set { this.lat = value; }
        }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        public double Lng
        {
            get { return this.lon; }
            set { this.lon = value; }
        }

        public bool UseZoom
        {
            get { return true;}
        }

        /// <summary>
        /// Gets or sets the zoom level.
        /// </summary>
        public double Zoom
        {
            get { return this.zoom; }
            set { this.zoom = value; }
        }


        /// <summary>
        /// Two presets are equal when their names match. Lat, Lng and Zoom are ignored, which is
        /// what List.Remove in RemovePreset relies on.
        /// </summary>
        public override bool Equals(object obj)
        {
            GPSViewPreset preset = obj as GPSViewPreset;
            if (preset != null)
            {
                return this.ViewName == preset.ViewName;
            }
            else return false;
        }

        public override string ToString()
        {
            return ViewName;
        }


    }

    [Serializable]
    public class ReverseGeocodingSettings
    {
        /// <summary>
        /// determines the min zoom level to start rendering the information
        /// </summary>
        public int RenderZoomLevel = 16;

        /// <summary>
        /// determines the max
        /// </summary>
        public bool HideIfMaxReached = true;

        /// <summary>
        ///Render the Parcels attributes on the map, many more available than are displayed
        ///OWNER_NAME
        ///ACRES
        ///BLDG_VALUE
        ///LAND_VALUE
        ///DELIVERY_ADDRESS
        ///CITY
        ///ZIP
        ///EXEMPTION
        ///LAND_USE_CODE
        /// </summary>
        public RenderParcelSettings RenderParcel = new RenderParcelSettings();

        /// <summary>
        /// Render the muncipality addresses stored in the database,
        /// the existance depends on the village or town file provided and the address file
        /// if the data is not available you will get a black screen if this is set to active
        /// </summary>
        public RenderAddressSettings RenderAddress = new RenderAddressSettings();

    }

    [Serializable]
    public class RenderParcelSettings
    {
        /// <summary>
        /// if you have many parcels in a bounds, this will not attempt to overload the display
        /// setting to 0 means infinity
        /// </summary>
        public int MaxRender = 1000;

        /// <summary>
        /// if you are on the satellite map this is the color of the parcel boundaries
        /// </summary>
        public Color SatelliteMapColor = Color.Yellow;

        /// <summary>
        /// if you are using the Road Maps, this will be the color of the parcel boundaries
        /// </summary>
        public Color RoadMapColor = Color.Purple;
    }

    [Serializable]
    public class RenderAddressSettings
    {
        /// <summary>
        /// if you have many parcels in a bounds, this will not attempt to overload the display
        /// setting to 0 means infinity
        /// </summary>
        public int MaxRender = 1000;

        /// <summary>
        /// if you are on the satellite map this is the color of the parcel boundaries
        /// </summary>
        public Color SatelliteMapColor = Color.Yellow;

        /// <summary>
        /// if you are using the Road Maps, this will be the color of the parcel boundaries
        /// </summary>
        public Color RoadMapColor = Color.Purple;
    }



    /// <summary>
    /// Represents GPS settings.
    /// </summary>
    public class GPSMapSettings
    {

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public GPSMapSettings()
            : this(MapType.Google_Map,
                new MapType[3] { MapType.Google_Map, MapType.Google_Hybrid, MapType.Google_Satellite },
                new GPSViewPreset[0], DistanceUnit.Mile)
        {
        }

        /// <summary>
        /// Constructor that takes defaultMapType, MapTypes, ViewPresets, and the distance unit.
        /// </summary>
        /// <param name="selectedMapType">Default MapType</param>
        /// <param name="mapTypes">IEnumerable of map types</param>
        /// <param name="presets">IEnumerable of presets.</param>
        /// <param name="distanceUnit">Distance units to use.</param>
        public GPSMapSettings(MapType selectedMapType, MapType[] mapTypes, GPSViewPreset[] presets,
            DistanceUnit distanceUnit)
        {
            this.MapTypes = mapTypes;
            this.SelectedMapType = selectedMapType;
            this.ViewPresets = presets;
            this.DistanceUnit = distanceUnit;
        }

        /// <summary>
        /// Default map types.
        /// </summary>
        public MapType[] MapTypes { get; private set; }

        /// <summary>
        /// Selected MapType that should be used.
        /// </summary>
        public MapType SelectedMapType { get; private set; }

        /// <summary>
        /// View presets.
        /// </summary>
        public GPSViewPreset[] ViewPresets { get; private set; }

        /// <summary>
        /// Determines the distance unit to use.
        /// </summary>
        public DistanceUnit DistanceUnit { get; private set; }



    }

    /// <summary>
    /// A gps icon for a specific user.
    /// </summary>
    [Serializable]
    public class GPSUserIcon
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GPSUserIcon()
            : this("", 0, 0)
        {
        }

        /// <summary>
        /// Constructor that takes a path, and anchor x and y.
        /// </summary>
        /// <param name="path">Path of the icon.</param>
        /// <param name="anchorx">Anchor x</param>
        /// <param name="anchory">Anchor y</param>
        public GPSUserIcon(string path, int anchorx, int anchory)
        {
            if (path == null)
            {
                throw new ArgumentNullException("Path cannot be null.");
            }
            this.path = path;
            this.anchorx = anchorx;
            this.anchory = anchory;
        }

        /// <summary>
        /// Path to the icon.
        /// </summary>
        public string path;
        /// <summary>
        /// Anchor x of the icon.
        /// </summary>
        public int anchorx;
        /// <summary>
        /// Anchor y of the icon.
        /// </summary>
        public int anchory;
    }

    /// <summary>
    /// Represents an IDistanceConvert that defines all members of IDistanceConvert except for the Convert function.
    /// </summary>
    public abstract class AbstractDistanceConvert : IDistanceConvert
    {
        /// <summary>
        /// Convert the input distance units into a distance unit used by the map.
        /// </summary>
        /// <param name="inputUnits">Input units to convert</param>
        /// <param name="units">The unit of the input</param>
        /// <returns>Converted units.</returns>
        public abstract double Convert(double inputUnits, DistanceUnit units);


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="outputUnits">The output unit.</param>
        public AbstractDistanceConvert(DistanceUnit outputUnits)
        {
            Type type = typeof(DistanceUnit);
            var members = type.GetMember(outputUnits.ToString());
            // Every DistanceUnit member used here must carry a PerHourAbberviation attribute.
            // Without one, the [0] index throws IndexOutOfRangeException, while the units
            // abbreviation on the next line throws ArgumentException through the helper.
            PerHourAbberviation pha = ((PerHourAbberviation)members[0].GetCustomAttributes(typeof(PerHourAbberviation), false)[0]);
            PerHourAbbreviation = pha.Abberviation;
            UnitsAbbreviation = DistanceConvertUtil.GetUnitsAbberviation((Enum)outputUnits);
            OutputUnits = outputUnits;
        }

        /// <summary>
        /// Gets the output unit.
        /// </summary>
        public DistanceUnit OutputUnits { get; private set; }

        /// <summary>
        /// The abbreviation for miles per hour. Example: MPH or KPH
        /// </summary>
        public string PerHourAbbreviation { get; private set; }

        /// <summary>
        /// The units abbreviation. Example: Mi or Km
        /// </summary>
        public string UnitsAbbreviation { get; private set; }
    }

    /// <summary>
    /// Contains utility methods to deal with Distance Units.
    /// </summary>
    public static class DistanceConvertUtil
    {
        /// <summary>
        /// Returns an IDistanceConvert for the given DistanceUnit enum.
        /// </summary>
        /// <param name="units">Unit for which to get the IDistanceConvert</param>
        /// <returns>IDistanceConvert</returns>
        public static IDistanceConvert GetConvertFor(DistanceUnit units)
        {
            // Only Kilometer and Mile have converters. Any other unit throws ArgumentException.
            IDistanceConvert convert = null;

            switch (units)
            {
                case DistanceUnit.Kilometer:
                    {
                        convert = new KilometerUnitConverter();
                        break;
                    }
                case DistanceUnit.Mile:
                    {
                        convert = new MileUnitConverter();
                        break;
                    }
                default:
                    {
                        throw new ArgumentException("Unhandled unit type.");
                    }
            }

            return convert;

        }

        private static object GetAttrubte(Enum obj, Type attributeType)
        {
            if (obj == null) throw new ArgumentNullException("object cannot be null");
            Type type = obj.GetType();

            var members = type.GetMember(obj.ToString());
            // The enum member name must resolve to exactly one member, and that member must carry
            // the requested attribute type. Otherwise ArgumentException is thrown.
            if (members.Length > 1) throw new ArgumentException("More than one member named " + obj.ToString());
            var attrs = members[0].GetCustomAttributes(attributeType, false);
            if (attrs.Length == 0) throw new ArgumentException("Units abberviation is undefined for object");
            var attr = attrs[0];
            return attr;
        }

        /// <summary>
        /// Gets the per hour abbreviation for the given unit. Example: MPH or KPH
        /// </summary>
        /// <param name="obj">The units object for which to get the PerHourAbberiviation.</param>
        /// <returns>The PerHour abberiviation. </returns>
        public static string GetPerHourAbberviation(Enum obj)
        {
            object attr = GetAttrubte(obj, typeof(PerHourAbberviation));
            var casted = (PerHourAbberviation)attr;

            return casted.Abberviation;

        }

        public static string GetUnitsAbberviation(Enum obj)
        {
            object attr = GetAttrubte(obj, typeof(UnitsAbberviation));
            var casted = (UnitsAbberviation)attr;

            return casted.Abberviation;
        }
    }

    /// <summary>
    /// Represents a IDistanceConverter that has MPH as its output unit.
    /// </summary>
    public class MileUnitConverter : AbstractDistanceConvert
    {
        /// <summary>
        /// The Constant used to convert KM per hour to MPH.
        /// </summary>
        private const double KMP_IN_MPH = 1.60934;


        public MileUnitConverter()
            : base(DistanceUnit.Mile)
        {

        }

        /// <summary>
        /// Convert the input distance units into a mile.
        /// </summary>
        /// <param name="inputUnits">Input units to convert</param>
        /// <param name="inputType">The unit of the input</param>
        /// <returns>Mile.</returns>
        public override double Convert(double inputUnits, DistanceUnit inputType)
        {
            switch (inputType)
            {
                case DistanceUnit.Mile:
                    {
                        return inputUnits;
                    }
                case DistanceUnit.Kilometer:
                    {
                        // For example, 10 km / 1.60934 ≈ 6.214 mi.
                        return inputUnits / KMP_IN_MPH;
                    }
                default:
                    {
                        throw new NotImplementedException("Unhandled unit type " + inputType.ToString());
                    }
            }
        }

    }

    /// <summary>
    /// Represents a IDistanceConvert that has KPH as its output unit.
    /// </summary>
    public class KilometerUnitConverter : AbstractDistanceConvert
    {
        /// <summary>
        /// The Constant used to convert KM per hour to MPH.
        /// </summary>
        private const double KMP_IN_MPH = 1.60934;

        public KilometerUnitConverter()
            : base(DistanceUnit.Kilometer)
        {

        }

        /// <summary>
        /// Convert the input distance units into a km.
        /// </summary>
        /// <param name="inputUnits">Input units to convert</param>
        /// <param name="inputType">The unit of the input</param>
        /// <returns>Km.</returns>
        public override double Convert(double inputUnits, DistanceUnit inputType)
        {
            switch (inputType)
            {
                case DistanceUnit.Mile:
                    {
                        // For example, 10 mi × 1.60934 = 16.0934 km.
                        return inputUnits * KMP_IN_MPH;
                    }
                case DistanceUnit.Kilometer:
                    {
                        return inputUnits;
                    }
                default:
                    {
                        throw new NotImplementedException("Unhandled unit type " + inputType.ToString());
                    }
            }

        }

    }

    /// <summary>
    /// Represents a utility class to deal with MapTypes.
    /// </summary>
    public static class MapTypeUtil
    {
        /// <summary>
        /// Determines whether the given MapType is a satellite map.
        /// </summary>
        /// <param name="mapType">MapType to check</param>
        /// <returns>True if satellite type, false otherwise.</returns>
        public static bool IsSatelliteMap(MapType mapType)
        {
            switch (mapType)
            {
                case MapType.Google_Satellite:
                case MapType.Google_Hybrid:
                case MapType.Yahoo_Satellite:
                case MapType.Yahoo_Hybrid:
                case MapType.Bing_Satellite:
                case MapType.Bing_Hybrid:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }


        public static MapType[] GetSupportedMapTypes()
        {
            List<MapType> types = new List<MapType>();
            // Result order follows Enum.GetValues, which sorts by the underlying value.
            foreach (var type in Enum.GetValues(typeof(MapType)))
            {
                if (IsSupported((MapType)type))
                {
                    types.Add((MapType)type);
                }
            }

            return types.ToArray();

        }

        /// <summary>
        /// Rejects the three Google imagery types and any type whose name contains "yahoo",
        /// ignoring case.
        /// </summary>
        public static bool IsSupported(MapType type)
        {
            if (type == MapType.Google_Satellite)
                return false;
            if (type == MapType.Google_Hybrid)
                return false;
            if (type == MapType.Google_Terrain)
                return false;

            if (type.ToString().ToLower().Contains("yahoo"))
                return false;

            return true;
        }


        /// <summary>
        /// Returns a GMapProvider for the given MapType.
        /// </summary>
        /// <param name="mapType">MapType for which to get the GMapProvider for.</param>
        /// <returns>GMapProvider for the given MapType.</returns>
        public static GMapProvider GetMapProviderFor(MapType mapType)
        {
            // Also returns providers for types that IsSupported rejects. Only values outside the
            // listed cases throw.
            switch (mapType)
            {
                case MapType.Google_Satellite:
                    {
                        return GoogleSatelliteMapProvider.Instance;
                    }
                case MapType.Google_Map:
                    {
                        return GoogleMapProvider.Instance;
                    }
                case MapType.Google_Hybrid:
                    {
                        return GoogleHybridMapProvider.Instance;
                    }
                case MapType.Google_Terrain:
                    {
                        return GoogleTerrainMapProvider.Instance;
                    }
                case MapType.Yahoo_Satellite:
                    {
                        return YahooSatelliteMapProvider.Instance;
                    }
                case MapType.Yahoo_Map:
                    {
                        return YahooMapProvider.Instance;
                    }
                case MapType.Yahoo_Hybrid:
                    {
                        return YahooHybridMapProvider.Instance;
                    }
                case MapType.Bing_Satellite:
                    {
                        return BingSatelliteMapProvider.Instance;
                    }
                case MapType.Bing_Map:
                    {
                        return BingMapProvider.Instance;
                    }
                case MapType.Bing_Hybrid:
                    {
                        return BingHybridMapProvider.Instance;
                    }
                case MapType.OpenStreet_Map:
                    {
                        return OpenStreetMapProvider.Instance;
                    }
                default:
                    {
                        throw new ArgumentException("Unrecognized MapType.");
                    }
            }
        }

    }

    /// <summary>
    /// Creates a "Contact"
    /// </summary>
    public class MobileContactCreator
    {
        /// <summary>
        /// Returns a Contact for the given number and carrier.
        /// </summary>
        /// <param name="number">Number of the client</param>
        /// <param name="carrier">Clients carrier</param>
        /// <returns>Client's contact</returns>
        public static Contact CreateContactFrom(String number, MobileCarrier carrier)
        {
            // With an unknown carrier the bare number is used as the address. For example, number
            // "5551234567" with a carrier whose gateway is G gives "5551234567@" + G. The number
            // is not validated or reformatted.
            if (carrier == MobileCarrier.Unknown)
            {
                return new Contact(number);
            }
            else
            {
                CarrierInfo info = GetCarrierInfoFor(carrier);
                return new Contact(number + "@" + info.SMSGateway);
            }
        }

        /// <summary>
        /// Gets the carrier for a given friendly name.
        /// </summary>
        /// <param name="friendlyName">Friendly name of the carrier.</param>
        /// <returns>Carrier</returns>
        /// <exception cref="ArgumentException">Thrown if friendly name is not available.</exception>
        public static MobileCarrier GetCarrierFor(string friendlyName)
        {
            // The first carrier whose friendly name matches exactly, case included, wins. Every
            // carrier, Unknown included, must carry a CarrierInfo attribute or the lookup throws.
            Array carriers = Enum.GetValues(typeof(MobileCarrier));
            for (int i = 0; i < carriers.Length; ++i)
            {
                MobileCarrier carrier = (MobileCarrier)carriers.GetValue(i);
                CarrierInfo info = MobileContactCreator.GetCarrierInfoFor(carrier);
                if (info.FriendlyName == friendlyName)
                    return carrier;
            }
            throw new ArgumentException("Unrecognized friendly name: " + friendlyName);
        }

        /// <summary>
        /// Gets all friendly carrier names.
        /// </summary>
        /// <returns>IEnumerable containing all friendly carrier names.</returns>
        public static IEnumerable<String> GetAllFriendlyNames()
        {
            List<String> list = new List<string>();

            // Lists one name per enum value, including Unknown, in enum value order.
            Array carriers = Enum.GetValues(typeof(MobileCarrier));
            for (int i = 0; i < carriers.Length; ++i)
            {
                MobileCarrier carrier = (MobileCarrier)carriers.GetValue(i);
                list.Add(GetCarrierInfoFor(carrier).FriendlyName);
            }
            return list;
        }

        /// <summary>
        /// Returns a carrier info for the given mobile carrier.
        /// </summary>
        /// <param name="carrier">Mobile Carrier to get info for.</param>
        /// <returns>Carrier info for the given carrier.</returns>
        /// <exception cref="ArgumentNullException">Thrown if no compatible type is available.</exception>
        public static CarrierInfo GetCarrierInfoFor(MobileCarrier carrier)
        {
            var val = typeof(MobileCarrier).GetMember(carrier.ToString()).FirstOrDefault();
            if (val == null) throw new ArgumentNullException("Unrecognized enum type.");
            // A member without CarrierInfo throws ArgumentNullException rather than returning
            // null.
            CarrierInfo info = (CarrierInfo)val.GetCustomAttributes(typeof(CarrierInfo), false).FirstOrDefault();
            if (info == null)
            {
                throw new ArgumentNullException(carrier.ToString() + " missing CarrierInfo attribute");
            }
            return info;
        }

        public MobileContactCreator()
        {
        }
    } // end class MobileContactCreator

    /// <summary>
    /// Represents a Contact on the mail server.
    /// </summary>
    public class Contact
    {

        /// <summary>
        /// Gets the contact address.
        /// </summary>
        public string ContactAddress { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Contact()
            : this("")
        {
        }

        /// <summary>
        /// Constructor that takes a contact address.
        /// </summary>
        /// <param name="address">Address of the contact.</param>
        public Contact(string address)
        {
            // An empty address is allowed, and the parameterless constructor uses one.
            if (address == null) throw new ArgumentNullException("Address cannot be null");
            this.ContactAddress = address;
        }

        /// <summary>
        /// Contact address.
        /// </summary>
        /// <returns>Contact address.</returns>
        public override string ToString()
        {
            return ContactAddress;
        }

    }

    /// <summary>
    /// Contains the sms gateway information and friendly name for a carrier.
    /// </summary>
    public class CarrierInfo : Attribute
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="smsGateway">SMS Gateway for the carrier.</param>
        /// <param name="friendlyName">Friendly name for the carrier.</param>
        public CarrierInfo(string smsGateway, string friendlyName)
        {
            this.SMSGateway = smsGateway;
            this.FriendlyName = friendlyName;
        }

        /// <summary>
        /// Gets the SMS gateway for the carrier.
        /// </summary>
        public String SMSGateway { get; private set; }

        /// <summary>
        /// Gets the friendly name for the carrier.
        /// </summary>
        public String FriendlyName { get; private set; }

    }


    [Serializable]
    public class PlacemarkerData : ViewItem, ICloneable
    {
        /// <summary>
        /// Determines the opacity.
        /// </summary>
        public float opacity;
        /// <summary>
        /// Latitude of the placemarker.
        /// </summary>
        public double lat;
        /// <summary>
        /// Longitude of the placemarker.
        /// </summary>
        public double lng;

        /// <summary>
        /// The name of the placemarker.
        /// </summary>
        public string name;

        /// <summary>
        /// Radius to be measured. Type is in kilometers.
        /// </summary>
        public double radiusKm;

        /// <summary>
        /// Image to be used.
        /// </summary>
        public MapBubble imageEnum;

        public PlacemarkerData()
        {
            this.opacity = 1.0f;
            this.lat = 0.0f;
            this.lng = 0.0f;
            this.name = "";
            this.radiusKm = 0.1;
            this.imageEnum = MapBubble.RED;
        }

        /// <summary>
        /// Copies every field, so Clone yields an independent marker with the same values.
        /// </summary>
        public PlacemarkerData(PlacemarkerData data)
        {
            this.opacity = data.opacity;
            this.lat = data.lat;
            this.lng = data.lng;
            this.name = data.name;
            this.radiusKm = data.RadiusKm;
            this.imageEnum = data.imageEnum;
        }

        /// <summary>
        /// Gets the selected map bubble.
        /// </summary>
        public MapBubble MapBubble
        {
            get { return this.imageEnum; }
        }

        /// <summary>
        /// Gets the radius in kilometers,
        /// </summary>
        public double RadiusKm
        {
            get { return radiusKm; }
        }

        /// <summary>
        /// Gets the current opacity.
        /// </summary>
        public float Opacity
        {
            get { return this.opacity; }
        }

        public bool UseZoom
        {
            get { return false; }
        }

        public double Zoom
        {
            get { return 0.0f; }
        }

        public double Lat
        {
            get { return this.lat; }
        }

        public double Lng
        {
            get { return this.lng; }
        }

        public string ViewName
        {
            get { return this.name; }
        }


        public override bool Equals(object obj)
        {

            PlacemarkerData data = obj as PlacemarkerData;
            if (data != null)
            {
                // When both names are equal and null or empty, markers are told apart by position
                // and bubble image. Otherwise the name alone decides.
                if (this.ViewName == data.ViewName && string.IsNullOrEmpty(ViewName))
                {
                    return (this.lat == data.lat
                        && this.lng == data.lng
                        && this.imageEnum == data.imageEnum);
                }
                else return this.ViewName == data.ViewName;
            }
            else return false;

        }

        public object Clone()
        {
            PlacemarkerData pdata = new PlacemarkerData(this);
            return pdata;
        }
    }

}
