/*
 * Checks the map helpers: the distance unit converters, the distance between two
 * latitude/longitude points, the subscriber distance row shown by address lookup, and the mapping
 * from map type to tile provider.
 */
using System;
using GMap.NET.MapProviders;
using Xunit;

namespace SelvoRix.Tests
{
    public class UnitConversionTests
    {
        [Fact]
        public void ConvertersGiveTheirUnitsAndValues()
        {
            IDistanceConvert miles = DistanceConvertUtil.GetConvertFor(DistanceUnit.Mile);
            IDistanceConvert km = DistanceConvertUtil.GetConvertFor(DistanceUnit.Kilometer);

            // 100 km is 62.14 miles and 100 miles is 160.93 km, compared to two decimals; each
            // converter turns a value from the given unit into its own.
            Assert.Equal(62.14, miles.Convert(100, DistanceUnit.Kilometer), 2);
            Assert.Equal(160.93, km.Convert(100, DistanceUnit.Mile), 2);
            Assert.Equal("MPH", miles.PerHourAbbreviation);
            Assert.Equal("KM", km.UnitsAbbreviation);
        }

        [Fact]
        public void DistanceBetweenPointsIsInKilometres()
        {
            // One degree of latitude is about 111.2 km.
            Assert.Equal(111.2, GMapsDistanceMeasurer.Instance.DistanceInKm(40, -105, 41, -105), 1);
        }

        [Fact]
        public void AddressLookupRowShowsTheKilometreDistanceInTheConvertersUnits()
        {
            GPSDisplay.SubscriberDistanceRow row = new GPSDisplay.SubscriberDistanceRow(new GPSHandler.Location(40, -105), new MileUnitConverter(), new TurboVUi.User(1012, "Truck 12"), 41, -105);
            // The row's distance of about 111.2 km is shown in miles as 111.2 / 1.609 ≈ 69.1, with
            // one decimal and the unit name.
            Assert.Equal("69.1 miles", row.Cells[1].Text);
        }

        [Fact]
        public void MapTypesGiveTheirProvidersAndTheSupportedListLeavesOutGoogleImagery()
        {
            // Assert.Same requires the provider instances themselves, not merely equal objects.
            Assert.Same(OpenStreetMapProvider.Instance, MapTypeUtil.GetMapProviderFor(MapType.OpenStreet_Map));
            Assert.Same(BingHybridMapProvider.Instance, MapTypeUtil.GetMapProviderFor(MapType.Bing_Hybrid));
            Assert.Contains(MapType.Google_Map, MapTypeUtil.GetSupportedMapTypes());
            Assert.DoesNotContain(MapType.Google_Satellite, MapTypeUtil.GetSupportedMapTypes());
            Assert.DoesNotContain(MapType.Yahoo_Map, MapTypeUtil.GetSupportedMapTypes());
            Assert.True(MapTypeUtil.IsSatelliteMap(MapType.Bing_Satellite));
        }
    }
}
