/*
 * Implements IAlertMailClient with a SendMessage that discards every message.
 */
namespace SelvoRix
{
    public class NullEmailClient : IAlertMailClient
    {
        public void SendMessage(string to, string subject, string body)
        {
        }
    }
}
