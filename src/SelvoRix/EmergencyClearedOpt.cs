/*
 * Options for an emergency-cleared step: None, BackAndP4 or RebootRadio.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum EmergencyClearedOpt
    {
        None,
        BackAndP4,
        RebootRadio
    }
}
