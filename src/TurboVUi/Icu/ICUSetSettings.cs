using System;

namespace TurboVUi
{
    /// <summary>
    /// All the settings of a gateway, as the settings tool writes them (also the content of a .tvs
    /// file). RestartGateway and WUDownloadAndInstallUpdates ask for that action with the write.
    /// </summary>
    public class ICUSetSettings : ICUMessage
    {
        public RadioConnectionType RadioType;
        public string Name;
        /// <summary>
        /// The new administrator (login) password; empty keeps the current one.
        /// </summary>
        public string AdminPassword;
        /// <summary>
        /// The password dispatch consoles log in with.
        /// </summary>
        public string UserPassword;
        public NetworkInfo NetworkInfo;
        public ushort ServerPort;
        public string NTPServer;
        /// <summary>
        /// The gateway clock (UTC), used when NTPServer is empty.
        /// </summary>
        public DateTime time;
        public string LicenseKey;
        public ICUUserAccount[] Accounts;
        public bool CanConfigRadioAliases;
        public RadioAlias[] RadioAliases;

        public byte CAINetwork;
        public byte CAIGroupNetwork;
        public ushort ARSPort;
        public ushort TMSPort;
        /// <summary>
        /// In half minutes.
        /// </summary>
        public byte ARSRefreshRate;
        public Zone[] Zones;
        public GPS_MODE GPSMode;
        public uint[] GPSPollList;
        public bool GPSEnabled;
        public ushort GPSMinPollRate;

        public int OwnAnalogFleet;
        public int OwnAnalogId;
        public int OwnDigitalId;
        public int FleetsyncResetTimer;
        public int NxdnResetTimer;
        public int ReceivePttIdWaitTimeoutMs;
        public int AnalogOnlineStatus;
        public int AnalogOfflineStatus;
        public int DigitalOnlineStatus;
        public int DigitalOfflineStatus;
        public int DigitalHornAlertStatus;
        public GenericZone[] NexedgeZones;

        public bool Analog4WireMode;
        public int Analog4WireTOT;
        public IOActiveState TxActiveState;
        public IOActiveState RxActiveState;
        public bool BasicRxTx_TransmitInterrupt;
        public bool EnableVOX;
        public int VOXActicationLevel;
        public int VOXDeactivationHangtime;

        public bool SupportsTimeoutTimerSettings;
        public int TransmitTimeout;
        public bool PttTimeoutTimerEnabled;
        public int PttTimeoutTimerSeconds;
        public bool CorTimeoutTimerEnabled;
        public int CorTimeoutTimerSeconds;

        public RTPSettings RTPSettings = new RTPSettings();
        public bool MultiSpeakEnabled;
        public string MultiSpeakUrl;
        public string MultiSpeakUserId;
        public string MultiSpeakPass;
        public string MultiSpeakVersion;
        public PermPatchConnection[] PermPatchConnections;
        public MobileMappingMode MobileMappingMode;

        public bool RestartGateway;
        public bool WUDownloadAndInstallUpdates;
    }

    /// <summary>
    /// The settings a gateway reports, with its state (Windows Update, operating system, licences)
    /// and the options it has. error tells whether the login was refused or is read-only.
    /// </summary>
    public class ICUGetSettingsResponse : ICUSetSettings
    {
        public ICU_ERROR error;
        public SystemType SystemType;
        public string SoftwareVersion;
        public string GatewaySerialNumber;

        public bool WUServiceEnabled;
        public string WUState;
        public DateTime WULastSearchSuccessDate;
        public DateTime WULastInstallationSuccessDate;
        public int WUAvailableUpdates;
        public string OsProductName;
        public string OsVersion;
        public string OsLicenseStatus;

        public bool hasSoloLicensesParam;
        public int SoloLicenses;
        public bool mobileMappingOptionAvailable;
        public bool mobileMappingLicensed;
        public bool HasRTPOption;
        public bool HasMultiSpeakOption;
        public bool HasMultiSpeakV4Feature;
        public bool HasPermPatchFeature;
        public bool HasVOXOption;
        public PermPatchStatus[] PermPatchStatuses;
    }
}
