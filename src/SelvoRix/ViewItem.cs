using System;

namespace SelvoRix
{
    /// <summary>
    /// Inteface contract for FavoriteViews and GPS FavoriteViews for settings.  VoiceViews to settings
    /// </summary>
    public interface ViewItem
    {
        /// <summary>
        /// Zoom matters only when UseZoom is true.
        /// </summary>
        bool UseZoom { get; }
        double Zoom { get; }
        double Lat { get; }
        double Lng { get; }
        String ViewName { get; }
    };
}
