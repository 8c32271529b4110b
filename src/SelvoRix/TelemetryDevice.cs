/*
 * Lists the four P buttons, P1 to P4, and the two press kinds, short and long.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum PButton
    {
        P1,
        P2,
        P3,
        P4
    }

    [Serializable]
    public enum PButtonFunction
    {
        ShortPress,
        LongPress
    }
}
