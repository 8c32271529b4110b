/*
 * Implements ITextSender on top of the controller's dispatch text events. SendTextMessage sends
 * through the gateway client that serves the recipient, then waits on this object's monitor until
 * an event handler pulses it or 30 seconds pass. The sent-message handler records the gateway's
 * TMS id for the send in progress and, for individual recipients, queues a PendingTextInfo. The
 * ack handler matches on client and id to release the waiting sender and to raise TextReceived
 * with the queued message. Group sends are settled by their sent echo alone, and radio messages
 * and other consoles' group messages go straight to TextReceived.
 */
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TMSBackend;
using TurboVUi;

namespace SelvoRix
{
    public class DispatchTextMessageSender : ITextSender
    {
        private readonly DispatchController controller;
        /// <summary>
        /// The result handed from an event handler to the blocked SendTextMessage; it is preset to
        /// Failed before each send and overwritten by whichever handler pulses the monitor.
        /// </summary>
        private TMSBackend.TextMessageStatus sendResult;

        /// <summary>
        /// The recipient, client and TMS id of the send in progress, all guarded by lock(this);
        /// currentTMSID is set only when the sent echo for currentSendingClient arrives, so an ack
        /// can match only after that echo.
        /// </summary>
        User currentUserSentMessage;
        TurboVUi_Gateway_Client currentSendingClient;
        ushort currentTMSID;
        private DateTime sentDateTime;

        public event TMSBackend.TextMessageReceived TextReceived;

        /// <summary>
        /// Individual messages echoed as sent and not yet acked; an ack removes its entry and
        /// reuses the stored message. This list has its own lock, separate from the monitor the
        /// sender waits on.
        /// </summary>
        private readonly List<PendingTextInfo> textsWaitingForAckThisPC;

        /// <summary>
        /// Upper bound on how long SendTextMessage blocks before reporting OperationTimeout.
        /// </summary>
        private TimeSpan MaxWaitTimeout = TimeSpan.FromSeconds(30);

        public DispatchTextMessageSender(DispatchController controller)
        {
            if (controller == null) throw new ArgumentNullException("controller");
            this.controller = controller;
            textsWaitingForAckThisPC = new List<PendingTextInfo>();
            this.controller.OnDispatchTextMessage += controller_OnDispatchTextMessage;
            this.controller.OnDispatchTextMessageAck += controller_OnDispatchTextMessageAck;
        }
        /// <summary>
        /// An ack for a message that is not tracked (unknown or expired) comes with no message and
        /// is ignored.
        /// </summary>
        void controller_OnDispatchTextMessageAck(DispatchTextMessage tms)
        {
            if (tms == null)
            {
                return;
            }

            // Any ack value other than Success is reported as Failed.
            TMSBackend.TextMessageStatus textStatus = tms.Ack == DispatchTextMessageAck.Success ? TMSBackend.TextMessageStatus.Sent : TextMessageStatus.Failed;

            lock (this)
            {
                // This matches only the send currently blocked in SendTextMessage; acks for older
                // sends still go through the pending-list and event steps below.
                bool isOneImWaitingFor = currentSendingClient == tms.Client && currentTMSID == tms.TmsId;

                if (isOneImWaitingFor)
                {
                    sendResult = textStatus;
                    sentDateTime = tms.GatewayDateTime;
                    // Wakes SendTextMessage, which reacquires the lock once this block exits and
                    // then reads sendResult and sentDateTime.
                    Monitor.PulseAll(this);
                }
            }

            PendingTextInfo info = null;
            lock (textsWaitingForAckThisPC)
            {
                info = textsWaitingForAckThisPC.Where(s => s.tmsID == tms.TmsId && s.textSendingClient == tms.Client).FirstOrDefault();
                if (info != null)
                {
                    // Find a duplicate in the list
                    // If there is no duplicate, it didnt come from this PC
                    textsWaitingForAckThisPC.Remove(info);
                }
            }

            // When the sender maps to a client managed by this console, no TextReceived event is
            // raised for the ack.
            bool fromSelfToSelf = controller.ClientManager.FindClientByUser(tms.FromUser) != null;

            if (!fromSelfToSelf)
            {
                ITextMessage message = null;
                if (info != null)
                {
                    message = info.message;
                }
                else
                {
                    // With no pending entry, for example a message not echoed through this
                    // instance, the message is rebuilt from the ack's own fields.
                    message = new TextMessageImpl(controller.DispatchUserList, tms.Text, tms.ToUser, tms.FromUser, false);
                }

                message.HasBeenRead = false;
                message.SentTimestamp = tms.GatewayDateTime;
                if (TextReceived != null)
                {
                    TextReceived(message);
                }
            }
        }

