/*
 * Reads and writes a KeyLok3 dongle's serial number and 16-bit registers through keylok. Each call
 * locks the instance, resets, checks presence and authorizes before touching registers, so nothing
 * carries between calls and calls on one instance run one at a time. With no dongle present, reads
 * return null and writes do nothing.
 */
using TurboVUi;
using KeyLokWrapper;

namespace SelvoRix
{
    public class KeyLok3Dongle : IDongle
    {
        #region IDongle Members

        public uint? ReadSerialNumber()
        {
            lock (this)
            {
                keylok.Reset();
                if (keylok.IsPresent())
                {
                    keylok.AuthorizeRead();
                    return (uint)keylok.ReadSerialNo();
                }
            }
            return null;
        }

        public void WriteRange(int register, ushort[] data)
        {
            lock (this)
            {
                keylok.Reset();
                if (keylok.IsPresent())
                {
                    keylok.AuthorizeRead();
                    // Writes authorize read and then write before any register is changed.
                    keylok.AuthorizeWrite();
                    for (int i = 0; i < data.Length; ++i)
                    {
                        // Register register+i gets data[i]; register 0 with three values writes
                        // registers 0, 1 and 2.
                        keylok.WriteRegister(register + i, data[i]);
                    }
                }
            }
        }

        public void Write(int register, ushort data)
        {
            lock (this)
            {
                keylok.Reset();
                if (keylok.IsPresent())
                {
                    keylok.AuthorizeRead();
                    keylok.AuthorizeWrite();
                    keylok.WriteRegister(register, data);
                }
            }
        }


        public ushort? Read(int register)
        {
            lock (this)
            {
                keylok.Reset();
                if (keylok.IsPresent())
                {
                    keylok.AuthorizeRead();
                    return keylok.ReadRegister(register);
                }
            }
            return null;
        }

        public ushort[] ReadRange(int register, int length)
        {
            lock (this)
            {
                keylok.Reset();

                // Allocated before the presence check, so a negative length throws even with no
                // dongle; length 0 gives an empty array when one is present.
                ushort[] data = new ushort[length];

                if (keylok.IsPresent())
                {
                    keylok.AuthorizeRead();
                    for (int i = 0; i < length; i++)
                    {
                        ushort val = keylok.ReadRegister(register + i);
                        data[i] = val;
                    }
                    return data;
                }


            }

            return null;
        }

        #endregion
    }
}
