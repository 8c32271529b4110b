/*
 * Two attributes, allowed only on fields, that each hold one abbreviation string given to the
 * constructor. DistanceUnit's members carry both, for example "MPH" and "miles" on Mile.
 */
using System;

namespace SelvoRix
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PerHourAbberviation : Attribute
    {
        public string perHourAbberviation;
        public PerHourAbberviation(string perHourAbberviation)
        {
            this.perHourAbberviation = perHourAbberviation;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class UnitsAbberviation : Attribute
    {
        public string unitsAbberviation;
        public UnitsAbberviation(string unitsAbberviation)
        {
            this.unitsAbberviation = unitsAbberviation;
        }
    }
}
