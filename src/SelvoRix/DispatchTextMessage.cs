/*
 * Models one text message passing through a gateway client, with its direction, sender, recipient,
 * TMS id, text and gateway time. Its acknowledgement starts as Unknown and changes only through
 * SetAck, which raises OnAckChange. GetLocalUser and GetRemoteUser use Direction to decide which
 * endpoint is on this side.
 */
using System;

using TurboVUi;

namespace SelvoRix
{
    public delegate void OnDispatchTextMessageAckChangeDel();
    
    public class DispatchTextMessage
    {
        public event OnDispatchTextMessageAckChangeDel OnAckChange;

        public DispatchTextMessageDirection Direction { get; private set; }
        public TurboVUi_Gateway_Client Client { get; private set; }
        public User FromUser { get; private set; }
        public User ToUser { get; private set; }
        public ushort TmsId { get; private set; }
        public string Text { get; private set; }
        public DateTime GatewayDateTime { get; private set; }
        public DispatchTextMessageAck Ack { get; private set; }

        public DispatchTextMessage(
            DispatchTextMessageDirection dir,
            TurboVUi_Gateway_Client client,
            User fromUser,
            User toUser,
            ushort tmsid,
            string text,
            DateTime dt)
        {
            Direction = dir;
            Client = client;
            FromUser = fromUser;
            ToUser = toUser;
            TmsId = tmsid;
            Text = text;
            GatewayDateTime = dt;
            // Every new message starts unacknowledged, whatever its direction.
            Ack = DispatchTextMessageAck.Unknown;
        }

        /// <summary>
        /// Each call overwrites the previous result and raises OnAckChange again, even when the
        /// value is unchanged. The handlers run synchronously on the caller's thread, after Ack has
        /// been updated.
        /// </summary>
        public void SetAck(bool success)
        {
            Ack = success ? DispatchTextMessageAck.Success : DispatchTextMessageAck.Fail;
            if (OnAckChange != null)
                OnAckChange();
        }

        public User GetLocalUser()
        {
            // For ClientToRadio the sender is local, and for RadioToClient the recipient is local.
            // ClientToClient and any other value give null.
            switch(Direction)
            {
                case DispatchTextMessageDirection.ClientToRadio:
                    return FromUser;
                case DispatchTextMessageDirection.RadioToClient:
                    return ToUser;
                case DispatchTextMessageDirection.ClientToClient:
                    return null;
                default:
                    return null;
            }
        }

        public User GetRemoteUser()
        {
            // The mirror of GetLocalUser: it returns whichever endpoint that method does not, and
            // null in the same cases.
            switch(Direction)
            {
                case DispatchTextMessageDirection.ClientToRadio:
                    return ToUser;
                case DispatchTextMessageDirection.RadioToClient:
                    return FromUser;
                case DispatchTextMessageDirection.ClientToClient:
                    return null;
                default:
                    return null;
            }
        }
    }
}
