/*
 * Digital control commands with explicit values, so stored numbers stay fixed; 0 is UNKNOWN.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum DigitalControlType
    {
        UNKNOWN = 0,
        SET_HIGH = 1,
        SET_LOW = 2,
        TOGGLE = 3,
        PULSE = 4
    }
}
