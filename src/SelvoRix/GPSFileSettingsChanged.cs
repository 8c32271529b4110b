/*
 * A callback type with no parameters and no result, named for a change to GPS file settings.
 */
namespace SelvoRix
{
    public delegate void GPSFileSettingsChanged();
}
