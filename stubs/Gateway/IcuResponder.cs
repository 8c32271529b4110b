// Stand-in for the radio gateway's settings service, the part of the gateway that the settings tool
// (ICU_Protocol) talks to. It keeps the gateway's settings in memory for the life of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using AsyncSocket;
using CustomSerializer;
using TurboVUi;

namespace Gateway
{
    /// <summary>
    /// Answers the gateway settings tool's protocol (ICU_Protocol) from the gateway's own state:
    /// probe, read and write the settings (the administrator password writes, a read-only account's
    /// password only reads), restart, Windows Update install, licence status (always not licensed;
    /// a licence key written is refused), and its alarm log served over HTTP once asked to. The
    /// settings start from the values below, changed by icu-settings.json in the working folder if
    /// there is one (fields of ICUGetSettingsResponse): every field but the licence, which stays
    /// the gateway's own (no key, no client licences, mobile mapping not licensed, status unknown).
    /// </summary>
    public class IcuResponder
    {
        private const string StateFile = "icu-settings.json";

        /// <summary>
        /// Not taken from a write: what the gateway decides itself, and what is handled apart.
        /// </summary>
        private static readonly string[] notWritten = { "RadioType", "CanConfigRadioAliases", "SupportsTimeoutTimerSettings", "AdminPassword", "LicenseKey", "time", "RestartGateway", "WUDownloadAndInstallUpdates" };

        private readonly object stateLock = new object();
        private readonly ICUGetSettingsResponse settings = CreateSettings();
        private readonly List<string> alarmLog = new List<string>();
        private string adminPassword = "admin";
        private TimeSpan clockOffset;
        private HttpListener logServer;
        private UDPAsyncSocket udp;

        /// <summary>
        /// The settings report the port and password the gateway takes consoles on.
        /// </summary>
        public IcuResponder(int consolePort, string consolePassword)
        {
            FileSettingsSerializer.LoadSettings(StateFile, settings);
            settings.LicenseKey = null;
            settings.SoloLicenses = 0;
            settings.mobileMappingLicensed = false;
            // The licence status is known only once the gateway has been asked to check it.
            settings.OsLicenseStatus = null;
            settings.ServerPort = (ushort)consolePort;
            settings.UserPassword = consolePassword;
            Log("Gateway started");
        }

        /// <summary>
        /// The password consoles log in with, which the settings tool may change.
        /// </summary>
        public string ConsolePassword
        {
            get
            {
                lock (stateLock)
                {
                    return settings.UserPassword;
                }
            }
        }

