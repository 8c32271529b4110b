using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AsyncSocket;
using TurboVUi;

namespace Gateway
{
    /// <summary>
    /// The console side of the gateway: logins, the subscribers' statuses and positions (sent to
    /// every logged-in console each time a track point changes), texts with their
    /// acknowledgements, transmissions, location requests, emergency, reset and buttons.
    /// </summary>
    public class ConsoleResponder
    {
        private readonly Func<string> password;
        private readonly List<Subscriber> subscribers;
        private readonly Dictionary<SocketClient, User> sessions = new Dictionary<SocketClient, User>();
        private readonly Dictionary<Subscriber, Subscriber.Point> lastPoints = new Dictionary<Subscriber, Subscriber.Point>();
        private readonly DateTime started = DateTime.UtcNow;
        private readonly Timer reportTimer;
        private SocketClient transmitting;
        private int nextClientId = 9000;

        public ConsoleResponder(Func<string> password, List<Subscriber> subscribers)
        {
            this.password = password;
            this.subscribers = subscribers;
            reportTimer = new Timer(state => ReportChanges(), null, 1000, 1000);
        }

        public bool Emergency { get; private set; }

        public bool Handle(SocketClient from, object message, ushort headerId)
        {
            if (message is LoginRequest)
            {
                Login(from, (LoginRequest)message, headerId);
                return true;
            }
            User console;
            lock (sessions)
            {
                if (!sessions.TryGetValue(from, out console))
                {
                    return false;
                }
            }
            if (message is TextMessageData)
            {
                TextMessageData text = (TextMessageData)message;
                Console.WriteLine("Text to " + text.To + ": " + text.Text);
                bool known = Find(text.To) != null;
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Thread.Sleep(500);
                    from.SendObject(new TextMessageAck { TmsId = text.TmsId, Success = known });
                });
            }
            else if (message is TransmitRequestMessage)
            {
                bool granted;
                lock (sessions)
                {
                    granted = transmitting == null || transmitting == from;
                    if (granted)
                    {
                        transmitting = from;
                    }
                }
                Console.WriteLine("Transmit request to " + ((TransmitRequestMessage)message).To + (granted ? ": granted" : ": channel busy"));
                from.SendObject(new TransmitResponse { Granted = granted, Reason = granted ? "" : "Channel busy" }, headerId, true);
            }
            else if (message is TransmitData)
            {
                Console.WriteLine("Audio: " + ((TransmitData)message).Data.Length + " bytes");
            }
            else if (message is TransmitEnd)
            {
                lock (sessions)
                {
                    if (transmitting == from)
                    {
                        transmitting = null;
                    }
                }
                Console.WriteLine("Transmit end");
                from.SendObject(new TransmitStatusMessage { Status = TRANSMIT_STATUS.ENDED });
            }
            else if (message is GPSLocateRequest)
            {
                Subscriber s = Find(((GPSLocateRequest)message).User);
                Console.WriteLine("Location request for " + ((GPSLocateRequest)message).User);
                object reply = new GatewayRequestReply { Success = false, Message = "Unknown subscriber" };
                if (s != null)
                {
                    Subscriber.Point p = s.At(DateTime.UtcNow - started);
                    reply = new GPSHistoryEventV2(DateTime.UtcNow, s.User, 0, 0, p.Lat, p.Lon, p.Speed);
                }
                from.SendObject(reply, headerId, true);
            }
            else if (message is EmergencyStateRequest)
            {
                Emergency = ((EmergencyStateRequest)message).Emergency;
                Console.WriteLine("Emergency " + (Emergency ? "on" : "off"));
                from.SendObject(new GatewayRequestReply { Success = true }, headerId, true);
            }
            else if (message is FirmwareUpgradeRequest)
            {
                FirmwareUpgradeRequest upgrade = (FirmwareUpgradeRequest)message;
                bool allowed = upgrade.Password == password() && upgrade.Data != null && upgrade.Data.Length > 0;
                string result = allowed ? "Firmware " + upgrade.FileName + " (" + upgrade.Data.Length + " bytes) installed" : "Firmware refused";
                Console.WriteLine(result);
                from.SendObject(new GatewayRequestReply { Success = allowed, Message = result }, headerId, true);
            }
            else if (message is ResetRadioRequest || message is ButtonPressRequest)
            {
                Console.WriteLine(message is ButtonPressRequest ? "Button " + ((ButtonPressRequest)message).Button + " " + ((ButtonPressRequest)message).State : "Radio reset");
                from.SendObject(new GatewayRequestReply { Success = true }, headerId, true);
            }
            else
            {
                return false;
            }
            return true;
        }

        private Subscriber Find(User user)
        {
            return subscribers.FirstOrDefault(s => s.User.IsEqualTo(user));
        }

        private void Login(SocketClient from, LoginRequest request, ushort headerId)
        {
            if (request.Password != password())
            {
                Console.WriteLine("Login refused: wrong password");
                from.SendObject(new LoginReply { response = LOGIN_REPLY.LOGIN_INCOR_PASS }, headerId, true);
                return;
            }
            User console = new User((ulong)Interlocked.Increment(ref nextClientId), request.Username) { isClient = true };
            from.SendObject(new LoginReply
            {
                response = LOGIN_REPLY.LOGIN_SUCCESS,
                GatewayName = "Stand-in Gateway",
                MajorVersion = 3,
                MinorVersion = 2,
                BuildVersion = 15,
                RadioFirmwareVersion = "R02.10.05",
                IsRadioConnected = true,
                GatewayTime = DateTime.UtcNow,
                ClientUser = console
            }, headerId, true);
            Console.WriteLine("Console " + console.id + " logged in from " + from.RemoteEndPoint);
            foreach (Subscriber s in subscribers)
            {
                Subscriber.Point p = s.At(DateTime.UtcNow - started);
                from.SendObject(s.Status(p));
                from.SendObject(new GPSHistoryEventV2(DateTime.UtcNow, s.User, 0, 0, p.Lat, p.Lon, p.Speed));
            }
            lock (sessions)
            {
                sessions[from] = console;
            }
        }

        /// <summary>
        /// Sends the status and position of each subscriber whose track point changed.
        /// </summary>
        private void ReportChanges()
        {
            SocketClient[] consoles;
            lock (sessions)
            {
                foreach (SocketClient closed in sessions.Keys.Where(c => !c.IsConnected()).ToList())
                {
                    sessions.Remove(closed);
                    if (transmitting == closed)
                    {
                        transmitting = null;
                    }
                }
                consoles = sessions.Keys.ToArray();
            }
            foreach (Subscriber s in subscribers)
            {
                Subscriber.Point p = s.At(DateTime.UtcNow - started);
                Subscriber.Point last;
                if (lastPoints.TryGetValue(s, out last) && last == p)
                {
                    continue;
                }
                lastPoints[s] = p;
                foreach (SocketClient console in consoles)
                {
                    console.SendObject(s.Status(p));
                    console.SendObject(new GPSHistoryEventV2(DateTime.UtcNow, s.User, 0, 0, p.Lat, p.Lon, p.Speed));
                }
            }
        }
    }
}
