/*
 * Declares register-based read and write operations for a dongle; the serial-number and
 * single-register reads return nullable values.
 */
using System;
using System.Linq;

namespace SelvoRix
{
    //ported from dongle.h
    public interface IDongle
    {
        UInt32? ReadSerialNumber();
        void WriteRange(Int32 register, UInt16[] data);
        void Write(Int32 register, UInt16 data);
        UInt16? Read(Int32 register);
        UInt16[] ReadRange(Int32 register, Int32 length);
    }
}
