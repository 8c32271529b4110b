/*
 * Sends plain-text alert emails over SMTP through one client configured once in the constructor
 * with host, port, SSL and explicit credentials. Every message uses the sender address fixed at
 * construction, so callers give only recipient, subject and body.
 */
using System.Linq;
using System.Net.Mail;
using System.Net;

namespace SelvoRix
{
    public class AlertEmailClient:IAlertMailClient
    {
        private readonly SmtpClient client;
        private string from;
        public AlertEmailClient(string fromEmailAddress, string host, int port, string username, string password, bool enableSSL)
        {
            client = new SmtpClient();
            client.Host = host;
            client.Port = port;
            this.from = fromEmailAddress;
            client.EnableSsl = enableSSL;
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.UseDefaultCredentials = false;
            // Timeout is in milliseconds, so a send blocking beyond five seconds throws.
            client.Timeout = 5000;
            client.Credentials = new NetworkCredential(username, password);
        }
        public void SendMessage(string to, string subject, string body)
        {
            sendMessage(from, to, subject, body);
        }

        private void sendMessage(string from, string to, string subject, string body)
        {
            // Sends synchronously, and any SMTP failure surfaces to the caller as an exception.
            client.Send(from, to, subject, body);
        }
    }
}
