using GMap.NET;
using TurboVUi;

namespace GPSDisplay
{
    /// <summary>
    /// A simulated subscriber and the last position it was moved to (null before its first move).
    /// </summary>
    public class UserData
    {
        public User user;
        public PointLatLng? lastPoint;
    }
}
