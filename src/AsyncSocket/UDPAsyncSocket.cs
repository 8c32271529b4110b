/*
 * Wraps a UdpClient bound to one address and port and keeps one receive pending. The constructor
 * starts it, and each completion starts the next before raising OnReceiveData on a pool thread
 * with the bound address.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace AsyncSocket
{
    public delegate void OnUDPAsyncSocketReceiveDataDel(UDPAsyncSocket asyncSocket, byte[] data, IPEndPoint remoteEndPoint, IPAddress interfaceIP);

    /// <summary>
    /// A UDP socket bound to one address and port that raises each datagram it receives, on a
    /// pool thread. Broadcasts may be sent and received.
    /// </summary>
    public class UDPAsyncSocket : IDisposable
    {
        private readonly UdpClient udp;
        private readonly IPAddress interfaceIP;

        public event OnUDPAsyncSocketReceiveDataDel OnReceiveData;

        public UDPAsyncSocket(IPAddress interfaceIP, int port)
        {
            this.interfaceIP = interfaceIP;
            udp = new UdpClient();
            // Address reuse is set before Bind so other sockets can bind the same port.
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.EnableBroadcast = true;
            udp.Client.Bind(new IPEndPoint(interfaceIP, port));
            udp.BeginReceive(Received, null);
        }

        private void Received(IAsyncResult result)
        {
            IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            byte[] data;
            try
            {
                data = udp.EndReceive(result, ref remote);
                // The next receive is armed before the handler runs, so datagrams keep arriving
                // while it works.
                udp.BeginReceive(Received, null);
            }
            catch (ObjectDisposedException)
            {
                // After a close or a failed receive nothing is re-armed, so receiving stops for
                // good.
                return;
            }
            catch (SocketException)
            {
                return;
            }
            OnReceiveData?.Invoke(this, data, remote, interfaceIP);
        }

        public void Send(byte[] data, IPEndPoint destination)
        {
            udp.Send(data, data.Length, destination);
        }

        public void Dispose()
        {
            udp.Close();
        }
    }
}
