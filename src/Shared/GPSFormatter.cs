using System.Globalization;

namespace Shared
{
    /// <summary>
    /// Coordinates as text: up to five decimals (about a metre), trailing zeros dropped, and always
    /// a point as the decimal separator, so the text can be pasted and read back anywhere.
    /// </summary>
    public static class GPSFormatter
    {
        public static string FormatGPSValue(double value)
        {
            return value.ToString("0.#####", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Latitude first: (38.5, -97.25) gives "38.5, -97.25".
        /// </summary>
        public static string FormatGPSCoords(double lat, double lng)
        {
            return FormatGPSValue(lat) + ", " + FormatGPSValue(lng);
        }
    }
}
