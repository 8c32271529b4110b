/*
 * Holds serializable settings for telemetry devices and for the digital pins configured against
 * them. TelemetryFileSettings keeps two arrays, one of device settings and one of pin configs. Its
 * methods change either array by building a new one and swapping it in under a static lock, never
 * by editing in place. findDevice looks up a device by its uniqueID. TelemetryDeviceSettings
 * carries the address, port and timeouts, with defaults, plus SpriteBox settings, and gets a fresh
 * uniqueID each time one is constructed. DigitalPinControlConfig holds a pin's action, its pulse
 * options, and the label and colour for its high, low and unknown states.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelvoRix
{
    /// <summary>
    /// Radio ID and IP for a SpriteBox device. TelemetryDeviceSettings always starts with one set
    /// to ID 0 and an empty IP, which the constructor doc marks as broadcast.
    /// </summary>
    [Serializable]
    public class SpriteBoxTelemetrySettings
    {
        public uint radioID;
        public string ip;

        /// <param name="radioID"></param>
        /// <param name="ip">Use "" to broadcast</param>
        public SpriteBoxTelemetrySettings(uint radioID, string ip)
        {
            this.radioID = radioID;
            this.ip = ip;
        }
    }

    [Serializable]
    public class TelemetryDeviceSettings
    {
        /// <summary>
        /// Defaults used by the two shorter constructors: 5 s to connect, 2 s each to send and
        /// receive, and 1 s between polls.
        /// </summary>
        private static readonly double DEFAULT_CONNECT_TIMEOUT_SECS = 5.0;
        private static readonly double DEFAULT_SEND_TIMEOUT_SECS = 2.0;
        private static readonly double DEFAULT_RECIEVE_TIMEOUT_SECS = 2.0;
        private static readonly double DEFAULT_POLLING_FREQ_SECS = 1.0;

        /// <summary>
        /// Settings for the Sprite/Box type device
        /// </summary>
        public SpriteBoxTelemetrySettings spriteboxSettings;

        /// <summary>
        /// Unique indentifier for the Pin Controller.
        /// </summary>
        public string uniqueID;

        /// <summary>
        /// The type of telemetry device here.
        /// </summary>
        public TelemetryDeviceType deviceType;

        /// <summary>
        /// The friendly title for the controller
        /// </summary>
        public string friendlyName;

        /// <summary>
        /// The IP address of the Advantech Device
        /// </summary>
        public string ipaddress;

        /// <summary>
        /// The Port of the Advantech Device
        /// </summary>
        public int port;

        /// <summary>
        /// Seconds until timeout for connect command
        /// </summary>
        public double connectTimeoutSecs;

        /// <summary>
        /// Seconds until timeout for send command
        /// </summary>
        public double sendTimeoutSecs;

        /// <summary>
        /// Seconds until timeout for recieve command
        /// </summary>
        public double recieveTimeoutSecs;

        /// <summary>
        /// Seconds between tries to call the Advantech
        /// </summary>
        public double pollingFreqSecs;

        /// <summary>
        /// The type of Adam module that is plugged in and has these pins.  This must use the enums in
        /// PinController.cs
        /// </summary>
        public string adamType;

        /// <summary>
        /// Passes a null address and port 0, so the default timeouts apply. copy() starts from this
        /// constructor, so every copy gets a new uniqueID.
        /// </summary>
        public TelemetryDeviceSettings() : this(null, 0)
        {
        }

        public TelemetryDeviceSettings(string ipaddress, int port) : this (
            ipaddress,
            port,
            DEFAULT_CONNECT_TIMEOUT_SECS,
            DEFAULT_SEND_TIMEOUT_SECS,
            DEFAULT_RECIEVE_TIMEOUT_SECS,
            DEFAULT_POLLING_FREQ_SECS)
        {
        }

        public TelemetryDeviceSettings(string ipaddress, int port, double connectTimeoutSecs, 
            double sendTimeoutSecs, double recieveTimeoutSecs, double pollingFreqSecs)
        {
            // Makes a new GUID in "N" format (32 hex digits, no hyphens) for each instance, so two
            // settings objects never share an ID even when all other fields match.
            this.uniqueID = System.Guid.NewGuid().ToString("N");
            // Every instance starts with SpriteBox settings of radio ID 0 and an empty IP rather
            // than null.
            this.spriteboxSettings = new SpriteBoxTelemetrySettings(0, "");
            

            this.ipaddress = ipaddress;
            this.port = port;
            this.connectTimeoutSecs = connectTimeoutSecs;
            this.sendTimeoutSecs = sendTimeoutSecs;
            this.recieveTimeoutSecs = recieveTimeoutSecs;
            this.pollingFreqSecs = pollingFreqSecs;
            // adamType starts empty, not null. deviceType is never set here, so it keeps its
            // default, ADVANTECH, the first member; friendlyName stays null.
            this.adamType = "";
        }

        public string FriendlyName
        {
            get{ return this.friendlyName;}
            set{ this.friendlyName = value;}
        }

        /// <summary>
        /// The result has the connection, timing, Adam and device type fields copied, but it keeps
        /// its own new uniqueID, a null friendlyName and its own default SpriteBox settings.
        /// </summary>
        public TelemetryDeviceSettings copy()
        {
            TelemetryDeviceSettings instance = new TelemetryDeviceSettings();
            this.copyInto(instance);
            return instance;
        }

        /// <summary>
        /// Overwrites only these eight fields on the target; the target's uniqueID, friendlyName
        /// and spriteboxSettings stay as they were.
        /// </summary>
        public void copyInto(TelemetryDeviceSettings settings)
        {
            
            settings.ipaddress = this.ipaddress;
            settings.port = this.port;
            settings.connectTimeoutSecs = this.connectTimeoutSecs;
            settings.sendTimeoutSecs = this.sendTimeoutSecs;
            settings.recieveTimeoutSecs = this.recieveTimeoutSecs;
            settings.pollingFreqSecs = this.pollingFreqSecs;
            settings.adamType = this.adamType;
            settings.deviceType = this.deviceType;
        }

        /// <summary>
        /// These properties read and write the public fields directly, with no checks, so the field
        /// and the property always give the same value.
        /// </summary>
        public string IPAddress
        {
            get { return this.ipaddress; }
            set { this.ipaddress= value; }
        }

        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        public double ConnectTimeoutSecs
        {
            get { return this.connectTimeoutSecs; }
            set { this.connectTimeoutSecs = value; }
        }

        public double SendTimeoutSecs
        {
            get { return this.sendTimeoutSecs; }
            set { this.sendTimeoutSecs = value; }
        }

        public double RecieveTimeoutSecs
        {
            get { return this.recieveTimeoutSecs; }
            set { this.recieveTimeoutSecs = value; }
        }

        public double PollingFrequencySecs
        {
            get { return this.pollingFreqSecs; }
            set { this.pollingFreqSecs = value; }
        }

        public string AdamType
        {
            get { return this.adamType; }
            set { this.adamType = value; }
        }
    }

    [Serializable]
    public class TelemetryFileSettings
    {
        /// <summary>
        /// Kept as arrays for serialization. Add and remove methods replace the whole array, so a
        /// reference taken earlier still holds the old contents.
        /// </summary>
        public TelemetryDeviceSettings[] controllers; // used for settings
        public DigitalPinControlConfig[] digitalPinConfig; // used for settings
        /// <summary>
        /// The locks are static, so they serialize changes across all TelemetryFileSettings
        /// instances, not just one. Reads such as findDevice and the PinControllerSettings getter
        /// take no lock.
        /// </summary>
        private static readonly object controllersLock = new object();
        private static readonly object digitalPinConfigLock = new object();

        /// <summary>
        /// Starts with two empty arrays, so neither field is null.
        /// </summary>
        public TelemetryFileSettings() : this(new TelemetryDeviceSettings[0],new DigitalPinControlConfig[0]){}

        /// <summary>
        /// Scans the array in order with string ==, which compares text. It returns the first
        /// match, or null when nothing matches or the array is empty.
        /// </summary>
        public TelemetryDeviceSettings findDevice(string uniqueID)
        {
            foreach (TelemetryDeviceSettings device in controllers)
            {
                if (device.uniqueID == uniqueID)
                {
                    return device;
                }
            }
            return null;
        }

        public TelemetryFileSettings(
            TelemetryDeviceSettings[] settings, 
            DigitalPinControlConfig[] digitalPinConfig)
        {
            // Both arrays are required; a null for either throws before any field is assigned.
            if (settings == null)
            {
                throw new ArgumentNullException("Pin settings can't be null.");
            }
            if (digitalPinConfig == null)
            {
                throw new ArgumentNullException("Digital pin config cannot be null.");
            }
            // The pin-config array is kept by reference, not copied, so later edits to the
            // caller's array show up here.
            this.digitalPinConfig = digitalPinConfig;

            // Sets controllers first, so the field is never null.
            this.controllers = new TelemetryDeviceSettings[0];
            // Goes through the setter, which copies the input into a new array, so the caller's
            // array and this one are independent.
            PinControllerSettings = new List<TelemetryDeviceSettings>(settings);

        }

        /// <summary>
        /// Copies the array into a list and removes the first element equal to value. Neither
        /// element class overrides Equals, so this matches by reference identity. An absent value
        /// still yields a new array with the same contents; removing B from [A, B, B] gives [A, B].
        /// </summary>
        private T[] removeFromArray<T>(T value, T[] ary)
        {
            List<T> tmp = new List<T>(ary);
            tmp.Remove(value);
            return tmp.ToArray();
        }

        /// <summary>
        /// Appends to a copy and returns it. Duplicates are not checked, so adding the same
        /// instance twice stores it twice.
        /// </summary>
        private T[] addToArray<T>(T value, T[] ary)
        {
            List<T> tmp = new List<T>(ary);
            tmp.Add(value);
            return tmp.ToArray();
        }

        public void RemoveDigitalPinConfig(DigitalPinControlConfig config)
        {
            lock (digitalPinConfigLock)
            {
                this.digitalPinConfig = removeFromArray<DigitalPinControlConfig>(config, this.digitalPinConfig);
            }
        }

        public void RemoveTelemetryDeviceSettings(TelemetryDeviceSettings settings)
        {
            lock (controllersLock)
            {
                this.controllers = removeFromArray<TelemetryDeviceSettings>(settings, this.controllers);
            }
        }

        /// <summary>
        /// The getter returns a new list, so adding to that list does not change the stored
        /// settings; use AddTelemetryDeviceSettings or assign through the setter.
        /// </summary>
        public List<TelemetryDeviceSettings> PinControllerSettings
        {
            get
            {
                return new List<TelemetryDeviceSettings>(this.controllers);
            }
            set
            {
                // Copies value before taking the lock, so the lock covers only the swap. A null
                // value throws ArgumentNullException here and leaves controllers unchanged.
                List<TelemetryDeviceSettings> tmp = new List<TelemetryDeviceSettings>(value);
                lock (controllersLock)
                {
                    this.controllers = tmp.ToArray();
                }
            }
        }

        public void AddTelemetryDeviceSettings(TelemetryDeviceSettings settings)
        {
            lock (controllersLock)
            {
                this.controllers = addToArray<TelemetryDeviceSettings>(settings, this.controllers);
            }
        }

        /// <summary>
        /// Uses the pin-config lock, separate from the device lock, so a device change and a pin
        /// change do not wait on each other.
        /// </summary>
        public void AddDigitialPinSettings(DigitalPinControlConfig digitalPinControl) 
        {
            lock (digitalPinConfigLock)
            {
                this.digitalPinConfig = addToArray<DigitalPinControlConfig>(digitalPinControl, this.digitalPinConfig);
            }
        }
    }

    /// <summary>
    /// Settings for one digital pin: its number, the action to apply, pulse timing, the device it
    /// belongs to and the display for each state.
    /// </summary>
    [Serializable]
    public class DigitalPinControlConfig
    {
        public int pin;
        public TelemetryAction action;
        // Probably no longer needed as its really determined by the device type.
        // Does matter for discrete pins for Advantech.  Intput or Output?
        public TelemetryIOType ioType; 
        public PulseOptions pulseOptions;
        public PinState onState;
        public PinState offState;
        public PinState unknownState;
        public string FriendlyName;
        public string deviceID;

        /// <summary>
        /// Defaults are pin 0, an empty deviceID and the Toggle action. ioType is not set, so it
        /// stays Input, its first member.
        /// </summary>
        public DigitalPinControlConfig() 
        {
            pin = 0;
            deviceID = "";
            FriendlyName = "New Pin Control";
            pulseOptions = new PulseOptions();
            action = TelemetryAction.Toggle;
            // Currently other than having them in the pin config, these are not modified
            // by the Advanced Settings windows.
            unknownState = new PinState();
            // Each state gets its own new PinState, so changing the colour or text of one state
            // leaves the others alone.
            unknownState.stateColor = Color.Red;
            unknownState.stateText = "Unknown";
            onState = new PinState();
            onState.stateColor = Color.Green;
            onState.stateText = "High";
            offState = new PinState();
            offState.stateColor = Color.Gray;
            offState.stateText = "Low";
        }

    }
    /// <summary>
    /// Pulse settings for one pin; a new instance has pulseHighOrLow false and pulseTimeSecs of 0.1
    /// seconds.
    /// </summary>
    [Serializable]
    public class PulseOptions
    {
        public bool pulseHighOrLow;
        public double pulseTimeSecs; // time to wait between sending ON to OFF, or off to on (I forget which :)
        public PulseOptions() 
        {
            this.pulseHighOrLow = false;
            this.pulseTimeSecs = 0.1;
        }
    }
    /// <summary>
    /// Colour and label for one pin state. The defaults are white and empty text, which
    /// DigitalPinControlConfig replaces for its three states.
    /// </summary>
    [Serializable]
    public class PinState
    {
        public Color stateColor;
        public string stateText;
        public PinState() 
        {
            this.stateColor = Color.White;
            this.stateText = "";
        }
    }
}
