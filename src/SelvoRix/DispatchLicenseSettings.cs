/*
 * Holds the values of one dispatch license. They are fixed at construction except VoiceOption,
 * which has a public setter. GPSOption is computed from two counts rather than stored, and
 * IsEqualTo compares the feature values without the identity fields.
 */
using System;

namespace SelvoRix
{
    public class DispatchLicenseSettings
    {
        public string LicenseId { get; private set; }
        public bool IsDemo { get; private set; }
        public int MaxConnections { get; private set; }
        public bool TelemetryOption { get; private set; }
        public int MaxGPSLicensedSubscribers { get; private set; }
        /// <summary>
        /// Derived rather than stored, so it follows both counts: zero GPS-licensed subscribers but
        /// two callbox subscribers still gives true, and only both being zero or less gives false.
        /// </summary>
        public bool GPSOption { get { return MaxGPSLicensedSubscribers > 0 || CallboxSubscribers > 0; } }
        public bool ReverseGeocoding { get; private set; }
        public bool VoiceOption { get; set; }
        public DateTime? ExpirationDate { get; private set; }
        public bool TextOption { get; private set; }
        public int CallboxSubscribers { get; private set; }
              
        public DispatchLicenseSettings(string licenseId, bool isDemo, int maxConnections, bool telemetry, int gpsLicensedSubscribers, bool reverseGeocoding, bool voiceOption, bool textOption, int callboxSubscriers, DateTime? expirationDate)
        {
            // For a demo license the given licenseId is ignored and the fixed id is stored in its
            // place.
            if (isDemo)
            {
                LicenseId = "DemoLicense";
            }
            else
            {
                LicenseId = licenseId;
            }
            ExpirationDate = expirationDate;
            IsDemo = isDemo;
            MaxConnections = maxConnections;
            TelemetryOption = telemetry;
            MaxGPSLicensedSubscribers = gpsLicensedSubscribers;
            VoiceOption = voiceOption;
            TextOption = textOption;
            ReverseGeocoding = reverseGeocoding;
            CallboxSubscribers = callboxSubscriers;
        }

        /// <summary>
        /// Leaves out LicenseId and ExpirationDate, so two licenses with different ids or expiry
        /// still count as equal when their options and limits match. GPSOption is covered through
        /// its two counts, and copy must not be null.
        /// </summary>
        public bool IsEqualTo(DispatchLicenseSettings copy)
        {
            return IsDemo == copy.IsDemo &&
                MaxConnections == copy.MaxConnections &&
                TelemetryOption == copy.TelemetryOption &&
                MaxGPSLicensedSubscribers == copy.MaxGPSLicensedSubscribers &&
                VoiceOption == copy.VoiceOption &&
                TextOption == copy.TextOption &&
                ReverseGeocoding == copy.ReverseGeocoding &&
                CallboxSubscribers == copy.CallboxSubscribers;
        }
    }
}
