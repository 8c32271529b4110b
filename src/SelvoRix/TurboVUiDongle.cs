/*
 * Keeps a last-used date on a dongle next to its serial number. TurboVUiDongle wraps an IDongle
 * and stores the date as DateTime ticks in four consecutive 16-bit registers from register 0,
 * written by writeLong and read back by readLong in the same byte order. ReadSerialNumber can
 * advance that date to the current UTC time but never moves it backwards.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SelvoRix
{
    public class TurboVUiDongle
    {
        private readonly IDongle dongle;
        const int DateRegister = 0;                

        public TurboVUiDongle(IDongle dongle)
        {
            this.dongle = dongle;
        }

        /// <summary>
        /// reads serial number from dongle
        /// </summary>
        /// <returns>serial number or null if there's a problem</returns>
        public uint? ReadSerialNumber(bool shouldUpdateDate)
        {
            uint? serial = dongle.ReadSerialNumber();
            if (shouldUpdateDate)
            {
                DateTime utc = DateTime.UtcNow;
                DateTime? dateInDongle = ReadDate();
                // A missing or unreadable date counts as older, so it gets written; a stored date
                // later than now is left alone.
                if (dateInDongle == null || utc > dateInDongle)
                {
                    this.WriteDate(utc);
                }
            }
            return serial;
        }

        public void WriteDate(DateTime utc)
        {
            // Only UTC is accepted so stored ticks compare correctly with DateTime.UtcNow in
            // ReadSerialNumber.
            if (utc.Kind != DateTimeKind.Utc)
                throw new ArgumentException("DateTime must be in UTC.");
            writeLong(DateRegister, utc.Ticks);
        }

        public DateTime? ReadDate()
        {
            long? utcLong = readLong(DateRegister);
            if (utcLong != null) 
            {
                try
                {
                    // Ticks outside DateTime's range make the constructor throw; that case, like
                    // missing data, returns null.
                    return new DateTime((long)utcLong, DateTimeKind.Utc);
                }
                catch
                {
                }
            }
            return null;
        }

        private void writeLong(int startRegister, long value)
        {
            byte[] b = BitConverter.GetBytes(value);
            ushort[] data = new ushort[4];
            // The long's 8 bytes become four ushorts: bytes 0-1 go to data[0], bytes 2-3 to
            // data[1], and so on.
            for (int i = 0; i < b.Length; i += 2)
            {
                ushort val = BitConverter.ToUInt16(b, i);
                int ptr = i / 2;
                data[ptr] = val;
            }
            dongle.WriteRange(DateRegister, data);

        }

        private long? readLong(int startRegister)
        {
            List<byte> list = new List<byte>();
            ushort[] data = dongle.ReadRange(DateRegister, 4);

            if (data == null)
                return null;
            
            foreach (ushort reg in data)
            {
                // Reverses writeLong: each register gives back two bytes in the same order,
                // restoring the 8 bytes of the long.
                list.AddRange(BitConverter.GetBytes(reg));
            }
            
            byte[] valueBytes = list.ToArray();
            return BitConverter.ToInt64(valueBytes, 0);
        }
    }

}
