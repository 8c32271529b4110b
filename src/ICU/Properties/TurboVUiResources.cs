/*
 * Gives typed access to named strings in the TurboVUi.Properties.Resources resource set embedded
 * in this assembly: help texts for the gateway settings and display names of RTP encodings. Each
 * property looks its string up again on every read, so the result follows the current UI culture.
 */
using System.Resources;

namespace TurboVUi.Properties
{
    /// <summary>
    /// The help texts and RTP encoding names of the gateway settings window (TurboVUiResources.resx).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the manifest name of the embedded resources. The manager loads
        /// resource sets on the first lookup and caches them per culture.
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager("TurboVUi.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Each key string is written out separately from its property name, so the two must be
        /// changed together. GetString returns null for a key the resources lack.
        /// </summary>
        internal static string USB_interface_port { get { return resourceManager.GetString("USB_interface_port"); } }
        internal static string NTP_server { get { return resourceManager.GetString("NTP_server"); } }
        internal static string Channel_Rename { get { return resourceManager.GetString("Channel_Rename"); } }
        internal static string Show_Hide_All_Zones { get { return resourceManager.GetString("Show_Hide_All_Zones"); } }
        internal static string IP_address_select { get { return resourceManager.GetString("IP_address_select"); } }
        internal static string Network_Subnet { get { return resourceManager.GetString("Network_Subnet"); } }
        internal static string Network_gateway { get { return resourceManager.GetString("Network_gateway"); } }
        internal static string Enable_DHCP { get { return resourceManager.GetString("Enable_DHCP"); } }
        internal static string DNS_server { get { return resourceManager.GetString("DNS_server"); } }
        internal static string Online_status { get { return resourceManager.GetString("Online_status"); } }
        internal static string Offline_status { get { return resourceManager.GetString("Offline_status"); } }
        internal static string Digital_Online_Status { get { return resourceManager.GetString("Digital_Online_Status"); } }
        internal static string Digital_Horn_Alert { get { return resourceManager.GetString("Digital_Horn_Alert"); } }
        internal static string Enable_GPS_feature { get { return resourceManager.GetString("Enable_GPS_feature"); } }
        internal static string Poll_Rate { get { return resourceManager.GetString("Poll_Rate"); } }
        internal static string ARS_Refresh { get { return resourceManager.GetString("ARS_Refresh"); } }
        /// <summary>
        /// The RTPEncoding_ strings name encodings for display. Like the help texts, they are read
        /// for the current UI culture, falling back to the neutral resources.
        /// </summary>
        internal static string RTPEncoding_Ulaw { get { return resourceManager.GetString("RTPEncoding_Ulaw"); } }
        internal static string RTPEncoding_G722 { get { return resourceManager.GetString("RTPEncoding_G722"); } }
        internal static string RTPEncoding_Opus_1 { get { return resourceManager.GetString("RTPEncoding_Opus_1"); } }
        internal static string RTPEncoding_Opus_2 { get { return resourceManager.GetString("RTPEncoding_Opus_2"); } }
        internal static string RTPEncoding_PCMU { get { return resourceManager.GetString("RTPEncoding_PCMU"); } }
        internal static string RTPEncoding_Dynamic { get { return resourceManager.GetString("RTPEncoding_Dynamic"); } }
    }
}
