/*
 * Holds an immutable pair of IP address and port that is parsed from and printed as "address:port"
 * text and compared by value.
 */
using System;
using System.Net;

namespace TurboVUi
{
    /// <summary>
    /// A gateway's address and port, written "address:port".
    /// </summary>
    public class TurboVUiEndPoint
    {
        public TurboVUiEndPoint(IPAddress address, int port)
        {
            Address = address;
            Port = port;
        }

        public IPAddress Address { get; private set; }
        public int Port { get; private set; }

        /// <summary>
        /// Reads "address:port"; throws FormatException for anything else.
        /// </summary>
        public static TurboVUiEndPoint Parse(string text)
        {
            int colon = text == null ? -1 : text.LastIndexOf(':');
            if (colon < 0)
            {
                throw new FormatException("Not an address:port: " + text);
            }
            // IPAddress.Parse and int.Parse throw on a bad address or port part.
            return new TurboVUiEndPoint(IPAddress.Parse(text.Substring(0, colon)), int.Parse(text.Substring(colon + 1)));
        }

        public bool IsEqualTo(TurboVUiEndPoint other)
        {
            // Addresses are compared with Equals, so two separately parsed copies of the same
            // address match.
            return other != null && other.Address.Equals(Address) && other.Port == Port;
        }

        public IPEndPoint ToIPEndPoint()
        {
            return new IPEndPoint(Address, Port);
        }

        public override string ToString()
        {
            return Address + ":" + Port;
        }
    }
}
