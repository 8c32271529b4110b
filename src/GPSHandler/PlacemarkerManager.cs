/*
 * Keeps a set of map placemarkers in three places that must stay in step: an in-memory list that
 * pairs each marker with its circular geofence, the geofence condition manager where those fences
 * are registered, and a settings file named DynamicGpsData.txt under the given folder. The
 * constructor loads the file and registers a fence for each stored marker without raising events.
 * Add, RemovePlacemarker and Clear each update all three places and then raise the added or
 * removed event. The lock covers only the in-memory list. Calls to the geofence manager, the file
 * settings and the event handlers all run outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelvoRix;

namespace GPSHandler
{
    public class PlacemarkerManager
    {
        readonly GeoFenceConditionManager geofenceManager;
        readonly List<PlacemarkerFence> placemarkers;
        readonly DynamicGPSFileSettings placemarkerFileSettings;

        public event Action<PlacemarkerFence> OnPlacemarkerAdded;
        public event Action<PlacemarkerFence> OnPlacemarkerRemoved;

        public PlacemarkerManager(GeoFenceConditionManager geofenceManager, string filepath)
        {
            if (geofenceManager == null) {
                throw new ArgumentNullException("Geofence condition manager can't be null");
            }
            this.geofenceManager = geofenceManager;
            this.placemarkers = new List<PlacemarkerFence>();
            // Path.Combine throws ArgumentNullException when filepath is null.
            this.placemarkerFileSettings = new DynamicGPSFileSettings(System.IO.Path.Combine(filepath, "DynamicGpsData.txt"));

            loadPlacemarkers();
        }

        /// <summary>
        /// Each fence is registered with the manager before its pair joins the list. Loading raises
        /// no OnPlacemarkerAdded events.
        /// </summary>
        void loadPlacemarkers()
        {
            placemarkerFileSettings.LoadSettings();
            foreach (var data in placemarkerFileSettings.placemarkers)
            {
                var fence = CreateFenceForMarker(data);
                geofenceManager.Add(fence);

                lock (placemarkers) {
                    PlacemarkerFence fenceData = new PlacemarkerFence(data, fence);
                    placemarkers.Add(fenceData);
                }
            }
        }

        /// <summary>
        /// Hands back an array copied under the lock, so callers can enumerate it while other
        /// threads add or remove markers.
        /// </summary>
        public IEnumerable<PlacemarkerFence> GetPlacemarkerFences() {
            lock (placemarkers) {
                return placemarkers.ToArray();
            }
        }

        public void Clear() {
            PlacemarkerFence[] removedMarkers = null;
            lock (placemarkers) {
                // The contents are copied and the list is cleared under the lock. Fences are then
                // unregistered and events raised outside it, so handlers never run while the lock
                // is held.
                removedMarkers = placemarkers.ToArray();
                placemarkers.Clear();
            }
            foreach (var placeHere in removedMarkers) {
                geofenceManager.Remove(placeHere.Geofence);
                FirePlacemarkerRemoved(placeHere);
            }

            // The stored markers are emptied and saved even when the in-memory list was already
            // empty.
            placemarkerFileSettings.placemarkers.Clear();
            placemarkerFileSettings.SaveSettings();
        }

        void FirePlacemarkerAdded(PlacemarkerFence markerFence)
        {
            if (OnPlacemarkerAdded != null)
            {
                OnPlacemarkerAdded(markerFence);
            }
        }
        void FirePlacemarkerRemoved(PlacemarkerFence markerFence)
        {
            if (OnPlacemarkerRemoved != null)
            {
                OnPlacemarkerRemoved(markerFence);
            }
        }

        /// <summary>
        /// The marker is saved to the file first, then its fence is built, listed, registered and
        /// announced. Nothing checks for an equal marker, so adding the same data twice gives two
        /// entries and two fences.
        /// </summary>
        public void Add(PlacemarkerData data)
        {
            placemarkerFileSettings.placemarkers.Add(data);
            placemarkerFileSettings.SaveSettings();

            var fence = CreateFenceForMarker(data);
            var fenceData = new PlacemarkerFence(data, fence);
            lock (placemarkers) {
                placemarkers.Add(fenceData);
            }
            geofenceManager.Add(fence);

            FirePlacemarkerAdded(fenceData);
        }

        /// <summary>
        /// Removes every listed marker whose data Equals the argument and returns true if at least
        /// one matched. The Equals call is made on data, so a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool RemovePlacemarker(PlacemarkerData data)
        {
            IEnumerable<PlacemarkerFence> removedPlacemarkers = null;
            int itemsRemoved = 0;
            int geofencesRemoved = 0;
            lock (placemarkers)
            {
                // The matches must be copied before RemoveAll runs. Afterwards they are gone from
                // the list, and their fences could no longer be found to unregister.
                removedPlacemarkers = placemarkers.Where(s => data.Equals(s.PlacemarkerData)).ToList();
                itemsRemoved = placemarkers.RemoveAll((s) => data.Equals(s.PlacemarkerData));
            }

            foreach(var removed in removedPlacemarkers)
            {
                geofenceManager.Remove(removed.Geofence);
                geofencesRemoved++;
            }

            // Both counts come from the same match, so the result is true exactly when at least
            // one marker matched. Only then is the file rewritten.
            bool shouldChange = geofencesRemoved > 0;
            shouldChange = shouldChange || itemsRemoved > 0;
            if (shouldChange)
            {
                foreach (var marker in removedPlacemarkers)
                {
                    // List.Remove drops only the first equal entry, so each removed duplicate
                    // takes out one stored copy.
                    placemarkerFileSettings.placemarkers.Remove(marker.PlacemarkerData);
                    FirePlacemarkerRemoved(marker);
                }
                placemarkerFileSettings.SaveSettings();
            }

            return shouldChange;
        }

        /// <summary>
        /// Builds a hit-test fence for a marker: a circle centred on Lat/Lng with RadiusKm, wrapped
        /// in a composite that holds that one hit check. The fence name is ViewName, or imageEnum's
        /// string form when ViewName is null or empty.
        /// </summary>
        AbstractFenceConditionLogic CreateFenceForMarker(PlacemarkerData data)
        {
            var settingsData = new FenceConditionFileSettings(0, new TurboVUi.User[]{}, "", FenceType.HIT_TEST, HitTestType.INSIDE);

            string name = "";
            if (String.IsNullOrEmpty(data.ViewName))
            {
                name = data.imageEnum + "";
            }
            else name = data.ViewName;
            settingsData.SetName(name);
            var circleFence = new CircleGeoFence("Marker", data.Lat, data.Lng, data.RadiusKm, new GMapsDistanceMeasurer());
            var hitFence = new FenceHitCheck(circleFence, settingsData);

            var compositeFence = new CompositeFenceCheck(circleFence, settingsData,
                new AbstractFenceConditionLogic[]{
                    hitFence,
                });

            return compositeFence;
        }
    }

    /// <summary>
    /// Pairs a marker's data with the fence built for it, so that removing the marker can find the
    /// exact fence to unregister.
    /// </summary>
    public class PlacemarkerFence
    {
        public PlacemarkerData PlacemarkerData { get; private set; }
        public AbstractFenceConditionLogic Geofence { get; private set; }

        public PlacemarkerFence(PlacemarkerData data, AbstractFenceConditionLogic geofence) {
            PlacemarkerData = data;
            Geofence = geofence;
        }
    }
}
