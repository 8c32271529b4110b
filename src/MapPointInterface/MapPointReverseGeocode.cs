/*
 * Converts between street addresses and latitude/longitude coordinates by driving a hidden
 * MapPoint application over COM. The constructor obtains that application once, first by attaching
 * to a running instance and otherwise by starting a new one, and records failures both in a
 * per-instance message and in a static counter. Every lookup then works on the application's
 * active map, so the lookups need IsInitialized to be true. Results are copied into this library's
 * own StreetAddress and LatLng types, so no MapPoint objects reach callers. Dispose quits the
 * application and clears the reference; the finalizer also runs it.
 */
using System;
using System.Linq;
using MapPoint;
using Microsoft.VisualBasic;

namespace MapPointInterface
{
	/// <summary>
	/// Performs reverse geocoding of a latitude, longitude coordinates.
	/// </summary>
	public class MapPointReverseGeocode : IDisposable
	{
		/// <summary>
		/// Null until MapPoint is obtained, null when it could not be, and null again after
		/// Dispose.
		/// </summary>
		private MapPoint.Application app;
        private MapRegion mapRegion;

		public bool IsInitialized
		{
			get { return _isInitialized; }
		}
		private bool _isInitialized;

		public string MapPointUnavailableException
		{
			get { return _mapPointUnavailableException; }
		}
		/// <summary>
		/// Cleared at the start of each attempt to obtain MapPoint, and each failed step appends "
		/// : " plus its message. If only the attach step fails, the text keeps that fragment even
		/// though the start step succeeds.
		/// </summary>
		private string _mapPointUnavailableException = "";

        public MapPointReverseGeocode(MapRegion mapRegion)
        {
            this.mapRegion = mapRegion;
            // False when neither attaching nor starting MapPoint worked; an exception raised while
            // configuring the application is rethrown wrapped instead.
            this._isInitialized = InitializeMapPoint();
        }

        /// <summary>
        /// Finalizer calls Dispose.
        /// </summary>
        ~MapPointReverseGeocode()
        {
            Dispose();
        }

        /// <summary>
        /// Closes MapPoint without saving and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);  // Suppress finalization.
            try
            {
                if (app != null)
                {
                    // Marking the active map as saved lets Quit close MapPoint and discard any
                    // changes made by the lookups.
                    app.ActiveMap.Saved = true;
                    app.Quit();
                }
            }
            catch { }
            // Cleared even when Quit throws, so a second Dispose call does not reach the
            // application again.
            app = null;
        }

        private bool InitializeMapPoint()
        {
            try
            {
                if (app == null)
                {
                    app = GetMapPointApp();
                    if (app == null)
                        return false;
                    // The application is kept hidden and not under user control because it only
                    // serves programmatic lookups.
                    app.Visible = false;
                    app.UserControl = false;

                    return true;
                }
                else
                    return true;
            }
            catch (Exception e)
            {
                throw new MapPointNotAvailableException(e);
            }
        }

        /// <summary>
        /// Returns the MapPoint.Application object 
        /// </summary>
        private MapPoint.Application GetMapPointApp()
        {
            bool success = false;
            _mapPointUnavailableException = "";
            try
            {

                // Attaches to an already running MapPoint by its ProgID; the cast gives null when
                // the object is not a MapPoint application.
                MapPoint.Application mapPointApp = Interaction.GetObject(null, "MapPoint.Application") as MapPoint.Application;

                if (mapPointApp != null)
                {
                    success = true;
                    return mapPointApp;
                }
            }
            catch (Exception ex)
            {
                _mapPointUnavailableException += " : " + ex.Message;
            }

            try
            {
                // Reached only when attaching failed; starts a new MapPoint instance.
                object mapPointAppCreate = Interaction.CreateObject("MapPoint.Application", "");
                if (mapPointAppCreate != null)
                {
                    MapPoint.Application mapPointApp = mapPointAppCreate as MapPoint.Application;
                    if (mapPointApp != null)
                    {
                        success = true;
                        return mapPointApp;
                    }
                }
            }
            catch (Exception ex)
            {
                _mapPointUnavailableException += " : " + ex.Message;
            }

            if (!success)
            {
                // Count failures of the MapPoint instantiation
                MapPointInitFailureCount += 1;
                // With two failed steps the message reads "MapPoint is not available : " followed
                // by the first error, " : ", and the second error.
                _mapPointUnavailableException = "MapPoint is not available" + _mapPointUnavailableException;

                return null;
            }

            return null;
        }

        private MapPoint.GeoMapRegion GetRegion(MapRegion region)
        {
            // Only North America and Europe map to MapPoint regions; any other value throws.
            if (region == MapRegion.NorthAmerica)
                return MapPoint.GeoMapRegion.geoMapNorthAmerica;
            if (region == MapRegion.Europe)
                return MapPoint.GeoMapRegion.geoMapEurope;
            throw new Exception("MapRegion not supported: " + region.ToString());
        }

        /// <summary>
        /// Static, so it counts failed attempts to obtain MapPoint across all instances.
        /// </summary>
        public static int MapPointInitFailureCount = 0;
        /// <summary>
        /// Takes the information in the AddressObject, finds the location with mappoint, and returns
        /// the latitude and longitude of the location.
        /// </summary>
        public LatLng FindLocationFromAddress(StreetAddress addy)
        {

            FindResults mpResults = app.ActiveMap.FindAddressResults(addy.Street, addy.City, "", addy.Region, addy.PostalCode, addy.Country);
            // Only the first match is used; when there are no matches, FirstOrDefault gives null
            // and the method returns null.
            Location best = mpResults.Cast<MapPoint.Location>().FirstOrDefault();
            if (best == null)
                return null;
            return new LatLng(best.Latitude, best.Longitude);
        }

        public StreetAddress FindAddressFromLocation(LatLng latlng)
        {
            return FindAddressFromLocation(latlng, SearchMethod.QuickAndSimple);
        }

        public StreetAddress FindAddressFromLocation(LatLng latlng, SearchMethod searchMethod)
        {
            MapPoint.StreetAddress mpAddy = null;
            if (searchMethod == SearchMethod.QuickAndSimple)
            {
                mpAddy = SimpleLookup.FindAddressSimple(app.ActiveMap, latlng);
            }
            else if (searchMethod == SearchMethod.NotSoQuickButMayBeBetterQuestionMark)
            {
                try
                {
                    // Errors from this lookup are written to the console and leave mpAddy null, so
                    // the method returns null.
                    mpAddy = ComplexLookup.ReverseLookupComplex(app.ActiveMap, latlng);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            // its better to return a copy of the address than to interface exclusively with mappoint results
            if (mpAddy != null)
            {
                string Country = mpAddy.Country.ToString() ?? "";
                // Removes the "geoCountry" text from the enum name so that only the rest of the
                // country name is kept.
                Country = Country.Replace("geoCountry", "");
                return new StreetAddress(mpAddy.City, mpAddy.Region, mpAddy.PostalCode, mpAddy.Street, Country);
            }
            else
            {
                return null;
            }
        }
	}
}
