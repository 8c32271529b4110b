/*
 * Listens on one UDP port of every local address through a single UDPAsyncSocket and sends
 * broadcasts to the broadcast address of each IPv4 adapter. Received datagrams pass straight to
 * OnReceiveData, with the inner socket as the sender. SendBroadcast works the addresses out again
 * on every call, so adapters that come up later are reached.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace AsyncSocket
{
    /// <summary>
    /// Listens on a UDP port of every address (0.0.0.0, so that broadcasts arrive on Linux too) and
    /// sends broadcasts out of every IPv4 adapter, loopback included.
    /// </summary>
    public class AllAdapterBroadcastSocket : IDisposable
    {
        private readonly UDPAsyncSocket socket;

        public event OnUDPAsyncSocketReceiveDataDel OnReceiveData;

        public AllAdapterBroadcastSocket(int port)
        {
            socket = new UDPAsyncSocket(IPAddress.Any, port);
            // The lambda reads this object's event each time it fires, so handlers attached after
            // construction still get every datagram.
            socket.OnReceiveData += (s, data, remote, ip) => OnReceiveData?.Invoke(s, data, remote, ip);
        }

        /// <summary>
        /// Sends data to the broadcast address of each adapter, at port.
        /// </summary>
        public void SendBroadcast(byte[] data, int port)
        {
            foreach (IPAddress broadcast in GetBroadcastAddresses())
            {
                try
                {
                    // A send error on one address is swallowed so the remaining addresses are
                    // still tried.
                    socket.Send(data, new IPEndPoint(broadcast, port));
                }
                catch (SocketException)
                {
                }
            }
        }

        private static IEnumerable<IPAddress> GetBroadcastAddresses()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Adapters that are not up are skipped, but a loopback adapter is kept whatever
                // its status.
                if (adapter.OperationalStatus != OperationalStatus.Up && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork && address.IPv4Mask != null)
                    {
                        byte[] ip = address.Address.GetAddressBytes();
                        byte[] mask = address.IPv4Mask.GetAddressBytes();
                        for (int i = 0; i < ip.Length; i++)
                        {
                            ip[i] = (byte)(ip[i] | ~mask[i]);
                        }
                        yield return new IPAddress(ip);
                    }
                }
            }
        }

        public void Dispose()
        {
            socket.Dispose();
        }
    }
}
