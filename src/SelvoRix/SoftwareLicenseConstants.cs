/*
 * Keys under which licence fields are stored in a decrypted licence dictionary, plus the serial
 * number value treated as unassigned. SetSoftwareLicense accepts a licence only when the
 * SERIAL_NUMBER key is present. Some stored strings differ from the constant names, such as
 * VERSION_NUMBER.
 */
namespace SelvoRix
{
    public class SoftwareLicenseConstants
    {
        public const string SERIAL_NUMBER = "SERIAL_NUMBER";
        public const string EXPIRATION_DATE = "EXPIRATION_DATE";
        public const string GATEWAY_CONNECTIONS = "GATEWAY_CONNECTIONS";
        public const string GPS_SUBSCRIBERS = "GPS_SUBSCRIBERS";
        public const string REVERSE_GEOCODING = "REVERSE_GEOCODING";
        public const string PROVUI_GPS = "PROVUI_GPS";
        public const string TELEMETRY = "TELEMETRY";
        public const string VOICE = "VOICE";
        public const string TEXT_MESSAGING = "TEXT_MESSAGING";
        public const string NOTES = "NOTES";
        public const string VERSION_NUMBER = "VERSION";
        public const string CALLBOX_SUBSCRIBERS = "CALLBOX";

        public const uint UNASSIGNED_SERIAL_NUMBER = 0;

    }
}
