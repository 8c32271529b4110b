namespace SelvoRix
{
    /// <summary>
    /// What started a push-to-talk.
    /// </summary>
    public enum PTTSource
    {
        NONE
    }
}
