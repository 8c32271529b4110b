using SelvoRix;

namespace DatabaseViewer
{
    /// <summary>
    /// A presentation model that shows speeds; the converter gives their unit.
    /// </summary>
    public interface ISpeedDisplay
    {
        IDistanceConvert SpeedConverter { get; set; }
    }
}
