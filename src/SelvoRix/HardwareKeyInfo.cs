/*
 * Carries a hardware key's validity, serial number and optional last-access time.
 */
using System;

namespace SelvoRix
{
    public struct HardwareKeyInfo
    {
        public bool validKey;
        public UInt32 SerialNumber;
        public DateTime? lastAccessed;
    }
}
