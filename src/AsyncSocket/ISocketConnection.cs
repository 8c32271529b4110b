/*
 * Declares the members a socket connection exposes: its endpoint and activity-time properties, an
 * event for received messages, and sending either without waiting or with a timeout that yields
 * the result by return value or callback.
 */
using System;
using System.Net;
using System.Net.Sockets;


namespace AsyncSocket {
    public interface ISocketConnection {

        bool Closed { get; }
        TimeSpan DisconnectIfNoRecv { get; set; }
        DateTime LastRx { get; }
        DateTime LastTx { get; }
        IPEndPoint LocalEndPoint { get; }
        IPEndPoint RemoteEndPoint { get; }
        TimeSpan TransmitPingRate { get; set; }
        bool UseProtobufProtocol { get; set; }

        event OnReceiveMessageDel OnReceiveMessage;
        void Dispose();
        void SendObject(object obj);
        void SendObject(object replyObj, ushort headerId, bool isReply);
        /// <summary>
        /// The callback overload below hands its result to an Action instead of returning it.
        /// </summary>
        object SendObjectToServerWait(object obj, TimeSpan timeout);
        void SendObjectToServerWait(object obj, TimeSpan timeout, Action<object> callback);
        void Flush();
    }
}
