// Stand-in for the SafeNet UltraPro dongle wrapper (TurboVUi.CryptoLibWrapper): a USB device that
// cannot be had here, so every call reports that no dongle answers. Written from the calls in this tree.
using System;

namespace TurboVUi.CryptoLibWrapper
{
    public class Ultrapro : IDisposable
    {
        /// <summary>
        /// The status every call returns: no key was found (0 would mean success).
        /// </summary>
        public const ushort UNIT_NOT_FOUND = 3;

        public ushort SFNTsntlInitialize()
        {
            return UNIT_NOT_FOUND;
        }

        public ushort SFNTsntlSetContactServer(string server)
        {
            return UNIT_NOT_FOUND;
        }

        public ushort SFNTsntlGetLicense(ushort developerId, ushort designId, int licenseHandle)
        {
            return UNIT_NOT_FOUND;
        }

        public ushort SFNTsntlReadValue(int address, out uint value)
        {
            value = 0;
            return UNIT_NOT_FOUND;
        }

        public void Dispose()
        {
        }
    }
}
