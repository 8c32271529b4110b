namespace SelvoRix
{
    /// <summary>
    /// Where a queued emergency is: waiting for the radio to transmit, sent, or dropped.
    /// </summary>
    public enum CLIENT_EMERGENCY_STATE
    {
        WAITING_TO_START,
        EMERG_ENABLED,
        DISABLED
    }
}
