/*
 * Converts a license between an in-memory object and an encrypted byte blob.
 * SoftwareLicenseSerializer flattens a SoftwareLicenseFile into string key/value pairs, serializes
 * that dictionary with DataUtil and encrypts it. SoftwareLicenseFileReader reverses these steps:
 * it decrypts, deserializes back to a dictionary and parses each key into a typed field. Both
 * sides must use the same key strings and the same encryption key. Reading yields null for a
 * missing file or an undeserializable payload, while missing or malformed single entries fall back
 * to defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.IO;
using TurboVUi;
using System.Xml.Serialization;


namespace SelvoRix
{
    /// <summary>
    /// Holds license values; the setters are private, so every value is fixed by the constructor.
    /// </summary>
    public class SoftwareLicenseFile
    {
        public LicenseVersionNumber VersionNumber { get; private set; }

        /// <summary>
        /// A serial number of zero counts as none, which is what the parameterless constructor
        /// produces.
        /// </summary>
        public bool HasSerialNumber
        {
            get
            {
                return SerialNumber != 0;
            }
        }

        public uint GPSSubscribers { get; private set; }
        public bool ReverseGeocoding { get; private set; }
        public uint MaxGatewayConnections { get; private set; }
        public uint SerialNumber { get; private set; }
        public bool Voice { get; private set; }
        public bool ProVUiGPS { get; private set; }
        public DateTime? ExpirationDate { get; private set; }
        public bool Telemetry { get; private set; }
        public bool TextMessaging { get; private set; }
        public string Notes { get; private set; }
        public uint CallboxSubscribers { get; private set; }

        public SoftwareLicenseFile() : this(0) { }
        /// <summary>
        /// Chains to the full constructor with every feature off or zero, no expiration, empty
        /// notes and the pre-7 version.
        /// </summary>
        public SoftwareLicenseFile(uint serialNumber)
            : this(serialNumber, 0, false,  0, false, false, false, false, 0, null, "", LicenseVersionNumber.LessThan7) { }

        /// <summary>
        /// Parameters are positional and several adjacent ones are bools (voice, provuiGPS,
        /// textMessaging, telemetry), so callers must match this exact order.
        /// </summary>
        public SoftwareLicenseFile(uint serialNumber, uint gpsSubscribrs, bool reverseGeocoding, uint maxConnections,
                                    bool voice, bool provuiGPS, bool textMessaging, bool telemetry, uint callboxes,
                                    DateTime? expiration, string notes, LicenseVersionNumber versionNumber)
        {
            SerialNumber = serialNumber;
            GPSSubscribers = gpsSubscribrs;
            ReverseGeocoding = reverseGeocoding;
            MaxGatewayConnections = maxConnections;
            Voice = voice;
            ProVUiGPS = provuiGPS;
            TextMessaging = textMessaging;
            Telemetry = telemetry;
            CallboxSubscribers = callboxes;
            ExpirationDate = expiration;
            Notes = notes;
            VersionNumber = versionNumber;
        }
    }

    public class SoftwareLicenseFileReader
    {
        public SoftwareLicenseFileReader()
        {
        }

        /// <summary>
        /// A missing file gives null rather than an exception; otherwise the bytes go to the
        /// byte-array overload.
        /// </summary>
        public SoftwareLicenseFile Read(String filepath, string encryptionKey)
        {
            if (File.Exists(filepath))
            {
                byte[] data = File.ReadAllBytes(filepath);
                return Read(data, encryptionKey);
            }

            return null;
        }


        public SoftwareLicenseFile Read(byte[] encData, string encryptionKey)
        {
            //decrypt
            byte[] decrypted = DataUtil.Decrypt(encData, encryptionKey);

            //deserialize bytes into dictionary
            Dictionary<string, string> dict = null;
            // Any exception from deserializing or from the cast to a string dictionary leaves dict
            // null, so the method returns null.
            try
            {
                dict = (Dictionary<string, string>)DataUtil.Deserialize(decrypted);
            }
            catch (Exception)
            {
                //bad data
            }

            if (dict != null)
            {
                // Each key is parsed on its own: an absent or unparsable entry takes the default
                // given here, so a partial dictionary still yields a license.
                uint serialNumber = parseUInt(dict, "SERIAL_NUMBER", 0);
                uint gpsSubScribers = parseUInt(dict, "GPS_SUBSCRIBERS", 0);
                bool reverseGeocoding = parseBool(dict, "REVERSE_GEOCODING", false);
                uint callboxes = parseUInt(dict, "CALLBOX", 0);
                uint maxConnections = parseUInt(dict, "GATEWAY_CONNECTIONS", 0);
                bool voice = parseBool(dict, "VOICE", false);
                bool textMsgs = parseBool(dict, "TEXT_MESSAGING", false);
                bool telemetry = parseBool(dict, "TELEMETRY", false);
                bool provuiGPS = parseBool(dict, "PROVUI_GPS", false);
                string notes = parseString(dict, "NOTES", "");
                // DateTime.MaxValue is the default so that an absent expiration can be recognised
                // and turned into null below.
                DateTime? expirationDate = parseDateTime(dict, "EXPIRATION_DATE", DateTime.MaxValue);
                int licenseVersion = parseInt(dict, "VERSION", -1);

                // The cast does not check range: -1 gives LessThan7, 8 gives Version8, and 9 gives
                // an unnamed enum value.
                LicenseVersionNumber versionNumber = (LicenseVersionNumber)licenseVersion;

                // A stored date that parses to exactly DateTime.MaxValue is also treated as no
                // expiration.
                if (expirationDate == DateTime.MaxValue)
                    expirationDate = null;

                return new SoftwareLicenseFile(serialNumber, gpsSubScribers, reverseGeocoding, maxConnections, 
                                                voice, provuiGPS, textMsgs, telemetry, 
                                                callboxes, expirationDate, notes, versionNumber);
            }

            return null;
        }

        /// <summary>
        /// DateTime.Parse uses the current culture, as does the serializer's ToString, so a blob
        /// read under a different culture may fall back to the default.
        /// </summary>
        private DateTime parseDateTime(Dictionary<string, string> dict, string key, DateTime defaultValue)
        {
            if (dict.ContainsKey(key))
            {
                string val = dict[key];
                try
                {
                    return DateTime.Parse(val);
                }
                catch { }
            }

            return defaultValue;
        }

        private string parseString(Dictionary<string, string> dict, string key, string defaultValue)
        {
            if (dict.ContainsKey(key))
            {
                return dict[key];
            }
            return defaultValue;
        }

        /// <summary>
        /// bool.Parse accepts True or False in any case, which covers the strings bool.ToString
        /// writes.
        /// </summary>
        private bool parseBool(Dictionary<string, string> dict, string key, bool defaultValue)
        {
            if (dict.ContainsKey(key))
            {
                try
                {
                    return bool.Parse(dict[key]);
                }
                catch { }
            }
            return defaultValue;
        }

        private int parseInt(Dictionary<string, string> dict, string key, int defaultValue)
        {
            if (dict.ContainsKey(key))
            {
                string val = dict[key];
                try
                {
                    return int.Parse(val);
                }
                catch { }
            }
            return defaultValue;
        }

        /// <summary>
        /// Negative or too-large text such as -5 or 4294967296 throws inside uint.Parse and is
        /// caught, giving the default.
        /// </summary>
        private uint parseUInt(Dictionary<string, string> dict, string key, uint defaultValue)
        {
            if (dict.ContainsKey(key))
            {
                string val = dict[key];
                try
                {
                    return uint.Parse(val);
                }
                catch { }
            }

            return defaultValue;
        }
    }

    /// <summary>
    /// Writes the same keys the reader looks up; a key renamed on one side only is read back as its
    /// default.
    /// </summary>
    public class SoftwareLicenseSerializer
    {
        public byte[] Serialize(SoftwareLicenseFile licenseFile, string encodeKey)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            // Leaving out the key for a null expiration makes the reader fall back to MaxValue and
            // map it back to null.
            if (licenseFile.ExpirationDate != null)
            {
                dict["EXPIRATION_DATE"] = licenseFile.ExpirationDate.Value.ToString();
            }

            dict["SERIAL_NUMBER"] = licenseFile.SerialNumber.ToString();
            dict["PROVUI_GPS"] = licenseFile.ProVUiGPS.ToString();
            dict["NOTES"] = licenseFile.Notes;
            dict["TELEMETRY"] = licenseFile.Telemetry.ToString();
            dict["TEXT_MESSAGING"] = licenseFile.TextMessaging.ToString();
            dict["VOICE"] = licenseFile.Voice.ToString();
            dict["GPS_SUBSCRIBERS"] = licenseFile.GPSSubscribers.ToString();
            dict["REVERSE_GEOCODING"] = licenseFile.ReverseGeocoding.ToString();
            dict["CALLBOX"] = licenseFile.CallboxSubscribers.ToString();
            dict["GATEWAY_CONNECTIONS"] = licenseFile.MaxGatewayConnections.ToString();
            // The enum is stored as its integer, so LessThan7 becomes -1, which parseInt reads
            // back and the reader casts to the same member.
            dict["VERSION"] = ((int)licenseFile.VersionNumber).ToString();

            // Serializing then encrypting is the exact reverse of the reader's
            // decrypt-then-deserialize, and the reader needs the same key string.
            byte[] serialized = DataUtil.Serialize(dict);
            byte[] encrypted = DataUtil.Encrypt(serialized, encodeKey);
            return encrypted;
        }
    }
}
