/*
 * Two hit-test sides, INSIDE and OUTSIDE, valued 0 and 1.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum HitTestType
    {
        INSIDE, OUTSIDE
    }
}
