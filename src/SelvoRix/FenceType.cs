/*
 * Fence kinds HIT_TEST, CONGEST, STOP and SPEED, valued 0 to 3.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum FenceType
    {
        HIT_TEST,
        CONGEST,
        STOP,
        SPEED
    }
}
