using System.Net;

namespace Shared
{
    /// <summary>
    /// Reads the "address[:port]" text the settings hold for a network end point.
    /// </summary>
    public static class IPEndPointParser
    {
        /// <summary>
        /// Parses "192.168.1.20:48222", "192.168.1.20" (taking defaultPort) or a bracketed IPv6
        /// address with a port, "[::1]:48222". On success endPoint is set and true returned; on
        /// failure (empty text, no address, bad port) endPoint is left as it was.
        /// </summary>
        public static bool TryParse(string text, int defaultPort, ref IPEndPoint endPoint)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            string host = text.Trim();
            int port = defaultPort;
            int colon = host.LastIndexOf(':');
            // A single colon ends an IPv4 address; a bare IPv6 address has several and no port.
            if (colon > 0 && (host.IndexOf(':') == colon || (host.StartsWith("[") && host[colon - 1] == ']')))
            {
                if (!int.TryParse(host.Substring(colon + 1), out port) || port < IPEndPoint.MinPort || port > IPEndPoint.MaxPort)
                {
                    return false;
                }
                host = host.Substring(0, colon);
            }
            IPAddress address;
            if (!IPAddress.TryParse(host.Trim('[', ']'), out address))
            {
                return false;
            }
            endPoint = new IPEndPoint(address, port);
            return true;
        }
    }
}
