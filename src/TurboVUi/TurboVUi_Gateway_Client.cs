/*
 * Keeps one console logged in to one radio gateway over a SocketClient and turns the gateway's
 * messages into state and events. A background loop reconnects and logs in again whenever the
 * socket drops, while LoginReply, IsRadioConnected and the subscriber set hold what the last login
 * and the incoming messages reported. The socket's receive handler sorts each message by its type:
 * it records subscribers, raises position, text and acknowledgement events, and applies
 * transmission status. Connect must run before anything else works, and Disconnect stops the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AsyncSocket;
using DispatchCore.UserManager;

namespace TurboVUi
{
    /// <summary>
    /// fromUser is the console's User, which stays null until a login reply supplies ClientUser.
    /// </summary>
    public delegate void OnSentTextMessageDel(TurboVUi_Gateway_Client sender, User fromUser, User toUser, ushort tmsid, string text, DateTime dt);
    public delegate void OnReceiveTextMessageDel(TurboVUi_Gateway_Client sender, User user, string text, DateTime dt);
    public delegate void OnAckTextMessageDel(TurboVUi_Gateway_Client sender, ushort tmsid, bool success);
    public delegate void OnGPSReportDel(TurboVUi_Gateway_Client sender, GPSHistoryEventV2 report);

    /// <summary>
    /// The console's connection to one radio gateway. Connect logs in on a background thread (to
    /// the primary address, else the secondary one) and keeps reconnecting until Disconnect. The
    /// subscribers the gateway reports go into the subscriber list; positions, texts and
    /// acknowledgements are raised as events on the connection's thread.
    /// </summary>
    public class TurboVUi_Gateway_Client : IDisposable
    {
        /// <summary>
        /// The client's protocol build, sent at login.
        /// </summary>
        public static int BuildVersion = 100;

        /// <summary>
        /// Used by login, transmit requests, emergency, reset, button presses and GPS locate;
        /// UpgradeFirmware takes its own timeout.
        /// </summary>
        private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(5);

        private readonly SocketClient socket = new SocketClient();
        private readonly LICENSE_TYPE licenseType;
        private readonly string username;
        private readonly string password;
        private readonly GatewaySubscriberList subscriberList;
        /// <summary>
        /// Entries are only ever added, so a subscriber stays known across reconnects. The set is
        /// locked because the receive handler writes it while HasSubscriber reads it from other
        /// threads.
        /// </summary>
        private readonly HashSet<User> subscribers = new HashSet<User>();
        private Thread connector;
        /// <summary>
        /// Connect and Disconnect write this flag from the caller's thread, and the connector
        /// thread reads it, so it is volatile.
        /// </summary>
        private volatile bool running;
        /// <summary>
        /// Starts at 0, so the first text id is 1; after 65535 the cast wraps, and the int 65536
        /// becomes id 0.
        /// </summary>
        private int nextTmsId;
        /// <summary>
        /// Only a granted TransmitRequest sets this, so later status messages go to the last
        /// granted caller until another grant replaces it.
        /// </summary>
        private OnTransmitStatusChangeDel transmitStatusChange;

        /// <summary>
        /// Both fields are read on every Login, so a change takes effect at the next reconnect.
        /// </summary>
        public string DispatchLicenseIdInst;
        public bool override_ignoreVersion;

        public event OnSentTextMessageDel OnSentTextMessage;
        public event OnReceiveTextMessageDel OnReceiveTextMessage;
        public event OnAckTextMessageDel OnAckTextMessage;
        public event OnGPSReportDel OnGPSReport;

        /// <param name="audioAdapter">The sound device received audio plays on; may be null.</param>
        /// <param name="subscriberList">Where the gateway's subscribers are reported; may be null.</param>
        public TurboVUi_Gateway_Client(LICENSE_TYPE licenseType, TurboVUiEndPoint host, string username, string password,
            TurboVUiEndPoint secondaryHost, TurboVUiAudioLib.WindowsAudioAdapter audioAdapter, GatewaySubscriberList subscriberList)
        {
            this.licenseType = licenseType;
            this.username = username;
            this.password = password;
            this.subscriberList = subscriberList;
            // Host starts as the primary address, so GatewayName has text before the first
            // connection.
            PrimaryHost = Host = host;
            SecondaryHost = secondaryHost;
            // The default reply holds LOGIN_NOT_CONNECTED and no ClientUser, so IsConnected is
            // false and User is null until a login succeeds.
            LoginReply = new LoginReply();
            // The handler is subscribed once here and serves every reconnect of the same socket.
            socket.OnReceiveMessage += socket_OnReceiveMessage;
        }

        public TurboVUiEndPoint PrimaryHost { get; private set; }
        public TurboVUiEndPoint SecondaryHost { get; private set; }

        /// <summary>
        /// The address in use: the primary one, or the secondary one after the primary failed.
        /// </summary>
        public TurboVUiEndPoint Host { get; private set; }

        public LoginReply LoginReply { get; private set; }

        public string GatewayName
        {
            // The reset at reconnect keeps GatewayName, so a lost gateway is still shown by its
            // reported name.
            get { return LoginReply.GatewayName ?? Host.ToString(); }
        }

        /// <summary>
        /// The user this console is on the gateway's radio system.
        /// </summary>
        public User User
        {
            get { return LoginReply.ClientUser; }
        }

        public bool IsRadioConnected { get; private set; }
        public SENDAUDIOSTATE sendAudioState { get; private set; }
        public CALL_DIRECTION CallDirection { get; private set; }

        /// <summary>
        /// Connected and logged in.
        /// </summary>
        public bool IsConnected()
        {
            return socket.IsConnected() && LoginReply.response == LOGIN_REPLY.LOGIN_SUCCESS;
        }

        /// <summary>
        /// Whether the gateway has reported this subscriber.
        /// </summary>
        public bool HasSubscriber(User user)
        {
            lock (subscribers)
            {
                // A null user always reads as absent, even if a status without a user was added.
                return user != null && subscribers.Contains(user);
            }
        }

        public void Connect()
        {
            // A second call while running does nothing; after Disconnect, running is false, so a
            // new connector thread starts.
            if (running)
            {
                return;
            }
            running = true;
            connector = new Thread(KeepConnected);
            // A background thread does not keep the process alive on exit.
            connector.IsBackground = true;
            connector.Name = "Gateway " + PrimaryHost;
            connector.Start();
        }

        private void KeepConnected()
        {
            // Each pass tries the primary, then the secondary, with 2-second connect timeouts,
            // then sleeps 1 s. With both hosts down, a pass takes about 5 s.
            while (running)
            {
                if (!socket.IsConnected())
                {
                    IsRadioConnected = false;
                    // A lost connection reads as not connected; a refused login keeps its reply.
                    if (LoginReply.response == LOGIN_REPLY.LOGIN_SUCCESS)
                    {
                        // Only the name survives; response drops back to LOGIN_NOT_CONNECTED and
                        // ClientUser to null.
                        LoginReply = new LoginReply { GatewayName = LoginReply.GatewayName };
                    }
                    // Every reconnect tries the primary first, so Host returns to the primary once
                    // it answers again. A null secondary is skipped.
                    foreach (TurboVUiEndPoint host in new[] { PrimaryHost, SecondaryHost })
                    {
                        // running is checked again so that a Disconnect during the primary attempt
                        // stops the secondary attempt.
                        if (running && host != null && socket.Connect(host.ToIPEndPoint(), TimeSpan.FromSeconds(2)))
                        {
                            Host = host;
                            // Login blocks this thread for up to RequestTimeout.
                            Login();
                            break;
                        }
                    }
                }
                Thread.Sleep(1000);
            }
        }

        private void Login()
        {
            LoginRequest request = new LoginRequest
            {
                LicenseType = licenseType,
                Username = username,
                Password = password,
                LicenseId = DispatchLicenseIdInst,
                ClientBuildVersion = BuildVersion,
                IgnoreVersion = override_ignoreVersion
            };
            // The as cast turns both a missing reply and a reply of another type into null.
            LoginReply reply = socket.SendObjectToServerWait(request, RequestTimeout) as LoginReply;
            if (reply == null)
            {
                reply = new LoginReply { response = LOGIN_REPLY.LOGIN_NO_RESPONSE };
            }
            LoginReply = reply;
            IsRadioConnected = reply.IsRadioConnected;
            if (reply.response != LOGIN_REPLY.LOGIN_SUCCESS)
            {
                // Closing the socket makes the next pass, about a second later, connect and log in
                // again with the same credentials. The refused reply stays visible because the
                // reset above only replaces a successful one.
                socket.Disconnect();
            }
        }

        private void socket_OnReceiveMessage(ISocketConnection connection, object message, ushort headerId)
        {
            // Messages are matched by runtime type in this order, so a StopHistoryEvent takes the
            // GPS branch. Types not listed are ignored.
            if (message is DispatchSubscriberStatus)
            {
                DispatchSubscriberStatus status = (DispatchSubscriberStatus)message;
                lock (subscribers)
                {
                    subscribers.Add(status.User);
                }
                if (subscriberList != null)
                {
                    // The set is updated first, so HasSubscriber already returns true when the
                    // list reacts to the update.
                    subscriberList.Update(status);
                }
            }
            else if (message is GPSHistoryEventV2)
            {
                OnGPSReport?.Invoke(this, (GPSHistoryEventV2)message);
            }
            else if (message is TextMessageData)
            {
                TextMessageData text = (TextMessageData)message;
                OnReceiveTextMessage?.Invoke(this, text.From, text.Text, text.Timestamp);
            }
            else if (message is TextMessageAck)
            {
                TextMessageAck ack = (TextMessageAck)message;
                OnAckTextMessage?.Invoke(this, ack.TmsId, ack.Success);
            }
            else if (message is TransmitStatusMessage)
            {
                TransmitStatusMessage status = (TransmitStatusMessage)message;
                // Only ENDED resets the audio state; GRANTED and DENIED are passed to the callback
                // unchanged.
                if (status.Status == TRANSMIT_STATUS.ENDED)
                {
                    sendAudioState = SENDAUDIOSTATE.IDLE;
                    CallDirection = CALL_DIRECTION.NONE;
                }
                transmitStatusChange?.Invoke(status.Status, status.AudioId);
            }
        }

        /// <summary>
        /// Sends a text from this console to a subscriber and returns the id its acknowledgement
        /// will carry.
        /// </summary>
        public ushort SendTextMessage(User toUser, string text)
        {
            // Interlocked keeps ids distinct when several threads send texts at once.
            ushort tmsId = (ushort)Interlocked.Increment(ref nextTmsId);
            DateTime now = DateTime.UtcNow;
            socket.SendObject(new TextMessageData { From = User, To = toUser, TmsId = tmsId, Text = text, Timestamp = now });
            // Raised as soon as the text is queued; the gateway's verdict arrives later through
            // OnAckTextMessage with the same tmsId.
            OnSentTextMessage?.Invoke(this, User, toUser, tmsId, text, now);
            return tmsId;
        }

        /// <summary>
        /// Asks the gateway for the channel; when granted, the console sends until EndTransmit,
        /// and onTransmitStatusChange hears of the transmission's end.
        /// </summary>
        public TransmitResponse TransmitRequest(AUDIO_DIRECTION direction, User user, AudioID audioId, OnTransmitStatusChangeDel onTransmitStatusChange)
        {
            // During the wait of up to 5 s, sendAudioState shows the request as pending.
            sendAudioState = SENDAUDIOSTATE.REQUESTING;
            TransmitResponse response = socket.SendObjectToServerWait(new TransmitRequestMessage { Direction = direction, To = user, AudioId = audioId }, RequestTimeout) as TransmitResponse;
            if (response == null)
            {
                // A missing or wrongly typed reply counts as a denial, with Reason "No response".
                response = new TransmitResponse { Granted = false, Reason = "No response" };
            }
            if (response.Granted)
            {
                transmitStatusChange = onTransmitStatusChange;
                sendAudioState = SENDAUDIOSTATE.SENDING;
                // On a denial, CallDirection keeps its previous value.
                CallDirection = CALL_DIRECTION.CLIENT_TO_RADIO;
            }
            else
            {
                sendAudioState = SENDAUDIOSTATE.IDLE;
            }
            return response;
        }

        public void TransmitData(byte[] data)
        {
            // Sent without waiting for any reply.
            socket.SendObject(new TransmitData { Data = data });
        }

        public void EndTransmit()
        {
            // The state is not reset here; it returns to IDLE only when the gateway reports ENDED.
            socket.SendObject(new TransmitEnd());
        }

        public void SetEmergencyState(bool emergency)
        {
            // Waits for the gateway's reply, or the timeout, and discards it.
            socket.SendObjectToServerWait(new EmergencyStateRequest { Emergency = emergency }, RequestTimeout);
        }

        public void ResetRadio()
        {
            socket.SendObjectToServerWait(new ResetRadioRequest(), RequestTimeout);
        }

        public void PressButton(PUI_ID button, PUI_STATE state)
        {
            socket.SendObjectToServerWait(new ButtonPressRequest { Button = button, State = state }, RequestTimeout);
        }

        /// <summary>
        /// Sends a firmware file for the gateway to install and returns its answer; null when none
        /// came within the timeout.
        /// </summary>
        public GatewayRequestReply UpgradeFirmware(string fileName, byte[] data, string password, TimeSpan timeout)
        {
            // A reply of another type also yields null.
            return socket.SendObjectToServerWait(new FirmwareUpgradeRequest { FileName = fileName, Data = data, Password = password }, timeout) as GatewayRequestReply;
        }

        /// <summary>
        /// Asks for the subscriber's position now; it arrives through OnGPSReport.
        /// </summary>
        public void GPSLocate(User user)
        {
            // A GPS reply goes through OnGPSReport, just like positions the gateway sends on its
            // own.
            socket.SendObjectToServerWait(new GPSLocateRequest { User = user }, RequestTimeout, reply =>
            {
                if (reply is GPSHistoryEventV2)
                {
                    OnGPSReport?.Invoke(this, (GPSHistoryEventV2)reply);
                }
            });
        }

        public void Disconnect()
        {
            // running is cleared first so that the loop does not reconnect the socket closed on
            // the next line. A sleeping connector ends within about a second.
            running = false;
            socket.Disconnect();
        }

        public void Dispose()
        {
            // The receive handler stays subscribed.
            Disconnect();
        }
    }
}
