using System;
using DispatchCore.UserManager;
using TurboVUi;

namespace TMSBackend
{
    /// <summary>
    /// A text of a conversation with a subscriber.
    /// </summary>
    public interface ITextMessage
    {
        User ToUser { get; }
        string Text { get; }
        bool HasBeenRead { get; set; }
        DateTime SentTimestamp { get; set; }
    }

    /// <summary>
    /// A text between two users. The users are named as the subscriber list names them now, so
    /// a text kept from before shows a renamed radio by its new name.
    /// </summary>
    public class TextMessageImpl : ITextMessage
    {
        private readonly DispatchSubscriberList subscriberList;
        private readonly User toUser;
        private readonly User fromUser;

        public TextMessageImpl(DispatchSubscriberList subscriberList, string text, User toUser, User fromUser, bool fromThisConsole)
        {
            this.subscriberList = subscriberList;
            this.toUser = toUser;
            this.fromUser = fromUser;
            Text = text;
            FromThisConsole = fromThisConsole;
            CreationTimestamp = DateTime.UtcNow;
        }

        public User ToUser
        {
            get { return Named(toUser); }
        }

        public User FromUser
        {
            get { return Named(fromUser); }
        }

        public string Text { get; private set; }
        public bool HasBeenRead { get; set; }
        public DateTime SentTimestamp { get; set; }
        public DateTime CreationTimestamp { get; set; }
        public bool FromThisConsole { get; set; }

        private User Named(User user)
        {
            DispatchSubscriberStatus status = user == null || subscriberList == null ? null : subscriberList.GetUserStatus(user);
            return status == null ? user : status.User;
        }
    }

    /// <summary>
    /// A text with how its send ended.
    /// </summary>
    public class TextMessageWithStatus
    {
        public TextMessageWithStatus(ITextMessage message, TextMessageStatus status)
        {
            Message = message;
            Status = status;
        }

        public ITextMessage Message { get; private set; }
        public TextMessageStatus Status { get; private set; }
    }
}
