/*
 * Runs reverse and forward geocoding through MapPointReverseGeocode for the North America region
 * against fixed Denver points and addresses. Each test opens and disposes its own geocoder.
 */
using MapPointInterface;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// The MapPoint lookups, on the stand-in MapPoint application that CreateObject finds beside
    /// the library; its map holds the addresses of stubs/MapPoint/mappoint-addresses.txt.
    /// </summary>
    public class MapPointTests
    {
        [Fact]
        public void QuickLookupGivesTheAddressAtThePointAndNoneAwayFromRoads()
        {
            using (MapPointReverseGeocode geocoder = new MapPointReverseGeocode(MapRegion.NorthAmerica))
            {
                // The assert's failure message is the geocoder's MapPointUnavailableException
                // text, describing why it could not start.
                Assert.True(geocoder.IsInitialized, geocoder.MapPointUnavailableException);
                StreetAddress address = geocoder.FindAddressFromLocation(new LatLng(39.73925, -104.99035));
                Assert.Equal("200 E Colfax Ave, Denver, CO 80203 UnitedStates", address.ToString());
                // A point away from roads gives null on the quick search, while the complex search
                // below finds the nearest road's address for the same point.
                Assert.Null(geocoder.FindAddressFromLocation(new LatLng(39.7400, -104.9880)));
            }
        }

        [Fact]
        public void ComplexLookupFindsTheAddressOfTheNearestRoad()
        {
            using (MapPointReverseGeocode geocoder = new MapPointReverseGeocode(MapRegion.NorthAmerica))
            {
                StreetAddress address = geocoder.FindAddressFromLocation(new LatLng(39.7400, -104.9880), SearchMethod.NotSoQuickButMayBeBetterQuestionMark);
                Assert.Equal("200 E Colfax Ave", address.Street);
            }
        }

        [Fact]
        public void AddressLookupGivesTheAddressesPositionAndNullForAnUnknownOne()
        {
            using (MapPointReverseGeocode geocoder = new MapPointReverseGeocode(MapRegion.NorthAmerica))
            {
                LatLng position = geocoder.FindLocationFromAddress(new StreetAddress("Denver", "CO", "80202", "1801 Broadway", "UnitedStates"));
                // Coordinates are compared to six decimal places.
                Assert.Equal(39.7470, position.Lat, 6);
                Assert.Equal(-104.9800, position.Lon, 6);
                // An unknown street gives null rather than a position.
                Assert.Null(geocoder.FindLocationFromAddress(new StreetAddress("Denver", "CO", "80202", "1 Nowhere St", "UnitedStates")));
            }
        }
    }
}
