using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DBManagerLib;
using DispatchCore.UserManager;
using GPSHandler;
using Shared;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// The console's core: it connects to the gateways of the settings, keeps the subscriber list
    /// they report, passes their positions to the GPS control on the UI thread, and sends calls,
    /// texts and location requests through them. Its text events come on the gateways' threads.
    /// </summary>
    public class DispatchController
    {
        private readonly ClientManager clientManager = new ClientManager();
        private readonly GatewaySubscriberList gatewaySubscribers = new GatewaySubscriberList(false);
        private readonly TextMessageManager textMessageManager = new TextMessageManager();
        private readonly List<TurboVUi_Gateway_Client> callingClients = new List<TurboVUi_Gateway_Client>();
        private User selectedUser;

        public event OnSelectedUserChangedDel OnSelectedUserChanged;
        public event OnDispatchTextMessageDel OnDispatchTextMessage;
        public event OnDispatchTextMessageAckDel OnDispatchTextMessageAck;

        /// <param name="owner">The console's window; may be null, as the controller shows no window of its own.</param>
        public DispatchController(IWin32Window owner)
        {
            DispatchUserList = new DispatchSubscriberList(gatewaySubscribers);
            GPSLicenseManager = new GPSLicenseManager();
            GPSImmediateLocationRequester = new GPSImmediateLocationRequester(this);
            textMessageManager.OnDispatchTextMessage += m => OnDispatchTextMessage?.Invoke(m);
            textMessageManager.OnDispatchTextMessageAck += m => OnDispatchTextMessageAck?.Invoke(m);
        }

        public string Username { get; set; }
        public DispatchLicenseSettings License { get; private set; }
        public GPSLicenseManager GPSLicenseManager { get; private set; }
        public GPSImmediateLocationRequester GPSImmediateLocationRequester { get; private set; }
        public DispatchSubscriberList DispatchUserList { get; private set; }

        /// <summary>
        /// Receives the gateways' position reports; null until the program sets one.
        /// </summary>
        public IGPSControl GPSController { get; set; }

        /// <summary>
        /// The settings Start was given; null before.
        /// </summary>
        public DispatchFileSettings Settings { get; private set; }

        public IClientManagerReadOnlyInterface ClientManager
        {
            get { return clientManager; }
        }

        public void SetLicense(DispatchLicenseSettings license)
        {
            License = license;
            GPSLicenseManager.SetLicensedCount(license == null ? 0 : license.MaxGPSLicensedSubscribers);
            clientManager.LicensedConnections = license == null ? 0 : license.MaxConnections;
        }

        /// <summary>
        /// Connects to the gateways of the settings that the licence covers (the first
        /// MaxConnections); each keeps reconnecting in the background. The others are listed but
        /// not connected.
        /// </summary>
        public void Start(DispatchFileSettings settings)
        {
            Settings = settings;
            if (settings.gateways == null)
            {
                return;
            }
            int licensed = clientManager.LicensedConnections;
            foreach (GatewayConnectionSettings gateway in settings.gateways)
            {
                TurboVUiEndPoint secondary = null;
                if (!String.IsNullOrEmpty(gateway.secondaryAddress) && gateway.secondaryAddress != "0.0.0.0" && gateway.secondaryAddress.Contains(":"))
                {
                    secondary = TurboVUiEndPoint.Parse(gateway.secondaryAddress);
                }
                TurboVUi_Gateway_Client client = new TurboVUi_Gateway_Client(LICENSE_TYPE.Dispatch,
                    TurboVUiEndPoint.Parse(gateway.address), Username, gateway.password, secondary, null, gatewaySubscribers);
                SharedClientProperties props = SharedClientProperties.GetProperties(client);
                props.VolumeMuted = gateway.properties.radioMute;
                props.AllowRecording = gateway.properties.allowRecording;
                props.AllowTexts = gateway.properties.allowTexts;
                client.OnGPSReport += client_OnGPSReport;
                textMessageManager.AddGateway(client);
                clientManager.Add(new ClientHolder(client, gateway));
                if (licensed-- > 0)
                {
                    client.Connect();
                }
            }
        }

        /// <summary>
        /// Disconnects from every gateway.
        /// </summary>
        public void Shutdown()
        {
            foreach (ClientHolder holder in clientManager.GetAllClientHolders())
            {
                holder.Client.Dispose();
            }
        }

        /// <summary>
        /// The map draws from the GPS control's events, so reports reach it on the UI thread.
        /// </summary>
        private void client_OnGPSReport(TurboVUi_Gateway_Client sender, GPSHistoryEventV2 report)
        {
            UIHandler.Instance.BeginInvoke(new MethodInvoker(() =>
            {
                GPSController?.UpdateUserLocation(report.user, report.timestamp, report.lat, report.lon, report.speed, true);
                GPSImmediateLocationRequester.LocationReported(report);
            }));
        }

        public User SelectedUser
        {
            get { return selectedUser; }
            set
            {
                selectedUser = value;
                OnSelectedUserChanged?.Invoke(value, value == null ? null : GetClientFromUser(value));
            }
        }

        /// <summary>
        /// The connected gateway that reports the user, null when none does.
        /// </summary>
        public SharedClientProperties GetClientFromUser(User user)
        {
            foreach (ClientHolder holder in clientManager.GetAllClientHolders())
            {
                if (holder.Client.IsConnected() && holder.Client.HasSubscriber(user))
                {
                    return SharedClientProperties.GetProperties(holder.Client);
                }
            }
            return null;
        }

        /// <summary>
        /// Transmits to user through each client: it waits up to ten seconds for a radio that is
        /// talking when asked to, asks for the channel, and sends preAudioData once granted. Runs
        /// in the background; EndCall ends it.
        /// </summary>
        public void BeginCall(PTTSource pttSource, SharedClientProperties[] clients, User user, bool transmitAfterDekey, bool waitForFreeChannel, byte[] preAudioData)
        {
            AUDIO_DIRECTION direction = user != null && user.isGroup ? AUDIO_DIRECTION.TX_GROUP : AUDIO_DIRECTION.TX_PRIVATE;
            foreach (SharedClientProperties props in clients)
            {
                TurboVUi_Gateway_Client client = props.client;
                ThreadPool.QueueUserWorkItem(state =>
                {
                    DateTime giveUp = DateTime.UtcNow.AddSeconds(10);
                    while ((transmitAfterDekey || waitForFreeChannel) && client.CallDirection == CALL_DIRECTION.RADIO_TO_CLIENT && DateTime.UtcNow < giveUp)
                    {
                        Thread.Sleep(100);
                    }
                    AudioID audioId = new AudioID(client.User, 0, (ulong)DateTime.UtcNow.Ticks);
                    if (client.TransmitRequest(direction, user, audioId, null).Granted)
                    {
                        lock (callingClients)
                        {
                            callingClients.Add(client);
                        }
                        if (preAudioData != null)
                        {
                            client.TransmitData(preAudioData);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Ends the transmissions BeginCall started.
        /// </summary>
        public void EndCall()
        {
            lock (callingClients)
            {
                foreach (TurboVUi_Gateway_Client client in callingClients)
                {
                    client.EndTransmit();
                }
                callingClients.Clear();
            }
        }

        public void SendTextMessage(User user, SharedClientProperties client, string text)
        {
            client.client.SendTextMessage(user, text);
        }

        /// <summary>
        /// Asks the clients for the user's position now; the answer arrives as a position report.
        /// </summary>
        public void GPSImmediateLocate(User user, SharedClientProperties[] clients)
        {
            foreach (SharedClientProperties props in clients)
            {
                props.client.GPSLocate(user);
            }
        }

        /// <summary>
        /// The folder the console's programs share for their settings and data.
        /// </summary>
        public static string GetAllUsersAppDataDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelvoRix");
        }

        /// <summary>
        /// The recording of an audio event: a WAV file in the event's day folder of the archive,
        /// named by its audio id.
        /// </summary>
        public static string GetDBPathFromAudioEvent(DBManager manager, AudioHistoryEventV2 audioEvent)
        {
            return Path.Combine(manager.GetDayDirectory(audioEvent.timestamp), audioEvent.audio_id + ".wav");
        }
    }
}
