/*
 * Defines the settings object graph that the dispatch application saves and loads. Top-level
 * classes derived from FileSettingsSerializer are built with a file path, and everything beneath
 * them is plain public fields with defaults set inline or in constructors. DispatchFileSettings is
 * the main root and nests gateway connections, tab pages with radio controller layouts, general
 * options, contacts, toolbar and USB button configs, and a list of actions. Actions are
 * ActionControlSettings records keyed by UID: ActionsSettings seeds four of them and looks them up
 * by UID, and static factories build other preset actions. Loading goes through
 * DispatchFileSettings.LoadSettings, which wraps the base load with GPS steps before and after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using TurboVUi;
using System.Drawing;

using CustomSerializer;

namespace SelvoRix
{
    #region ActionControlSettings
    // START OF ACTION CONTROL SETTINGS
    [Serializable]
    public class WizardTelemetrySettings
    {
        /// <summary>
        /// Identifies the device and pin that an action's telemetry step works on. The two booleans
        /// encode pin kind and direction as noted beside them, so false/false means an analog
        /// input.
        /// </summary>
        public string SelectedDevice;       //Device Id of device in list
        public string DeviceUniqueID;       //Port Name of Device in list
        public bool AnalogOrDigital;    //Pins, False: Analog, True: Digital
        public bool InputOrOutput;      //False: Input, True: Output
        public Int32 pin;               //Pin of device selected in list

        public WizardTelemetryDigitalSettings digitalSettings;

        /// <summary>
        /// Starts with empty device strings, analog input, pin -1 and a fresh digital settings
        /// object, so digitalSettings is not null after construction.
        /// </summary>
        public WizardTelemetrySettings()
        {
            SelectedDevice = "";
            DeviceUniqueID = "";
            AnalogOrDigital = false;
            InputOrOutput = false;
            pin = -1;
            digitalSettings = new WizardTelemetryDigitalSettings();
        }
    }

    /// <summary>
    /// Digital pin behaviour. controlType starts as UNKNOWN, and pulseOptions is created eagerly so
    /// it can be read without a null check.
    /// </summary>
    [Serializable]
    public class WizardTelemetryDigitalSettings
    {
        public DigitalControlType controlType;
        public WizardTelemetryDigitalPulseOptions pulseOptions;


        public WizardTelemetryDigitalSettings()
        {
            controlType = DigitalControlType.UNKNOWN;
            pulseOptions = new WizardTelemetryDigitalPulseOptions();
        }
    }

    /// <summary>
    /// Pulse level and length for a digital output. The constructor sets low level and -1 seconds,
    /// which is the constant case noted beside the field.
    /// </summary>
    [Serializable]
    public class WizardTelemetryDigitalPulseOptions
    {
        public bool highOrLow;  //False: Low, True: High
        public double secondsPulse; //Seconds of pulse -1 means constant pulse/session

        public WizardTelemetryDigitalPulseOptions()
        {
            highOrLow = false;
            secondsPulse = -1;
        }

    }


    /// <summary>
    /// Audio-call settings grouped as options, a sound played before voice, a gateway choice and a
    /// user choice. Each part is created by its initializer, so none starts null.
    /// </summary>
    [Serializable]
    public class WizardAudioSettings
    {
        public WizardAudioOptionsSettings AudioOptions = new WizardAudioOptionsSettings();
        public WizardAudioBeforeVoiceSettings ToneBeforeVoice = new WizardAudioBeforeVoiceSettings();
        public WizardSelectGatewaySettings Gateways = new WizardSelectGatewaySettings();
        public WizardSelectUserSettings User = new WizardSelectUserSettings();
    }

    /// <summary>
    /// Text-message counterpart of WizardAudioSettings, using the same gateway and user selector
    /// types.
    /// </summary>
    [Serializable]
    public class WizardTextSettings
    {
        public WizardTextOptionsSettings TextOptions = new WizardTextOptionsSettings();
        public WizardSelectGatewaySettings Gateways = new WizardSelectGatewaySettings();
        public WizardSelectUserSettings User = new WizardSelectUserSettings();
    }

    /// <summary>
    /// Emergency action options. The revert fields default to channel 2, zone 2 and 10 seconds, and
    /// the return fields to channel 1, zone 1. UInt16 keeps each value in 0..65535, and
    /// RevertChannel starts false.
    /// </summary>
    [Serializable]
    public class WizardEmergencySettings
    {
        public bool RevertChannel = false;
        public UInt16 revertChan = 2;
        public UInt16 revertZone = 2;
        public UInt16 revertTimeSecs = 10;

        public UInt16 returnChan = 1;
        public UInt16 returnZone = 1;
        public WizardSelectGatewaySettings Gateways = new WizardSelectGatewaySettings();
    }    

    /// <summary>
    /// One configurable action. Function picks the kind of action, and each factory below fills
    /// only the sub-settings that match it while the rest keep their defaults. UID is the key that
    /// GetActionControlSettingsById matches.
    /// </summary>
    [Serializable]
    public class ActionControlSettings
    {
        public uint UID = 0;
        public string Name = "";        
        public WizardControlFunction Function = WizardControlFunction.None;
        public WizardAudioSettings AudioSettings = new WizardAudioSettings();
        public WizardTextSettings TextSettings = new WizardTextSettings();
        public WizardEmergencySettings EmergencySettings = new WizardEmergencySettings();
        public WizardTelemetrySettings TelemetrySettings = new WizardTelemetrySettings();
        public WizardPButtonSettings PButtonSettings = new WizardPButtonSettings();
        public WizardRadioCheckSettings RadioCheckSettings = new WizardRadioCheckSettings();
        public WizardGpsUpdateSettings GpsUpdateSettings = new WizardGpsUpdateSettings();
        public WizardReportProblemOptionsSettings ReportProblemSettings = new WizardReportProblemOptionsSettings();

        /// <summary>
        /// Returns Name, so any control or format call that uses ToString shows the action's name,
        /// and an unnamed action shows as an empty string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Builds an audio call to a fixed user on the gateways assigned to that user. Options
        /// (false, true) mean no transmit after dekey but waiting for a free channel, and the
        /// passed user becomes StaticUser.
        /// </summary>
        public static ActionControlSettings CreatePTTAction(UserFileSettings user)
        {
            ActionControlSettings controlSettings = new ActionControlSettings();

            controlSettings.Function = WizardControlFunction.AudioCall;
            controlSettings.AudioSettings.AudioOptions = new WizardAudioOptionsSettings(false, true);
            controlSettings.AudioSettings.Gateways = new WizardSelectGatewaySettings();
            controlSettings.AudioSettings.Gateways.SelectedGatewayMode = WizardSelectGatewayMode.AssignedToUser;
            controlSettings.AudioSettings.User = new WizardSelectUserSettings();
            controlSettings.AudioSettings.User.SelectedUserMode = WizardSelectUserMode.StaticUser;
            controlSettings.AudioSettings.User.StaticUser = user;

            return controlSettings;
        }

        /// <summary>
        /// Same shape as CreatePTTAction but with options (false, false), so it does not wait for a
        /// free channel. Its target is whichever user is currently selected rather than a fixed
        /// one.
        /// </summary>
        public static ActionControlSettings CreateDefaultSubscriberPTTAction()
        {
            ActionControlSettings controlSettings = new ActionControlSettings();

            controlSettings.Function = WizardControlFunction.AudioCall;
            controlSettings.AudioSettings.AudioOptions = new WizardAudioOptionsSettings(false, false);
            controlSettings.AudioSettings.Gateways = new WizardSelectGatewaySettings();
            controlSettings.AudioSettings.Gateways.SelectedGatewayMode = WizardSelectGatewayMode.AssignedToUser;
            controlSettings.AudioSettings.User = new WizardSelectUserSettings();
            controlSettings.AudioSettings.User.SelectedUserMode = WizardSelectUserMode.CurrentlySelected;

            return controlSettings;
        }

        /// <summary>
        /// Radio-check action aimed at all gateways; only RadioCheckSettings is filled in.
        /// </summary>
        public static ActionControlSettings CreateDefaultRadioCheckAction()
        {
            ActionControlSettings controlSettings = new ActionControlSettings();

            controlSettings.Function = WizardControlFunction.RadioCheck;
            controlSettings.RadioCheckSettings.Gateway = new WizardSelectGatewaySettings();
            controlSettings.RadioCheckSettings.Gateway.SelectedGatewayMode = WizardSelectGatewayMode.All;

            return controlSettings;
        }

        /// <summary>
        /// GPS-update action aimed at all gateways; only GpsUpdateSettings is filled in.
        /// </summary>
        public static ActionControlSettings CreateDefaultUpdateGpsAction()
        {
            ActionControlSettings controlSettings = new ActionControlSettings();

            controlSettings.Function = WizardControlFunction.GpsUpdate;
            controlSettings.GpsUpdateSettings.Gateway = new WizardSelectGatewaySettings();
            controlSettings.GpsUpdateSettings.Gateway.SelectedGatewayMode = WizardSelectGatewayMode.All;

            return controlSettings;
        }

        /// <summary>
        /// Identical to CreateDefaultSubscriberPTTAction except that the user mode is
        /// MissedCallUser, so a change to one preset's options should be weighed against the other.
        /// </summary>
        public static ActionControlSettings CreateDefaultMissedCallPTTAction()
        {
            ActionControlSettings controlSettings = new ActionControlSettings();

            controlSettings.Function = WizardControlFunction.AudioCall;
            controlSettings.AudioSettings.AudioOptions = new WizardAudioOptionsSettings(false, false);
            controlSettings.AudioSettings.Gateways = new WizardSelectGatewaySettings();
            controlSettings.AudioSettings.Gateways.SelectedGatewayMode = WizardSelectGatewayMode.AssignedToUser;
            controlSettings.AudioSettings.User = new WizardSelectUserSettings();
            controlSettings.AudioSettings.User.SelectedUserMode = WizardSelectUserMode.MissedCallUser;

            return controlSettings;
        }
    }

    /// <summary>
    /// Audio call flags. The parameterless constructor keeps the initializer values false, true and
    /// false.
    /// </summary>
    [Serializable]    
    public class WizardAudioOptionsSettings
    {
        public bool TransmitAfterDekey = false;
        public bool WaitForFreeChannel = true;
        public bool ToneOnly = false;

        public WizardAudioOptionsSettings() {}

        /// <summary>
        /// Parameter order is dekey, free channel, tone only, and toneOnly is optional. A call like
        /// (false, true) therefore yields WaitForFreeChannel true and ToneOnly false.
        /// </summary>
        public WizardAudioOptionsSettings(bool TransmitAfterDekey, bool waitForFreeChannel, bool toneOnly = false)
        {
            this.TransmitAfterDekey = TransmitAfterDekey;
            this.WaitForFreeChannel = waitForFreeChannel;
            this.ToneOnly = toneOnly;
        }
    }

    /// <summary>
    /// What plays before voice. Function chooses among the options, and both the audio file and
    /// tone settings exist whatever the choice.
    /// </summary>
    [Serializable]    
    public class WizardAudioBeforeVoiceSettings
    {
        public AudioBeforeVoiceEnum Function = AudioBeforeVoiceEnum.None;
        public AudioFileBeforeVoiceSettings audioFileSettings = new AudioFileBeforeVoiceSettings();
        public TonesBeforeVoiceSettings toneSettings = new TonesBeforeVoiceSettings();
    }

    /// <summary>
    /// Holds the audio file reference used before voice; it is empty by default.
    /// </summary>
    [Serializable]    
    public class AudioFileBeforeVoiceSettings
    {
        public String AudioFile = "";        
    }

    /// <summary>
    /// Default pre-voice tone sequence: two tones with frequency 600 then 400, each 0.2 seconds
    /// long at volume 1, with RepeatTones set to 3.
    /// </summary>
    [Serializable]    
    public class TonesBeforeVoiceSettings
    {
        public ToneParams[] Tones = new []{new ToneParams(600, 0.2f, 1), new ToneParams(400, 0.2f, 1)};
        public int RepeatTones = 3;
    }

    /// <summary>
    /// One tone step. The constructor sets Freq1, length and volume in the argument order freq,
    /// lenInSecs, volume. Freq2 is not a parameter and stays 0 unless set afterwards.
    /// </summary>
    [Serializable]
    public class ToneParams
    {
        public int Freq1 = 600;
        public int Freq2 = 0;
        public float Volume = 1;
        public float LenInSecs = 0.2f;

        public ToneParams(int freq, float lenInSecs, float volume)
        {
            this.Freq1 = freq;
            this.LenInSecs = lenInSecs;
            this.Volume = volume;
        }
    }

    /// <summary>
    /// Programmable button action. It defaults to P1 with a short press and a gateway selector
    /// whose mode starts at None.
    /// </summary>
    [Serializable]    
    public class WizardPButtonSettings
    {
        public WizardSelectGatewaySettings Gateway = new WizardSelectGatewaySettings();
        public PButton PButton = SelvoRix.PButton.P1;
        public PButtonFunction Function = PButtonFunction.ShortPress;
    }

    /// <summary>
    /// Gateway choice for a radio check. CreateDefaultRadioCheckAction replaces the initial object
    /// with one set to All.
    /// </summary>
    [Serializable]
    public class WizardRadioCheckSettings
    {
        public WizardSelectGatewaySettings Gateway = new WizardSelectGatewaySettings();
    }

    /// <summary>
    /// Gateway choice for a GPS update. CreateDefaultUpdateGpsAction replaces the initial object
    /// with one set to All.
    /// </summary>
    [Serializable]
    public class WizardGpsUpdateSettings
    {
        public WizardSelectGatewaySettings Gateway = new WizardSelectGatewaySettings();
    }

    /// <summary>
    /// Gateway selector. SelectedGatewayMode says how gateways are chosen, and StaticGatewayList
    /// starts as an empty array rather than null so it can be enumerated at once.
    /// </summary>
    [Serializable]    
    public class WizardSelectGatewaySettings //Serializable
    {
        public WizardSelectGatewayMode SelectedGatewayMode = WizardSelectGatewayMode.None;
        public string[] StaticGatewayList = new string[0];
    }

    /// <summary>
    /// User selector for audio and text actions. The mode starts at None, and StaticUser is created
    /// up front so it can be filled in place, as the ActionsSettings constructor does.
    /// </summary>
    [Serializable]    
    public class WizardSelectUserSettings
    {
        public WizardSelectUserMode SelectedUserMode = WizardSelectUserMode.None;
        // This should stay 'StaticUser' to remain compatible with the old code.
        // No need to worry about some other piece of code that gets this name
        // since this is a serializable class.
        public UserFileSettings StaticUser = new UserFileSettings();
        /// <summary>
        /// The contactGroupUID of each alert group the action goes to when SelectedUserMode is
        /// ContactGroup.
        /// </summary>
        public List<Int32> EmergencyNotifications = new List<Int32>();
    }        

    /// <summary>
    /// Text action options: which text function to use, whether to confirm first, and a fixed text
    /// that starts empty.
    /// </summary>
    [Serializable]    
    public class WizardTextOptionsSettings
    {
        public WizardTextFunctionEnum TextFunction = WizardTextFunctionEnum.None;
        public bool ConfirmBeforeSending = false;
        public string StaticText = "";        
    }

    /// <summary>
    /// Report-problem options, shaped like the text options but without confirmation.
    /// </summary>
    [Serializable]
    public class WizardReportProblemOptionsSettings
    {
        public WizardReportProblemFunctionEnum ReportProblemFunction = WizardReportProblemFunctionEnum.None;
        public string StaticText = "";
    }
    #endregion
    #region User Settings
    /// <summary>
    /// List of dispatch user names, persisted to the given path through the base serializer; it
    /// starts empty.
    /// </summary>
    public class DispatchUserSettings : FileSettingsSerializer
    {
        public List<string> dispatchUsers = new List<string>();

        public DispatchUserSettings(string path) : base(path) { }
    }
    #endregion
    #region Audio File Settings
    /// <summary>
    /// Audio settings file root holding presets, microphone devices, playback volumes and mute
    /// flags, all loaded and saved through the base serializer at the given path.
    /// </summary>
    public class AudioFileSettings : FileSettingsSerializer
    {
        public AudioPresetSettings[] AudioPresets = new AudioPresetSettings[0];
        /// <summary>
        /// Index into AudioPresets. AudioPresets starts with no entries, so the index only names a
        /// preset once one has been added.
        /// </summary>
        public Int32 LastSelectedPreset = 0;
        //Controllable Volumes for each of the 3 streams
        public float SoundsVolume = 0.5f;
        //Volume of select tone
        public float SelectVolume = 1.0f;
        //Volume of unselect tone
        public float UnselectVolume = 0.7f;
        //Volume of intercom stream
        public float IntercomVolume = 0.7f;
        
        //If select tone is longer than this (in seconds), it will overlap the mute timer
        public float MinSelect = 0.0f;
        //Overlap will be min of either MinUnselect param, or ACTUAL Talk Out Guard time for radio
        public float MinUnselect = 0.0f;

        //Specific Playback Configuration for new DM3400 Audio Interop
        public Boolean MuteWhenTx = false;
        public Boolean MuteDispatchRadios = false;
        public Boolean EnablePCCrossMute = false;
        /// <summary>
        /// CrossMuteID is a byte, so it ranges over 0..255; it defaults to 1.
        /// </summary>
        public byte CrossMuteID = 1;
        public Boolean MuteStreamsFromSameRadioId = false;
        //Use select and unselect device and Volume for intercom alert and audio streams
        public Boolean IntercomUsesSelUnselDevice = false;
        public Boolean IntercomUsesSelUnselVolume = false;
        //Use select and unselect device and volume for receiving audio streams
        public Boolean IntercomUsesRadioTalkgroupVolume = false;
        /// <summary>
        /// Audio compression format from TurboVUi, defaulting to TurboU1.
        /// </summary>
        public TurboVUi.AudioFormatCompression AudioQuality = TurboVUi.AudioFormatCompression.TurboU1;

        //All of our stored mic devices
        public MicrophoneDeviceSettings[] MicrophoneDevices = new MicrophoneDeviceSettings[0];

        /// <summary>
        /// The path is handed to the base class; the field defaults above are what a new instance
        /// holds.
        /// </summary>
        public AudioFileSettings(String path) : base(path) { }      
    }

    /// <summary>
    /// One named set of input and output devices with speaker selections. Each output stream has
    /// its own device and speaker pair, and every speaker field defaults to Both.
    /// </summary>
    public class AudioPresetSettings : FileSettingsSerializer
    {
        public String Name = "";
        public String InputDevice = "Microsoft Sound Mapper";
        public String OutputSelectDevice = "Microsoft Sound Mapper";
        public String OutputSelectSpeaker = "Both";
        public String OutputUnselectDevice = "Microsoft Sound Mapper";
        public String OutputUnselectSpeaker = "Both";
        public String OutputIntercomDevice = "Microsoft Sound Mapper";
        public String OutputIntercomSpeaker = "Both";

        /// <summary>
        /// Uses the base parameterless constructor rather than a path.
        /// </summary>
        public AudioPresetSettings() : base() { }
        /// <summary>
        /// Copies all eight string fields, and chains implicitly to the base parameterless
        /// constructor. A field added to the class must also be added here, or copies will carry
        /// its default instead.
        /// </summary>
        public AudioPresetSettings(AudioPresetSettings copy)
        {
            Name = copy.Name;
            InputDevice = copy.InputDevice;
            OutputSelectDevice = copy.OutputSelectDevice;
            OutputSelectSpeaker = copy.OutputSelectSpeaker;
            OutputUnselectDevice = copy.OutputUnselectDevice;
            OutputUnselectSpeaker = copy.OutputUnselectSpeaker;
            OutputIntercomDevice = copy.OutputIntercomDevice;
            OutputIntercomSpeaker = copy.OutputIntercomSpeaker;
        }
    }

    /// <summary>
    /// One stored microphone, identified by name strings and VID/PID strings, plus options for how
    /// its volume is handled.
    /// </summary>
    public class MicrophoneDeviceSettings : FileSettingsSerializer
    {
        public String MicCommonName = "";
        public String WaveInDeviceName = "";
        public String FriendlyName = "";

        //Device Friendly Name for searching device in settings
        public String DeviceFriendlyName = "";

        //Device VID & PID to know if new mic is plugged in (and different VID and PID), this mic was unplugged
        public String Vid = "";
        public String Pid = "";

        //Software Volume Control
        public Boolean UseSoftwareVolumeControl = false;
        public Boolean ApplyStaticWindowsMicVolume = false;
        /// <summary>
        /// StaticWindowsMicVolume defaults to 100 and AudioBoost to 0.
        /// </summary>
        public Int32 StaticWindowsMicVolume = 100;
        public Int32 AudioBoost = 0;

        //Can digitally reduce stream to 80% of its original volume, but still be a 2 byte value
        public Int32 MicVolume = 100;    //100% Mic up to 100% Mic down (reduce by 20% steps)
        public Int32 MinMic = 0;

        public MicrophoneDeviceSettings() : base() { }
        /// <summary>
        /// Copies all twelve fields one by one. New fields must be added here too, or copied
        /// devices fall back to the default for them.
        /// </summary>
        public MicrophoneDeviceSettings(MicrophoneDeviceSettings copy)
        {
            MicCommonName = copy.MicCommonName;
            WaveInDeviceName = copy.WaveInDeviceName;
            FriendlyName = copy.FriendlyName;
            DeviceFriendlyName = copy.DeviceFriendlyName;
            Vid = copy.Vid;
            Pid = copy.Pid;
            UseSoftwareVolumeControl = copy.UseSoftwareVolumeControl;
            ApplyStaticWindowsMicVolume = copy.ApplyStaticWindowsMicVolume;
            StaticWindowsMicVolume = copy.StaticWindowsMicVolume;
            AudioBoost = copy.AudioBoost;
            MicVolume = copy.MicVolume;
            MinMic = copy.MinMic;
        }

    }
    #endregion
    #region Dispatch Settings
    /// <summary>
    /// Main dispatch settings root. gateways and tabPages have no initializer and stay null until
    /// assigned or loaded, while every other nested object is created up front.
    /// </summary>
    [Serializable]
    public class DispatchFileSettings : FileSettingsSerializer
    {
        public bool passwordRequired = false;
        public string password = null;

        public List<GatewayConnectionSettings> gateways;
        public List<TabPageSettings> tabPages;

        /// <summary>
        /// Window state: maximized starts true, and the saved bounds start at zero.
        /// </summary>
        public bool maximized = true;
        public int left = 0;
        public int top = 0;
        public int width = 0;
        public int height = 0;

        public GPSFileSettings gpsSettings = new GPSFileSettings();
        public TelemetryFileSettings telemetrySettings = new TelemetryFileSettings();

        public GeneralSettings settings = new GeneralSettings();

        public ActionsSettings Actions = new ActionsSettings();

        public ContactSettings ContactSettings = new ContactSettings();

        public HotkeyFileSettings HotkeyFileSettings = new HotkeyFileSettings();

        /// <summary>
        /// Both button arrays start empty, not null.
        /// </summary>
        public USBHidButtonConfig[] UsbHidButtonConfig = new USBHidButtonConfig[0];
        public ToolbarButtonConfig[] ToolbarButtons = new ToolbarButtonConfig[0];

        /// <summary>
        /// Visibility for each toolbar item; only the clock defaults to Never.
        /// </summary>
        public ToolbarButtonVisibility ClockVisibility = ToolbarButtonVisibility.Never;
        public ToolbarButtonVisibility MicVolumeVisibility = ToolbarButtonVisibility.Always;
        public ToolbarButtonVisibility SelectVolumeVisibility = ToolbarButtonVisibility.Always;
        public ToolbarButtonVisibility UnselectVolumeVisibility = ToolbarButtonVisibility.Always;
        public ToolbarButtonVisibility MapButtonVisibility = ToolbarButtonVisibility.Always;
        public ToolbarButtonVisibility ReportButtonVisibility = ToolbarButtonVisibility.Always;
        public ToolbarButtonVisibility ArchiveViewerButtonVisibility = ToolbarButtonVisibility.Always;

        public DispatchFileSettings(string path) : base(path) { }

        /// <summary>
        /// Rewrites gateway addresses from the old demo list to the new one. The two arrays are
        /// paired by index, so entry i of the old list becomes entry i of the new list, and
        /// matching is an exact string comparison that includes the port. No new entry appears in
        /// the old list, so a rewritten address is not matched again and repeated calls change
        /// nothing. Nothing happens when gateways is null.
        /// </summary>
        public void ConvertOldDemoAddressToNewDemoAddress()
        {
            // A migration tool when upgrading.
            // Simply replaces old demo gateway addresses with new ones so that 
            // existing users are not locked out of the demo.
            string[] old_addrs = new string[]
            {
                "203.0.113.1:48222",
                "203.0.113.2:48222",
                "203.0.113.3:48222",
                "203.0.113.4:48222"
            };

            string[] new_addrs = new string[]
            {
                "203.0.113.11:48222",
                "203.0.113.12:48222",
                "203.0.113.13:48222",
                "203.0.113.14:48222"
            };

            if (gateways != null)
            {
                foreach (GatewayConnectionSettings gw in gateways)
                {
                    // The bound of 4 matches the length of both arrays. Adding an address means
                    // adding it to both arrays at the same position and raising this bound.
                    for (int i = 0; i < 4; i++)
                    {
                        if (gw.address == old_addrs[i])
                        {
                            gw.address = new_addrs[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This hides rather than overrides the base method, so the extra steps run only when
        /// called through a DispatchFileSettings reference. GPS defaults are cleared before the
        /// base load, and old GPS data is updated after it, so the second step works on whatever
        /// the load filled in.
        /// </summary>
        public new void LoadSettings()
        {
            this.gpsSettings.ClearDefaults();

            base.LoadSettings();

            this.gpsSettings.UpdateOldData();
        }
    }

    /// <summary>
    /// Application-wide options nested in DispatchFileSettings.settings, covering titlebar colours,
    /// panels, queues, logging, emergencies and login choices.
    /// </summary>
    [Serializable]
    public class GeneralSettings
    {
        public Color selectRadioTitlebar = Color.Orange;
        public Color unselectRadioTitlebar = Color.LightGray;
        public HistoryPanelSettings historyPanelSettings = new HistoryPanelSettings();
        public SubscriberPanelSettings subscriberPanelSettings = new SubscriberPanelSettings();
        public MissedCallPanelSettings missedCallPanelSettings = new MissedCallPanelSettings();
        public AvigilonSettings avigilonSettings = new AvigilonSettings();
        public CallboxSettings callboxSettings = new CallboxSettings();
        public ProxySettings ProxySettings = new ProxySettings();
        public TransmitIO TransmitIO = new TransmitIO();

        /// <summary>
        /// Queue timing values default to 10 for disableQueueTimeout and 5 for
        /// streamTransmitExpiration; emergencyQueueTimeout below defaults to 60.
        /// </summary>
        public int disableQueueTimeout = 10;
        public int streamTransmitExpiration = 5;     

        public QueuedAudioStreamInteruptAction queuedAudioStreamInteruptAction = QueuedAudioStreamInteruptAction.RetryEntireStream;

        /// <summary>
        /// Queue limits default to 10 streams per radio and 10 transmitting queues at once, with
        /// ruthlessPremption on.
        /// </summary>
        public int maxQueuedStreamsPerRadio = 10;
        public bool ruthlessPremption = true;
        public int maxSimultaneousTransmittingQueues = 10;

        public int emergencyQueueTimeout = 60;

        public bool LockSelectedChannels = false;

        public bool UnselectChannelsForNonVisibleTabPages = false;

        public bool HideMinMaxCloseButtons = false;

        //Centralized History Logging (no more logging from the gateway & dispatch radios both)
        public DBSettings HistoryLogging = new DBSettings();

        // Time in milliseconds to ignore 'pressed' events of a physical button after receiving
        // one the first time within this time interval
        public int ButtonDebounceTimeMs = 500;

        // The action to apply when an emergency on/off event is received
        public EmergencyClearedOpt emergencyClearedAction = EmergencyClearedOpt.None;

        //Option to use current windows account as username in TurboU for logging in to gateway
        public Boolean UseCurrentWindowsAccountAsUser = false;

        //Option to select one of following dispatch users for logging in to gateway
        public String[] DispatchUsers = new String[] { "Default" };

        //New Dispatch per Radio Telemetry Settings
        public AnalogIdModeSetting AnalogIdMode = AnalogIdModeSetting.KeepAsUnknown;

        //Emergency Alert Notifications
        public List<Int32> EmergencyNotifications = new List<Int32>();
        /// <summary>
        /// Both screen options are off by default.
        /// </summary>
        public bool EnableEloTouchScreenMonitors = false;
        public bool EnableScreenCaptureOnClicks = false;
    }

    /// <summary>
    /// Transmit I/O through the serial port named by ComPort. It is disabled by default, with an
    /// empty port name and no signal inversion.
    /// </summary>
    [Serializable]
    public class TransmitIO
    {
        public Boolean Enabled = false;
        public String ComPort = "";
        public Boolean InvertSignal = false;
    }

    /// <summary>
    /// Switch and path for centralized history logging; it is off with an empty path by default.
    /// </summary>
    [Serializable]
    public class DBSettings
    {
        public Boolean Enabled = false;
        public String Path = "";
    }

    /// <summary>
    /// Holds no fields.
    /// </summary>
    [Serializable]
    public class LayoutSettings
    {

    }

    /// <summary>
    /// A rectangular map region given by Lat and Lng plus a longitude width and a latitude height.
    /// </summary>
    [Serializable]
    public class LatLngRegion
    {
        public double Lat;
        public double Lng;
        public double LngWidth;
        public double LatHeight;

        public LatLngRegion()
        {
            // Parameterless constrctor for serialization
        }

        /// <summary>
        /// Argument order is lat, lng, then width before height, meaning the longitude extent comes
        /// before the latitude extent. Swapping the last two transposes the region without any
        /// error.
        /// </summary>
        public LatLngRegion(double lat, double lng, double lngWidth, double latHeight)
        {
            Lat = lat;
            Lng = lng;
            LngWidth = lngWidth;
            LatHeight = latHeight;
        }
    }

    /// <summary>
    /// Subscriber panel options: an availability timeout of 30, show flags that are all true, and
    /// three action overrides that each pair an enable flag with an action id.
    /// </summary>
    [Serializable]
    public class SubscriberPanelSettings
    {
        //Should we automatically unselect a user who doesn't respond to a request?
        public int userAvailabilityTimeout = 30;
        public bool showGPSLocate = true;
        public bool showGPSTrigger = true;
        public bool showShowOnMap = true;
        public bool showRadioCheck = true;
        public bool showCallAlert = true;
        public bool showRemoteMonitor = true;
        public bool showRemoteEnable = true;
        public bool showRemoteDisable = true;
        public bool showAllGroup = true;

        public bool showPTT = true;
        /// <summary>
        /// The id is a UInt32 like ActionControlSettings.UID, and its default of 0 matches none of
        /// the four UIDs that ActionsSettings seeds.
        /// </summary>
        public bool PTTCustomAction = false;
        public UInt32 PTTActionId = 0;

        public bool RadioCheckCustomAction = false;
        public UInt32 RadioCheckActionId = 0;

        public bool GpsUpdateCustomAction = false;
        public UInt32 GpsUpdateActionId = 0;
    }

    /// <summary>
    /// Missed call panel options: automatic removal on, custom PTT action off, all three call kinds
    /// allowed, and earliest-first sorting.
    /// </summary>
    [Serializable]
    public class MissedCallPanelSettings
    {
        public bool AutomaticallyRemoveMissedCalls = true;
        public bool PTTCustomAction = false;
        public UInt32 PTTActionId = 0;

        //Are we one of the users we want to show in our list - All by default
        public bool AllowAnalogCalls = true;
        public bool AllowDigitalPrivateCalls = true;
        public bool AllowDigitalGroupCalls = true;

        //Sort by User Name (alphabetical) or Missed Timestamp (earliest or most recent first - Earliest first by default)
        public MissedCallSortOrder SortOrder = MissedCallSortOrder.EarliestFirst;
    }

    /// <summary>
    /// Server connection fields defaulting to the local machine, port 8443, an administrator user
    /// name and an empty password.
    /// </summary>
    [Serializable]
    public class AvigilonSettings
    {
        public String ServerUrl          = "127.0.0.1";
        public Int32  Port               = 8443;
        public String Username           = "administrator";
        public String Password           = "";
    }

    /// <summary>
    /// Callbox handling: short-call filtering is off with a 0 threshold, map display is off, and
    /// the callbox array starts empty.
    /// </summary>
    [Serializable]
    public class CallboxSettings
    {
        public bool IgnoreShortCalls          = false;
        public int  IgnoreCallTime            = 0;
        public bool ShowOnNewMap              = false;
        public bool ShowOnGpsTabPages         = false;
        public Callbox[]  Callboxes           = new Callbox[0];
    }

    /// <summary>
    /// One callbox keyed by RadioId, which has no initializer and so starts at 0, with a location
    /// and two alarm strings.
    /// </summary>
    [Serializable]
    public class Callbox
    {
        public UInt32     RadioId;
        public CallboxLocation Location            = new CallboxLocation();
        public String     AvigilonAlarmName        = "";
        public String     AvigilonAlarmNote        = "";
    }

    /// <summary>
    /// Lat and Lon are float, giving about seven significant digits, while Zoom and the
    /// LatLngRegion values are double.
    /// </summary>
    [Serializable]
    public class CallboxLocation
    {
        public float Lat                = 0;
        public float Lon                = 0;
        public double Zoom              = 0;
    }

    /// <summary>
    /// The history panel keeps up to 50 items by default and starts with an empty column list.
    /// </summary>
    [Serializable]
    public class HistoryPanelSettings
    {
        public int MaxHistoryItems          = 50;
        public HistoryPanelColumn[] columns = new HistoryPanelColumn[0];
    }

    /// <summary>
    /// Column layout entry: a name, a width of 20, and visible by default.
    /// </summary>
    [Serializable]
    public class HistoryPanelColumn
    {
        public String Name = "";
        public int Width = 20;
        public bool Visible = true;
    }

    /// <summary>
    /// USB HID button mapping: vid and pid identify the device, buttonName names the button, and
    /// ActionId names the action. All are zero or empty by default.
    /// </summary>
    [Serializable]
    public class USBHidButtonConfig
    {
        public Int32 vid = 0;
        public Int32 pid = 0;
        public String buttonName = "";
        public UInt32 ActionId = 0;
    }

    /// <summary>
    /// Toolbar entry that can nest: when IsButtonGroup is set, ChildButtons holds more
    /// ToolbarButtonConfig entries, and that array starts empty. Color has no initializer, so it
    /// starts as default(Color), which is Color.Empty.
    /// </summary>
    [Serializable]
    public class ToolbarButtonConfig
    {
        public Color Color;
        public String Name = "";
        public UInt32 ActionId = 0;
        public Boolean IsButtonGroup = false;
        public ToolbarButtonConfig[] ChildButtons = new ToolbarButtonConfig[0];
    }

    #region GatewayConnectionSettings
    /// <summary>
    /// Connection record for one gateway: primary and secondary address strings, a password, shared
    /// per-radio properties and a transmit delay.
    /// </summary>
    [Serializable]
    public class GatewayConnectionSettings
    {
        public string address = "0.0.0.0";
        public string secondaryAddress = "0.0.0.0";
        public string password = "";

        public SharedProperties properties = new SharedProperties();
        public Int32 transmitDelay = 0;

        public GatewayConnectionSettings()
        {
            
        }

        /// <summary>
        /// properties is stored as given. SharedProperties is a class, so gateways built from the
        /// same instance share it and see each other's changes.
        /// </summary>
        public GatewayConnectionSettings(string addr, string secondaryAddr, string pass, SharedProperties properties, Int32 transmitDelay)
        {
            address = addr;
            secondaryAddress = secondaryAddr;
            password = pass;
            this.properties = properties;
            this.transmitDelay = transmitDelay;
        }
    }

    /// <summary>
    /// Per-radio defaults: volume 100, unmuted, with texts and recording allowed.
    /// </summary>
    [Serializable]
    public class SharedProperties
    {
        //Radio Specific Settings
        public int radioVolume = 100;
        public bool radioMute = false;

        //Text Options
        public bool allowTexts = true;

        //Audio Options
        public bool allowRecording = true;
    }
    #endregion // !GatewayConnectionSettings
    #region TabPageSettings
    /// <summary>
    /// One tab page. gatewayReferences has no initializer and starts null, pageType defaults to
    /// VOICE, and the GPS and grid settings objects exist from the start.
    /// </summary>
    [Serializable]
    public class TabPageSettings
    {
        public List<GatewayReferenceSettings> gatewayReferences;
        // New Radio Controller fields for the dispatch.
        public string name = "";
        public TabPageType pageType = TabPageType.VOICE;
        // End
        public GPSTabPageSettings gpsTabSettings = new GPSTabPageSettings();
        public GridPageSettings gridPageSettings = new GridPageSettings();
    }

    /// <summary>
    /// Grid page options; both strings start as String.Empty, and missed calls flash by default.
    /// </summary>
    [Serializable]
    public class GridPageSettings
    {
        public string contactGroup = String.Empty;
        public string contactSortMode = String.Empty;
        public bool flashMissedCalls = true;
    }

    /// <summary>
    /// startingPresetName starts null rather than empty, and startingMapType starts at the default
    /// value of MapType; both available lists start empty.
    /// </summary>
    [Serializable]
    public class GPSTabPageSettings
    {
        public string startingPresetName = null;
        public MapType startingMapType;
        public List<String> availablePresetNames = new List<string>();
        public List<MapType> availableMapTypes = new List<MapType>();
    }

    /// <summary>
    /// Places a radio controller on a tab page. gatewayIndex is an int, X, Y, Width and Height give
    /// the bounds, and radioController starts null.
    /// </summary>
    [Serializable]
    public class GatewayReferenceSettings
    {
        public int gatewayIndex;
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public RadioControllerSettings radioController;
    }

    #region RadioControllerSettings
    /// <summary>
    /// Display and behaviour flags for one radio controller. Most show flags default to true, while
    /// the display, menu and P1 to P4 flags default to false.
    /// </summary>
    [Serializable]
    public class RadioControllerSettings
    {
        // New vars
        public bool Selected = false;
        public bool ShowCallStatus = true;
        public bool ShowRSSI = true;
        public bool ShowChannel = true;            
        public bool EnableChannel = true;
        public bool ShowRadioDisplay = false;
        public bool ShowRadioMenuButtons = false;
        public bool ShowP1 = false;
        public bool ShowP2 = false;
        public bool ShowP3 = false;
        public bool ShowP4 = false;

        // New stuff
        public bool ShowPTT = true;
        public UInt32 PTTSelectedUserId = 16777215;
        public Int32 ShowHistoryItems     = 0;

        //Radio State Icons
        public Boolean ShowRadioStateIcons = true;
        //Radio Color (for dual-dispatch & CG)
        public Color Color = Color.Empty;

        //Option to hide radio controller titles or display some system identifier or name
        public RadioControllerTitleOption TitleOption = RadioControllerTitleOption.ShowGatewayName;

        /// <summary>
        /// Patching and the isolate button are off, mute is allowed, and MinVolume starts at 0.
        /// </summary>
        public bool AllowPatch = false;
        public bool ShowIsolateButton = false;
        public bool EnableMute = true;

        public Int32 MinVolume = 0;
    }
    #endregion // !RadioControllerSettings
    #endregion // !TabPageSettings
    #region SMTPClient and Contact Settings
    /// <summary>
    /// Mail sending settings. The constructor sets empty strings, SSL off and port 587, the usual
    /// SMTP submission port.
    /// </summary>
    [Serializable]
    public class SMTPClientSettings
    {
        public string senderEmailAddress;
        public string username;
        public string password;

        public bool enableSSL;
        public int port;
        public string mailServer;


        public SMTPClientSettings()
        {
            this.senderEmailAddress = "";
            this.username = "";
            this.password = "";
            this.mailServer = "";

            this.enableSSL = false;
            this.port = 587;
        }
    }

    /// <summary>
    /// Contact root; the constructor creates the group list and the SMTP settings so neither starts
    /// null.
    /// </summary>
    [Serializable]
    public class ContactSettings
    {
        public SMTPClientSettings smtpClientSettings;
        public List<ContactGroup> contactGroups;

        public ContactSettings()
        {
            this.contactGroups = new List<ContactGroup>();
            this.smtpClientSettings = new SMTPClientSettings();
        }
    }

    /// <summary>
    /// Named group of contacts; contactGroupUID is the kind of value held in
    /// WizardSelectUserSettings.EmergencyNotifications.
    /// </summary>
    [Serializable]
    public class ContactGroup
    {
        public int contactGroupUID;
        public String groupName;
        public List<SettingsContact> contacts;

        /// <summary>
        /// The parameterless form chains to uid -1 and an empty name, and both forms create an
        /// empty contacts list.
        /// </summary>
        public ContactGroup() : this(-1, "") { }
        public ContactGroup(int uid, String groupName)
        {
            this.groupName = groupName;
            this.contactGroupUID = uid;
            this.contacts = new List<SettingsContact>();
        }

        /// <summary>
        /// Shows the group by its name wherever ToString is used.
        /// </summary>
        public override string ToString()
        {
            return groupName;
        }
    }

    /// <summary>
    /// One contact. contactType decides which address fields GetContactAddress reads, and the
    /// constructor starts it as Email with empty strings and an Unknown carrier.
    /// </summary>
    [Serializable]
    public class SettingsContact
    {
        public ContactType contactType;
        public String emailAddress;
        public String phoneNumber;
        public String customSMS;
        public MobileCarrier carrier;

        public SettingsContact()
        {
            this.contactType = ContactType.Email;
            this.emailAddress = "";
            this.phoneNumber = "";
            this.customSMS = "";
            this.carrier = MobileCarrier.Unknown;
        }

        /// <summary>
        /// Email returns emailAddress as is. Mobile with an Unknown carrier joins phoneNumber and
        /// customSMS around an at sign, so 123 and gw give 123@gw, while a known carrier defers to
        /// MobileContactCreator. Any other contact type throws ArgumentException.
        /// </summary>
        public string GetContactAddress()
        {
            switch (this.contactType)
            {
                case ContactType.Email:
                    return this.emailAddress;

                case ContactType.Mobile:
                    if (this.carrier == MobileCarrier.Unknown)
                        return String.Format("{0}@{1}", this.phoneNumber, this.customSMS);
                    else
                        return MobileContactCreator.CreateContactFrom(this.phoneNumber, this.carrier).ContactAddress;

                default:
                    throw new ArgumentException("Unhandled contact type.");
            }
        }
    }
    #endregion // !ContactSettings
    #region ActionsSettings
    /// <summary>
    /// Action list root. The constructor replaces the empty initial array with four seeded actions
    /// whose UIDs run from 1 to 4, so a new default needs an unused UID, since lookup returns the
    /// first match.
    /// </summary>
    [Serializable]
    public class ActionsSettings
    {
        //ActionControlSettings = The 4 basic action on a USB-HID device!
        public ActionControlSettings[] ActionList = new ActionControlSettings[0];

        public ActionsSettings() 
        { 
            //Create the 4 default actions - PTT on the selected channel, All-Call, Text, and Emergency
            List<ActionControlSettings> Controls = new List<ActionControlSettings>();

            // Default PTT on the selected channel
            ActionControlSettings PTT = new ActionControlSettings();
            // Unlike the factory presets, this action targets the currently selected gateway and
            // the default contact.
            PTT.Name = "Call the default contact on the selected channel";
            PTT.UID = 1;
            PTT.Function = WizardControlFunction.AudioCall;
            PTT.AudioSettings.AudioOptions.TransmitAfterDekey = false;
            PTT.AudioSettings.Gateways.SelectedGatewayMode = WizardSelectGatewayMode.CurrentlySelected;
            PTT.AudioSettings.User.SelectedUserMode = WizardSelectUserMode.DefaultContact;
            Controls.Add(PTT);

            //New PTT Action that replaces Tx Buttons
            ActionControlSettings AllCall = new ActionControlSettings();
            AllCall.Name = "All-Call on all channels";
            AllCall.UID = 2;
            AllCall.Function = WizardControlFunction.AudioCall;
            AllCall.AudioSettings.AudioOptions.TransmitAfterDekey = false;
            AllCall.AudioSettings.Gateways.SelectedGatewayMode = WizardSelectGatewayMode.All;
            AllCall.AudioSettings.User.SelectedUserMode = WizardSelectUserMode.StaticUser;
            // The all-call id comes from TurboVUi and is cast to uint to match StaticUser.Id.
            AllCall.AudioSettings.User.StaticUser.Id = (uint)TurboVUi.User.CreateAllCall().id;
            // The all-call user is typed as a digital group.
            AllCall.AudioSettings.User.StaticUser.Type = UserTypeFileSettings.DigitalGroup;
            Controls.Add(AllCall);

            //New Text Action
            ActionControlSettings Text = new ActionControlSettings();
            Text.Name = "Send Text to Group 10 on all channels";
            Text.UID = 3;
            Text.Function = WizardControlFunction.TextMessage;
            Text.TextSettings.TextOptions.TextFunction = WizardTextFunctionEnum.FreeFormText;
            Text.TextSettings.TextOptions.ConfirmBeforeSending = false;
            Text.TextSettings.Gateways.SelectedGatewayMode = WizardSelectGatewayMode.All;
            Text.TextSettings.User.SelectedUserMode = WizardSelectUserMode.StaticUser;
            // Group 10 appears both as the fixed user id and in the action's name, so changing one
            // means changing the other.
            Text.TextSettings.User.StaticUser.Id = 10;
            Text.TextSettings.User.StaticUser.Type = UserTypeFileSettings.DigitalGroup;
            Controls.Add(Text);

            //New Emergency Action
            ActionControlSettings Emergency = new ActionControlSettings();
            Emergency.Name = "Send Emergency on all channels";
            Emergency.UID = 4;
            Emergency.Function = WizardControlFunction.SendEmergency;
            // RevertChannel stays false, so the revert fields keep their defaults.
            Emergency.EmergencySettings.RevertChannel = false;
            Emergency.EmergencySettings.Gateways.SelectedGatewayMode = WizardSelectGatewayMode.All;
            Controls.Add(Emergency);

            // The list is converted to an array because ActionList is an array field.
            ActionList = Controls.ToArray();
        }

        /// <summary>
        /// Linear search by UID that returns the first match, so with duplicate UIDs the later
        /// entries are unreachable. It returns null when no action matches, and callers must handle
        /// that.
        /// </summary>
        public ActionControlSettings GetActionControlSettingsById(uint uid)
        {
            foreach (ActionControlSettings c in this.ActionList)
                if (c.UID == uid)
                    return c;
            return null;
        }
    }
    #endregion // !ActionsSettings
    #region ProxySettings
    /// <summary>
    /// Proxy choice defaulting to the system setting, with the custom address and credentials
    /// empty.
    /// </summary>
    [Serializable]
    public class ProxySettings
    {
        public ProxyMode ProxyMode = ProxyMode.SystemDefault;
        public string CustomProxyAddress = "";
        public string CustomProxyUser = "";
        public string CustomProxyPass = "";
    }
    #endregion // !ProxySettings
    #region Enums

    //http://stackoverflow.com/questions/840261/how-do-i-get-the-string-representation-of-an-enum-in-c

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class UnitsAbberviation : System.Attribute
    {
        /// <summary>
        /// Stores the abbreviation text for a unit; AttributeUsage allows it on any target, more
        /// than once.
        /// </summary>
        public UnitsAbberviation(string abberviation)
        {
            this.Abberviation = abberviation;
        }
        public string Abberviation;
    }

    /// <summary>
    /// Same shape as UnitsAbberviation but without AttributeUsage, so the language defaults apply:
    /// any target, at most once per target.
    /// </summary>
    public class PerHourAbberviation : System.Attribute
    {
        public PerHourAbberviation(string abberviation)
        {
            this.Abberviation = abberviation;
        }
        public string Abberviation;
    }
    #endregion
    #endregion
    #region DynamicGPSFileSettings
    /// <summary>
    /// Placemarker file root; the constructor creates an empty list so it is not null before
    /// loading.
    /// </summary>
    public class DynamicGPSFileSettings : FileSettingsSerializer
    {
        public List<PlacemarkerData> placemarkers;

        public DynamicGPSFileSettings(String path) : base(path) 
        {
            placemarkers = new List<PlacemarkerData>();
        }
    }
    /// <summary>
    /// A geofence covering everywhere. Its name comes from GLOBAL_FENCE_NAME, a fixed string
    /// returned by a getter, and its colour is white. Clone builds a new instance through the
    /// constructor rather than copying fields, so only what the constructor sets reaches the clone.
    /// </summary>
    [Serializable]
    public class GlobalGeoFenceData : GeoFenceData
    {
        public static string GLOBAL_FENCE_NAME {
            get { return "<Everywhere>"; }
        }

        public GlobalGeoFenceData() : base(GLOBAL_FENCE_NAME, Color.White) { }
        public override object Clone()
        {
            return new GlobalGeoFenceData();
        }
    }
    #endregion
}
