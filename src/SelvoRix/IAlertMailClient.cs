namespace SelvoRix
{
    /// <summary>
    /// Sends the console's alert e-mails.
    /// </summary>
    public interface IAlertMailClient
    {
        void SendMessage(string to, string subject, string body);
    }
}
