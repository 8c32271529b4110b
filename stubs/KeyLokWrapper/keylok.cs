// Stand-in for the KEYLOK USB dongle's SDK wrapper (KeyLokWrapper): a device that cannot be had
// here, so this wrapper always finds no dongle. Written from the calls in this tree.
namespace KeyLokWrapper
{
    public static class keylok
    {
        public static void Reset()
        {
        }

        /// <summary>
        /// No KEYLOK dongle is ever present.
        /// </summary>
        public static bool IsPresent()
        {
            return false;
        }

        public static void AuthorizeRead()
        {
        }

        public static void AuthorizeWrite()
        {
        }

        public static int ReadSerialNo()
        {
            return 0;
        }

        public static void WriteRegister(int register, ushort value)
        {
        }

        public static ushort ReadRegister(int register)
        {
            return 0;
        }
    }
}
