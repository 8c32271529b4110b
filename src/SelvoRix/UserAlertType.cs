namespace SelvoRix
{
    /// <summary>
    /// The alerts a subscriber raises at the console.
    /// </summary>
    public enum UserAlertType
    {
        Emergency,
        CallAlert
    }
}
