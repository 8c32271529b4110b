/*
 * Two contact kinds, Mobile and Email, valued 0 and 1.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum ContactType
    {
        Mobile,
        Email
    }
}
