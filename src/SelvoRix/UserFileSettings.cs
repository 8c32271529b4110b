/*
 * A stored user entry pairs a 32-bit Id with a user type; these default to 0 and None.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public class UserFileSettings
    {
        public UInt32 Id = 0;
        public UserTypeFileSettings Type = UserTypeFileSettings.None;
    }

    [Serializable]
    public enum UserTypeFileSettings
    {
        None = 0,
        MDCPrivate,
        MDCGroup,
        DigitalPrivate,
        DigitalGroup,
        QC2
    }
}
