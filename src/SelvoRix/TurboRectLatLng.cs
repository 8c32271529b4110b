using System;

namespace SelvoRix
{
    /// <summary>
    /// It's cool that this can be the interface between GMap.NET lib and the file saving :).
    /// </summary>
    [Serializable]
    public class TurboRectLatLng
    {
        private double lng;
        private double lat;
        private double widthLng;
        private double heightLat;

        /// <summary>
        /// Builds the rectangle through GMap.NET and keeps only its corner, width and height, so
        /// this class can be serialized.
        /// </summary>
        public static TurboRectLatLng FromLTRB(double leftLng, double topLat, double rightLng, double bottomLat)
        {
            GMap.NET.RectLatLng instance = GMap.NET.RectLatLng.FromLTRB(
                leftLng, topLat, rightLng, bottomLat);

            TurboRectLatLng tmp = new TurboRectLatLng();
            tmp.lat = instance.Lat;
            tmp.lng = instance.Lng;
            tmp.widthLng = instance.WidthLng;
            tmp.heightLat = instance.HeightLat;
            return tmp;
        }
    }
}
