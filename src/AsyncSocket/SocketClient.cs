using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CustomSerializer;

namespace AsyncSocket
{
    /// <summary>
    /// A TCP connection that carries objects. Each frame is its length (4 bytes), a header id (2
    /// bytes), a kind (1 byte: message, reply or ping) and the object written by
    /// CompactSerializer. A request waiting for its reply is matched by header id; any other
    /// message is raised through OnReceiveMessage on the reading thread.
    /// </summary>
    public class SocketClient : ISocketConnection, IDisposable
    {
        private const byte KIND_MESSAGE = 0;
        private const byte KIND_REPLY = 1;
        private const byte KIND_PING = 2;

        private readonly object sendLock = new object();
        private readonly Dictionary<ushort, Action<object>> waiting = new Dictionary<ushort, Action<object>>();
        private Socket socket;
        private NetworkStream stream;
        private Timer keepAliveTimer;
        private int nextHeaderId;

        public event OnReceiveMessageDel OnReceiveMessage;

        public SocketClient()
        {
            Closed = true;
        }

        /// <summary>
        /// Wraps a socket that is already connected, such as one a listener accepted; onReceive
        /// gets its messages from the first one on.
        /// </summary>
        public SocketClient(Socket connected, OnReceiveMessageDel onReceive)
        {
            OnReceiveMessage += onReceive;
            Attach(connected);
        }

        public bool Closed { get; private set; }
        public DateTime LastRx { get; private set; }
        public DateTime LastTx { get; private set; }
        public IPEndPoint LocalEndPoint { get; private set; }
        public IPEndPoint RemoteEndPoint { get; private set; }

        /// <summary>
        /// Zero sends no pings; otherwise a ping goes out when nothing was sent for this long.
        /// </summary>
        public TimeSpan TransmitPingRate { get; set; }

        /// <summary>
        /// Zero keeps the connection however long it is silent; otherwise it is closed after this
        /// long without receiving.
        /// </summary>
        public TimeSpan DisconnectIfNoRecv { get; set; }

        /// <summary>
        /// Only the project's own format is spoken; the flag is kept for the interface.
        /// </summary>
        public bool UseProtobufProtocol { get; set; }

        /// <summary>
        /// Connects, waiting at most timeout; true when connected.
        /// </summary>
        public bool Connect(IPEndPoint endPoint, TimeSpan timeout)
        {
            Disconnect();
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult result = s.BeginConnect(endPoint, null, null);
                if (result.AsyncWaitHandle.WaitOne(timeout))
                {
                    s.EndConnect(result);
                    Attach(s);
                    return true;
                }
            }
            catch (SocketException)
            {
            }
            s.Close();
            return false;
        }

        /// <summary>
        /// Starts connecting and returns at once; IsConnected tells when it has worked.
        /// </summary>
        public void ConnectAsync(IPEndPoint endPoint, TimeSpan timeout)
        {
            ThreadPool.QueueUserWorkItem(state => Connect(endPoint, timeout));
        }

        public bool IsConnected()
        {
            return !Closed;
        }

        private void Attach(Socket connected)
        {
            socket = connected;
            socket.NoDelay = true;
            stream = new NetworkStream(socket, true);
            LocalEndPoint = (IPEndPoint)socket.LocalEndPoint;
            RemoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
            LastRx = LastTx = DateTime.UtcNow;
            Closed = false;
            keepAliveTimer = new Timer(KeepAlive, null, 1000, 1000);
            Thread reader = new Thread(Read);
            reader.IsBackground = true;
            reader.Name = "SocketClient " + RemoteEndPoint;
            reader.Start(stream);
        }

        private void KeepAlive(object state)
        {
            DateTime now = DateTime.UtcNow;
            if (DisconnectIfNoRecv > TimeSpan.Zero && now - LastRx > DisconnectIfNoRecv)
            {
                Disconnect(SocketError.TimedOut);
            }
            else if (TransmitPingRate > TimeSpan.Zero && now - LastTx > TransmitPingRate)
            {
                Send(new byte[0], 0, KIND_PING);
            }
        }

