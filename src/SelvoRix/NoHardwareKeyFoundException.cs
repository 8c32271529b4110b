/*
 * Parameterless exception types; SetSoftwareLicense throws
 * SoftwareLicenseDoesNotMatchHardwareKeyException when a decrypted licence lacks the serial number
 * key.
 */
using System;

namespace SelvoRix
{
    public class NoHardwareKeyFoundException : Exception
    {
        public NoHardwareKeyFoundException()
            : base()
        {
        }
    }

    public class SoftwareLicenseDoesNotMatchHardwareKeyException : Exception
    {
        public SoftwareLicenseDoesNotMatchHardwareKeyException()
            : base()
        {
        }
    }
}