        /// <summary>
        /// Listens on ICU_Global.ICUPortTx: TCP on 127.0.0.1, UDP (broadcasts) on every address.
        /// When another process holds the port, the gateway runs without this service. The port is
        /// not opened for reuse: under Mono that lets a second gateway listen on it too.
        /// </summary>
        public void Start()
        {
            try
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, ICU_Global.ICUPortTx);
                listener.Start();
                udp = new UDPAsyncSocket(IPAddress.Any, ICU_Global.ICUPortTx);
                udp.OnReceiveData += udp_OnReceiveData;
                Thread accept = new Thread(() =>
                {
                    while (true)
                    {
                        new SocketClient(listener.AcceptSocket(), (from, message, headerId) => Handle((SocketClient)from, message, headerId));
                    }
                });
                accept.IsBackground = true;
                accept.Start();
                Console.WriteLine("ICU settings service on 127.0.0.1:" + ICU_Global.ICUPortTx);
            }
            catch (SocketException ex)
            {
                Console.WriteLine("ICU settings service not started: " + ex.Message);
            }
        }

        public bool Handle(SocketClient from, object message, ushort headerId)
        {
            object reply = Answer(message);
            if (reply == null)
            {
                return false;
            }
            from.SendObject(reply, headerId, true);
            return true;
        }

        /// <summary>
        /// A datagram is a Crc32 (4 bytes) and a message; the answer goes back the same way. Only
        /// senders on this machine's loopback are answered.
        /// </summary>
        private void udp_OnReceiveData(UDPAsyncSocket socket, byte[] data, IPEndPoint remote, IPAddress interfaceIP)
        {
            if (data.Length < 4 || !IPAddress.IsLoopback(remote.Address))
            {
                return;
            }
            byte[] body = data.Skip(4).ToArray();
            object reply;
            try
            {
                reply = BitConverter.ToUInt32(data, 0) == Crc32.ComputeChecksum(body) ? Answer(CompactSerializer.Deserialize(body)) : null;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return;
            }
            if (reply != null)
            {
                byte[] payload = CompactSerializer.Serialize(reply);
                socket.Send(BitConverter.GetBytes(Crc32.ComputeChecksum(payload)).Concat(payload).ToArray(), remote);
            }
        }

        /// <summary>
        /// Null for what is no request of this protocol or is meant for another gateway's MAC.
        /// </summary>
        private object Answer(object message)
        {
            lock (stateLock)
            {
                if (message is ICUProbe)
                {
                    return new ICUProbeResponse { NetworkInfo = settings.NetworkInfo };
                }
                ICUMessage request = message as ICUMessage;
                if (request == null || !(String.IsNullOrEmpty(request.DestMAC) || request.DestMAC == settings.NetworkInfo.MACAddress))
                {
                    return null;
                }
                bool admin = request.Password == adminPassword;
                if (message is ICUGetSettings)
                {
                    bool readOnly = !admin && (settings.Accounts ?? new ICUUserAccount[0]).Any(account => account.Pass == request.Password);
                    return GetSettings(((ICUGetSettings)message).RefreshLicenseStatus, admin ? ICU_ERROR.NO_ERROR : readOnly ? ICU_ERROR.SettingsReadOnly : ICU_ERROR.BadLogin);
                }
                if (!admin)
                {
                    Log("Refused " + message.GetType().Name + ": not the administrator password");
                    return new ICUSetSettingsResponse { error = ICU_ERROR.BadLogin };
                }
                if (message is ICUSetSettings)
                {
                    SetSettings((ICUSetSettings)message);
                }
                else if (message is ICURestartGatewayRequest)
                {
                    Restart();
                }
                else if (message is ICUStartSambaRequest)
                {
                    Log("File sharing started");
                }
                else if (message is ICUStartFileWebServerRequest)
                {
                    if (!StartLogServer())
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
                return new ICUSetSettingsResponse { error = ICU_ERROR.NO_ERROR };
            }
        }

        private ICUGetSettingsResponse GetSettings(bool refreshLicenseStatus, ICU_ERROR error)
        {
            if (error == ICU_ERROR.BadLogin)
            {
                Log("Refused settings read: wrong password");
                return new ICUGetSettingsResponse { error = error };
            }
            if (refreshLicenseStatus)
            {
                settings.OsLicenseStatus = "Not licensed (checked " + DateTime.Now.ToString("HH:mm:ss") + ")";
            }
            settings.time = DateTime.UtcNow + clockOffset;
            settings.PermPatchStatuses = (settings.PermPatchConnections ?? new PermPatchConnection[0]).Select(patch => new PermPatchStatus { Name = patch.Name, Active = true }).ToArray();
            ICUGetSettingsResponse copy = (ICUGetSettingsResponse)CompactSerializer.Deserialize(CompactSerializer.Serialize(settings));
            copy.error = error;
            return copy;
        }

        private void SetSettings(ICUSetSettings written)
        {
            if (written.NetworkInfo != null)
            {
                written.NetworkInfo.MACAddress = settings.NetworkInfo.MACAddress;
            }
            foreach (FieldInfo field in typeof(ICUSetSettings).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (Array.IndexOf(notWritten, field.Name) < 0)
                {
                    field.SetValue(settings, field.GetValue(written));
                }
            }
            if (!String.IsNullOrEmpty(written.AdminPassword))
            {
                adminPassword = written.AdminPassword;
            }
            if (!String.IsNullOrWhiteSpace(written.LicenseKey))
            {
                Log("License key refused");
            }
            clockOffset = String.IsNullOrEmpty(written.NTPServer) ? written.time - DateTime.UtcNow : TimeSpan.Zero;
            Log("Settings written");
            if (written.WUDownloadAndInstallUpdates)
            {
                Log(settings.WUAvailableUpdates + " Windows updates installed");
                settings.WUAvailableUpdates = 0;
                settings.WULastInstallationSuccessDate = DateTime.UtcNow;
                settings.WUState = "Restart required";
            }
            if (written.RestartGateway)
            {
                Restart();
            }
        }

        private void Restart()
        {
            Log("Gateway restarted");
            if (settings.WUState == "Restart required")
            {
                settings.WUState = "Up to date";
            }
        }

        /// <summary>
        /// Serves the alarm log as TVAlarm[address].txt, named by the address it is asked on.
        /// False when the port cannot be had.
        /// </summary>
        private bool StartLogServer()
        {
            if (logServer == null)
            {
                try
                {
                    logServer = new HttpListener();
                    logServer.Prefixes.Add("http://127.0.0.1:" + ICU_Global.ICUFileWebServerPort + "/");
                    logServer.Start();
                }
                catch (HttpListenerException ex)
                {
                    logServer = null;
                    Log("Log file server not started: " + ex.Message);
                    return false;
                }
                Thread serve = new Thread(ServeLogs);
                serve.IsBackground = true;
                serve.Start();
                Log("Log file server started");
            }
            return true;
        }

        private void ServeLogs()
        {
            while (true)
            {
                HttpListenerContext context = logServer.GetContext();
                string name = context.Request.Url.AbsolutePath.TrimStart('/');
                string text = null;
                lock (stateLock)
                {
                    if (name == "TVAlarm" + context.Request.LocalEndPoint.Address + ".txt")
                    {
                        text = String.Join("\r\n", alarmLog) + "\r\n";
                    }
                }
                byte[] body = Encoding.UTF8.GetBytes(text ?? "No such log file: " + name);
                context.Response.StatusCode = text == null ? 404 : 200;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private void Log(string text)
        {
            alarmLog.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + text);
            Console.WriteLine("ICU: " + text);
        }

        private static ICUGetSettingsResponse CreateSettings()
        {
            ICUGetSettingsResponse s = new ICUGetSettingsResponse();
            s.SystemType = SystemType.ICU;
            s.RadioType = RadioConnectionType.RadioConnection_MOTOTRBO;
            s.SoftwareVersion = "3.2.7";
            s.GatewaySerialNumber = "ICU-000123";
            s.Name = "Gateway 1";
            s.UserPassword = "dispatch";
            s.NetworkInfo = new NetworkInfo(false, "127.0.0.1", "255.0.0.0", "", "");
            s.NetworkInfo.MACAddress = "02-00-5E-10-00-01";
            s.ServerPort = 8100;
            s.NTPServer = "pool.ntp.org";
            s.hasSoloLicensesParam = true;
            s.Accounts = new[] { new ICUUserAccount { User = "operator", Pass = "operator1" } };
            s.CanConfigRadioAliases = true;
            s.RadioAliases = new[] { new RadioAlias { AppId = 205, Alias = "Supervisor" }, new RadioAlias { AppId = 101, Alias = "Truck 1" }, new RadioAlias { AppId = 102, Alias = "Truck 2" } };

            s.CAINetwork = 12;
            s.CAIGroupNetwork = 225;
            s.ARSPort = 4005;
            s.TMSPort = 4007;
            s.ARSRefreshRate = 20;
            s.Zones = new[]
            {
                new Zone { Name = "Fire", channels = new[] { new Channel { Name = "Fire Dispatch" }, new Channel { Name = "Fire Tac 1" } } },
                new Zone { Name = "Public Works", channels = new[] { new Channel { Name = "Roads" }, new Channel { Name = "Water", Visible = false } } }
            };
            s.GPSMode = GPS_MODE.Poll;
            s.GPSPollList = new uint[0];
            s.GPSEnabled = true;
            s.GPSMinPollRate = 30;

            s.OwnAnalogFleet = 100;
            s.OwnAnalogId = 1000;
            s.OwnDigitalId = 1;
            s.FleetsyncResetTimer = 30;
            s.NxdnResetTimer = 30;
            s.ReceivePttIdWaitTimeoutMs = 500;
            s.AnalogOnlineStatus = 10;
            s.AnalogOfflineStatus = 11;
            s.DigitalOnlineStatus = 12;
            s.DigitalOfflineStatus = 13;
            s.DigitalHornAlertStatus = 14;
            s.NexedgeZones = new[] { new GenericZone { Name = "Zone 1", channels = new[] { new GenericChannel(1, "Ops", Status_ChannelType.ChannelType_Repeater, Status_SystemMode.SystemMode_DigitalTdma, false, TxAniType.ANI), new GenericChannel(2, "Talkaround", Status_ChannelType.ChannelType_Direct, Status_SystemMode.SystemMode_AnalogNpspac, false, TxAniType.ANI_PttId1) } } };

            s.TxActiveState = IOActiveState.PushToTalk;
            s.RxActiveState = IOActiveState.ActiveLow;
            s.HasVOXOption = true;
            s.VOXActicationLevel = 50;
            s.VOXDeactivationHangtime = 1000;
            s.SupportsTimeoutTimerSettings = true;
            s.TransmitTimeout = 180;
            s.PttTimeoutTimerSeconds = 60;
            s.CorTimeoutTimerSeconds = 60;

            s.HasRTPOption = true;
            s.RTPSettings.Desintations = new[] { new RTPDestination("127.0.0.1:5004", RTPEncodingType.RtpEncodingUlaw) };
            s.HasMultiSpeakOption = true;
            s.HasMultiSpeakV4Feature = true;
            s.MultiSpeakVersion = "3.0";
            s.HasPermPatchFeature = true;
            s.PermPatchConnections = new[] { new PermPatchConnection { Name = "Fire to Roads", ResourceA = "Fire Dispatch", ResourceB = "Roads" } };
            s.mobileMappingOptionAvailable = true;
            s.MobileMappingMode = MobileMappingMode.OnAlert;

            s.WUServiceEnabled = true;
            s.WUState = "Updates available";
            s.WULastSearchSuccessDate = DateTime.UtcNow.AddHours(-2);
            s.WULastInstallationSuccessDate = DateTime.UtcNow.AddDays(-30);
            s.WUAvailableUpdates = 3;
            s.OsProductName = "Windows 10 IoT Enterprise";
            s.OsVersion = "10.0.19044";
            return s;
        }
    }
}
