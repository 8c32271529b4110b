using System;

namespace SelvoRix
{
    [Serializable]
    public enum DistanceUnit
    {
        /// <summary>
        /// The abbreviations are read from these attributes, so a new unit needs both attributes.
        /// </summary>
        [PerHourAbberviation("MPH")]
        [UnitsAbberviation("miles")]
        Mile,
        [PerHourAbberviation("KPH")]
        [UnitsAbberviation("KM")]
        Kilometer
    }
    
    /// <summary>
    /// Distance between two coordinate pairs, always returned in kilometres.
    /// </summary>
    public interface IDistanceMeasure
    {
        /// <summary>
        /// this interface is for the purpose of calculating latlong distance in units held outside the point itself.
        /// </summary>
        double DistanceInKm(double x1, double y1, double x2, double y2);
    }

    public interface IDistanceConvert
    {
        DistanceUnit OutputUnits
        {
            get;
        }
        string PerHourAbbreviation
        {
            get;
        }
        string UnitsAbbreviation
        {
            get;
        }
        /// <summary>
        /// Converts a value given in the stated unit into OutputUnits.
        /// </summary>
        double Convert(double inputUnits, DistanceUnit units);
    }
}
