using System;
using TurboVUi;

namespace TMSBackend
{
    public delegate void TextMessageReceived(ITextMessage message);

    /// <summary>
    /// Sends texts for the text message screens and tells them of the texts that arrive.
    /// </summary>
    public interface ITextSender
    {
        event TextMessageReceived TextReceived;

        /// <summary>
        /// The console user a text to message.ToUser would be sent as; null when no gateway
        /// serves that subscriber.
        /// </summary>
        User GetSendingUserFrom(ITextMessage message);

        /// <summary>
        /// Sends the text and waits for the outcome.
        /// </summary>
        TextMessageResult SendTextMessage(ITextMessage message);
    }

    public enum TextMessageStatus
    {
        Sent,
        Failed,
        SendingOperationFailed,
        GatewayNotConnected,
        RadioNotConnected,
        OperationTimeout
    }

    /// <summary>
    /// How a send ended, which console user sent it and when the gateway sent it.
    /// </summary>
    public class TextMessageResult
    {
        public TextMessageResult(TextMessageStatus status, User sendingUser, DateTime sentTimestamp)
        {
            Status = status;
            SendingUser = sendingUser;
            SentTimestamp = sentTimestamp;
        }

        public TextMessageStatus Status { get; private set; }
        public User SendingUser { get; private set; }
        public DateTime SentTimestamp { get; private set; }
    }
}
