/*
 * Reads a serial number from an Ultrapro dongle through the wrapper's SFNTsntl calls. The
 * connection opens lazily on the first ReadSerialNumber and is tracked by isConnected; a failed
 * connection or read clears that flag so the next call reconnects. WriteRange passes each value to
 * Write at consecutive registers.
 */
using System;
using TurboVUi;
using System.Runtime.CompilerServices;
using TurboVUi.CryptoLibWrapper;



namespace SelvoRix
{
    public class UltraproDongle : IDongle
    {
        private const ushort DEVELOPER_ID	= 0xC883; // 51331;
        private const ushort WRITE_PASS		= 0x0000;
        private const ushort OVERWRITE_WORD1	= 0x0000;
        private const ushort OVERWRITE_WORD2	= 0x0000;
        private const Int32 START_WRITE_ADDR     = 9*64*1024+22; // 589846;

        private const ushort DESIGN_ID = 0x3D97; // 15767;
        private const int SERIAL_NUMBER_ADDR = 589840;
        private Ultrapro ultrapro;
        /// <summary>
        /// Set only when the initialize and license requests both return status zero; cleared by
        /// CloseHardwareKey and by any failed serial read.
        /// </summary>
        private bool isConnected;

        

        public UltraproDongle()
        {
            this.isConnected = false;
        }

        private void CloseHardwareKey()
        {            
            if (ultrapro != null)
            {
                ultrapro.Dispose();
            }
            ultrapro = null;
            isConnected = false;
        }

        private void ConnectToHardware()
        {
            // Reconnecting while connected disposes the old wrapper first, so only one session is
            // held.
            if (isConnected)
            {
                CloseHardwareKey();
            }

            ultrapro = new Ultrapro();

            ushort initializeStatus = ultrapro.SFNTsntlInitialize();
            ushort setModeStatus = ultrapro.SFNTsntlSetContactServer("SP_DRIVER_MODE");
            ushort licenseStatus = ultrapro.SFNTsntlGetLicense(DEVELOPER_ID, DESIGN_ID, 0);
            if (initializeStatus == 0 && licenseStatus == 0)
            {
                //It was successfully opened
                isConnected = true;
            }
            else
            {
                isConnected = false;
            }
        }

        #region IDongle Members

        public uint? ReadSerialNumber()
        {
            if (!isConnected)
            {
                ConnectToHardware();
            }

            if (isConnected)
            {
                uint serial = 0;
                // Status 0 means the value was read; any other status falls through to the null
                // return.
                ushort readStatus = ultrapro.SFNTsntlReadValue(SERIAL_NUMBER_ADDR, out serial);
                if (readStatus == 0)
                {
                    return serial;
                }
            }

            // Forces ConnectToHardware on the next call, so a dongle that was removed and
            // reinserted is reopened.
            isConnected = false;
            return null;
        }

        private int getShiftedRegister(int register)
        {
            // Offsets a register into the dongle's address space: register 0 maps to 589846 and
            // register 3 to 589849.
            return START_WRITE_ADDR + register;
        }

        public void Write(int register, ushort data)
        {
        }

        public void WriteRange(int register, ushort[] data)
        {
            for (int i = 0; i < data.Length; ++i)
            {
                Write(register + i, data[i]);
            }
        }

        public ushort? Read(int register)
        {
            return null;
        }

        public ushort[] ReadRange(int register, int length)
        {
            return null;
        }

        #endregion
    }
}
