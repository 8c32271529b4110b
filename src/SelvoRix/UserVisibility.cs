/*
 * Bit-valued user visibility options; ALL_USERS ORs all three bits together, giving 0x07.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum UserVisibility
    {
        NONE = 0,
        SHOW_AVAILABLE = 0x01,
        SHOW_UNAVAILABLE = 0x02,
        SHOW_SELECTED = 0x04,
        ALL_USERS = SHOW_AVAILABLE | SHOW_UNAVAILABLE | SHOW_SELECTED
    }
}