        private void Read(object state)
        {
            NetworkStream input = (NetworkStream)state;
            BinaryReader reader = new BinaryReader(input);
            try
            {
                while (true)
                {
                    int length = reader.ReadInt32();
                    ushort headerId = reader.ReadUInt16();
                    byte kind = reader.ReadByte();
                    byte[] payload = reader.ReadBytes(length);
                    if (payload.Length < length)
                    {
                        break;
                    }
                    LastRx = DateTime.UtcNow;
                    if (kind == KIND_PING)
                    {
                        continue;
                    }
                    object message = CompactSerializer.Deserialize(payload);
                    Action<object> callback = null;
                    if (kind == KIND_REPLY)
                    {
                        lock (waiting)
                        {
                            if (waiting.TryGetValue(headerId, out callback))
                            {
                                waiting.Remove(headerId);
                            }
                        }
                    }
                    if (callback != null)
                    {
                        callback(message);
                    }
                    else
                    {
                        OnReceiveMessage?.Invoke(this, message, headerId);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            if (input == stream)
            {
                Disconnect(SocketError.ConnectionReset);
            }
        }

        private bool Send(byte[] payload, ushort headerId, byte kind)
        {
            lock (sendLock)
            {
                if (Closed)
                {
                    return false;
                }
                try
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(payload.Length);
                    writer.Write(headerId);
                    writer.Write(kind);
                    writer.Write(payload);
                    writer.Flush();
                    LastTx = DateTime.UtcNow;
                    return true;
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
            Disconnect(SocketError.ConnectionReset);
            return false;
        }

        public void SendObject(object obj)
        {
            Send(CompactSerializer.Serialize(obj), NextHeaderId(), KIND_MESSAGE);
        }

        /// <summary>
        /// Sends obj under headerId; as a reply it completes the other side's wait for headerId.
        /// </summary>
        public void SendObject(object replyObj, ushort headerId, bool isReply)
        {
            Send(CompactSerializer.Serialize(replyObj), headerId, isReply ? KIND_REPLY : KIND_MESSAGE);
        }

        /// <summary>
        /// Null when no reply came within timeout or the connection is down.
        /// </summary>
        public object SendObjectToServerWait(object obj, TimeSpan timeout)
        {
            object reply = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                ushort headerId = Wait(obj, r => { reply = r; done.Set(); });
                if (!done.WaitOne(timeout))
                {
                    lock (waiting)
                    {
                        waiting.Remove(headerId);
                    }
                }
            }
            return reply;
        }

        /// <summary>
        /// The callback gets the reply on the reading thread; it is not called when none comes.
        /// </summary>
        public void SendObjectToServerWait(object obj, TimeSpan timeout, Action<object> callback)
        {
            ushort headerId = Wait(obj, callback);
            new Timer(state =>
            {
                lock (waiting)
                {
                    waiting.Remove(headerId);
                }
                ((Timer)state).Dispose();
            }).Change((long)timeout.TotalMilliseconds, Timeout.Infinite);
        }

        private ushort Wait(object obj, Action<object> callback)
        {
            ushort headerId = NextHeaderId();
            lock (waiting)
            {
                waiting[headerId] = callback;
            }
            Send(CompactSerializer.Serialize(obj), headerId, KIND_MESSAGE);
            return headerId;
        }

        private ushort NextHeaderId()
        {
            return (ushort)Interlocked.Increment(ref nextHeaderId);
        }

        /// <summary>
        /// Frames are written at once, so nothing is held back.
        /// </summary>
        public void Flush()
        {
        }

        public void Disconnect()
        {
            Disconnect(SocketError.Success);
        }

        public void Disconnect(SocketError reason)
        {
            lock (sendLock)
            {
                if (Closed)
                {
                    return;
                }
                Closed = true;
                keepAliveTimer.Dispose();
                stream.Close();
                stream = null;
            }
        }

        public void Dispose()
        {
            Disconnect(SocketError.Shutdown);
        }
    }
}