        void controller_OnDispatchTextMessage(DispatchTextMessage tms)
        {
            TextMessageImpl message = new TextMessageImpl(controller.DispatchUserList, tms.Text, tms.ToUser, tms.FromUser, false);
            // True only for client-originated directions whose sender maps to a local client.
            message.FromThisConsole = (tms.Direction == DispatchTextMessageDirection.ClientToRadio || tms.Direction == DispatchTextMessageDirection.ClientToClient) && controller.ClientManager.FindClientByUser(tms.FromUser) != null;

            // Radio messages, and group messages from other consoles, are delivered at once with
            // no ack step; everything else is handled as this console's outgoing traffic.
            if (tms.Direction == DispatchTextMessageDirection.RadioToClient || (tms.ToUser.isGroup && !message.FromThisConsole))
            {
                if (TextReceived != null)
                {
                    message.HasBeenRead = false;
                    message.SentTimestamp = tms.GatewayDateTime;
                    TextReceived(message);
                }
            }
            else
            {
                // Group messages are not queued.
                if (!tms.ToUser.isGroup)
                {
                    lock (textsWaitingForAckThisPC)
                    {
                        textsWaitingForAckThisPC.Add(new PendingTextInfo(message, tms.Client, tms.TmsId));
                    }
                }

                lock (this)
                {
                    // Recording the id here is what lets the later ack match the waiting send.
                    if (tms.Client == currentSendingClient)
                    {
                        currentTMSID = tms.TmsId;
                        bool IsGroupMessageWeAreSending = currentUserSentMessage != null && currentUserSentMessage.isGroup &&
                            currentUserSentMessage.Equals(tms.ToUser);

                        if (IsGroupMessageWeAreSending)
                        {
                            // A group send completes on its echo, so the waiter is released with
                            // Sent here rather than in the ack handler.
                            sendResult = TextMessageStatus.Sent;
                            sentDateTime = tms.GatewayDateTime;
                            Monitor.PulseAll(this);
                        }
                    }
                }
            }
        }

        private User GetUser(SharedClientProperties props)
        {
            if (props != null)
            {
                TurboVUi_Gateway_Client gatewayClient = props.client;
                if (gatewayClient != null) return gatewayClient.User;
            }
            return null;
        }

        public User GetSendingUserFrom(ITextMessage message)
        {
            // Resolves the user the same way SendTextMessage does, through the client that serves
            // the recipient; the result is null when no client or gateway client is found.
            SharedClientProperties props = controller.GetClientFromUser(message.ToUser);
            return GetUser(props);
        }

        public TextMessageResult SendTextMessage(ITextMessage message)
        {
            if (message == null) throw new ArgumentNullException("message");

            // This stays SendingOperationFailed when no client serves the recipient.
            TextMessageStatus successType = TextMessageStatus.SendingOperationFailed;

            SharedClientProperties props = controller.GetClientFromUser(message.ToUser);
            // By getting the user from the client, we can use the ACK information from the radio for identifying as to which user was the one who sent it
            User convoUser = GetUser(props);

            lock (this)
            {
                // Cleared first, so no handler matches this send until its client is set below.
                currentSendingClient = null;

                if (props != null)
                {
                    if (!props.client.IsConnected())
                    {
                        successType = TextMessageStatus.GatewayNotConnected;
                    }
                    else if (!props.client.IsRadioConnected)
                    {
                        successType = TextMessageStatus.RadioNotConnected;
                    }
                    else
                    {
                        sendResult = TextMessageStatus.Failed;
                        currentSendingClient = props.client;
                        currentUserSentMessage = message.ToUser;
                        controller.SendTextMessage(message.ToUser, props, message.Text);
                        // Monitor.Wait releases the lock so the handlers can enter and pulse; it
                        // returns false only when the timeout elapses first.
                        bool success = Monitor.Wait(this, MaxWaitTimeout);
                        if (success)
                        {
                            successType = sendResult;
                        }
                        else
                        {
                            // Timeout
                            successType = TextMessageStatus.OperationTimeout;
                        }
                    }
                }
            }
            return new TextMessageResult(successType, convoUser, sentDateTime);
        }
    }

    /// <summary>
    /// Pairs a sent message with the gateway client and TMS id that its ack will carry.
    /// </summary>
    public class PendingTextInfo
    {
        public TurboVUi_Gateway_Client textSendingClient;
        public ushort tmsID;
        public ITextMessage message;

        public PendingTextInfo(ITextMessage msg, TurboVUi_Gateway_Client textSendingClient, ushort tmsID)
        {
            message = msg;
            this.textSendingClient = textSendingClient;
            this.tmsID = tmsID;
        }
    }


}
