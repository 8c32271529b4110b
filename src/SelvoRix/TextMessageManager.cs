/*
 * Subscribes to gateway client events and raises them again as DispatchTextMessage events. A sent
 * message addressed to a non-group user with isMototrboRadio set is stored for 30 minutes, keyed
 * by gateway client and TMS id. A later ack can then be attached to that original message through
 * SetAck. An ack is forwarded even when no stored message matches, and in that case the event
 * carries null.
 */
using Shared;
using System;
using TurboVUi;

namespace SelvoRix
{
    public class TextMessageManager
    {
        ExpirableDictionary<TextMessageUniqueKey, DispatchTextMessage> tmsList = new ExpirableDictionary<TextMessageUniqueKey,DispatchTextMessage>();
        readonly TimeSpan itemLifeSpan = TimeSpan.FromMinutes(30);
        public event OnDispatchTextMessageDel OnDispatchTextMessage;
        public event OnDispatchTextMessageAckDel OnDispatchTextMessageAck;

        public TextMessageManager()
        {
        }

        public void AddGateway(TurboVUi_Gateway_Client client)
        {
            if (client == null)
            {
                throw new ArgumentNullException("RadioPro Gateway Client cannot be null.");
            }

            // Removing each handler before adding it keeps a gateway that is added twice from
            // raising every event twice.
            client.OnSentTextMessage -= client_OnSentTextMessage;
            client.OnSentTextMessage += client_OnSentTextMessage;
            client.OnReceiveTextMessage -= client_OnReceiveTextMessage;
            client.OnReceiveTextMessage += client_OnReceiveTextMessage;
            client.OnAckTextMessage -= client_OnAckTextMessage;
            client.OnAckTextMessage += client_OnAckTextMessage;
        }

        void client_OnAckTextMessage(TurboVUi_Gateway_Client sender, ushort tmsid, bool success)
        {
            TextMessageUniqueKey key = new TextMessageUniqueKey(sender, tmsid);
            DispatchTextMessage originalMessage = GetTextMessage(key);
            if (originalMessage != null)
            {
                originalMessage.SetAck(success);
            }

            if (OnDispatchTextMessageAck != null) OnDispatchTextMessageAck(originalMessage);
        }

        void client_OnReceiveTextMessage(TurboVUi_Gateway_Client sender, User user, string text, DateTime dt)
        {
            // Incoming radio messages carry TMS id 0 and are addressed to the receiving gateway's
            // own user.
            DispatchTextMessage message = new DispatchTextMessage(DispatchTextMessageDirection.RadioToClient, sender, user, sender.User, 0, text, dt);

            if (OnDispatchTextMessage != null) OnDispatchTextMessage(message);
        }

        void client_OnSentTextMessage(TurboVUi_Gateway_Client sender, User fromUser, User toUser, ushort tmsid, string text, DateTime dt)
        {
            DispatchTextMessage message = new DispatchTextMessage(DispatchTextMessageDirection.ClientToRadio, sender, fromUser, toUser, tmsid, text, dt);
            // Only messages stored here can be paired with their ack later; all others are still
            // forwarded below.
            if (DoesUserHaveAck(message.ToUser))
            {
                AddTextMessageToList(message);
            }

            if (OnDispatchTextMessage != null) OnDispatchTextMessage(message);
        }

        private bool DoesUserHaveAck(User user)
        {
            if (user != null)
            {
                if (user.isMototrboRadio && !user.isGroup)
                {
                    return true;
                }
            }
            return false;
        }

        private void AddTextMessageToList(DispatchTextMessage tms)
        {
            TextMessageUniqueKey key = new TextMessageUniqueKey(tms.Client, tms.TmsId);

            // Entries expire after itemLifeSpan, and an ack arriving later finds nothing and is
            // forwarded as null.
            tmsList.AddItem(key, tms, itemLifeSpan);
        }

        private DispatchTextMessage GetTextMessage(TextMessageUniqueKey key)
        {
            if (tmsList.ContainsKey(key))
            {
                return tmsList.GetValue(key);
            }
            return null;
        }
    }

    /// <summary>
    /// Serves as a dictionary key through default struct equality, which compares the client and
    /// the id field by field, so the same id from two gateways gives two distinct keys.
    /// </summary>
    struct TextMessageUniqueKey
    {
        public readonly TurboVUi_Gateway_Client Client;
        public readonly ushort TmsId;

        public TextMessageUniqueKey(TurboVUi_Gateway_Client client, ushort tmsId)
        {
            Client = client;
            TmsId = tmsId;
        }
    }
}
