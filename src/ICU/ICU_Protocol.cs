/*
 * Talks to devices over two paths: a TCP request and reply through SocketClient, with a fallback
 * to a CRC-prefixed UDP broadcast whose replies arrive on the broadcast listener's receive
 * callback. Discovery broadcasts a probe, sleeps one second while TryParseData collects
 * ICUProbeResponse objects with duplicate MACs dropped, then returns a snapshot of the list.
 * Request methods fill common fields on the message by reflection and go through SendIcuMessage.
 * SendIcuMessage shares udpResponseType, udpResponseObject and udpResponseEvent with the receive
 * callback, which uses them to hand a matching UDP reply back to the waiting caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

using CustomSerializer;
using TurboVUi;

using Shared;

using AsyncSocket;


namespace ICU
{
    public class ICU_Protocol
    {
        /// <summary>
        /// Both receives broadcasts on ICUPortRx and sends them; stays null when not requested or
        /// when opening fails, and then every UDP send returns false.
        /// </summary>
        AllAdapterBroadcastSocket udpRecv;

        SocketClient tcpClient;

        /// <summary>
        /// Replaced on each discovery and filled from the receive callback, always under the lock
        /// on typeof(ICU_Protocol).
        /// </summary>
        List<ICUProbeResponse> probeResponses;

        /// <summary>
        /// Reply handoff: the UDP reply accepted for the pending request, the type that request
        /// expects, and the event set when such a reply arrives.
        /// </summary>
        Object udpResponseObject;
        Type udpResponseType;
        ManualResetEvent udpResponseEvent;

        /// <summary>
        /// A failure to open the listener is reported in two message boxes rather than thrown,
        /// leaving only the TCP path.
        /// </summary>
        public ICU_Protocol(bool createBroadcastListener = true)
        {
            probeResponses = new List<ICUProbeResponse>();
            udpResponseObject = null;
            udpResponseType = null;
            udpResponseEvent = new ManualResetEvent(false);

            // create TCP client
            tcpClient = new SocketClient();

            // create UDP listener
            if(createBroadcastListener)
            {
                try
                {
                    udpRecv = new AllAdapterBroadcastSocket((int)ICU_Global.ICUPortRx);
                    udpRecv.OnReceiveData += new OnUDPAsyncSocketReceiveDataDel(udpRecv_OnReceiveData);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error listening on socket -- " + ICU_Global.ICUPortRx.ToString());
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Sender and interface are ignored; only the payload is parsed.
        /// </summary>
        void udpRecv_OnReceiveData(UDPAsyncSocket asyncSocket, byte[] data, IPEndPoint remoteEndPoint, IPAddress interfaceIP)
        {
            TryParseData(data);
        }

        /// <summary>
        /// udpRecv is null when the listener was not created, hence its check.
        /// </summary>
        public void Close()
        {
            if (tcpClient != null)
                tcpClient.Disconnect(SocketError.Shutdown);
            if (udpRecv != null)
                udpRecv.Dispose();
        }

        /// <summary>
        /// Uses a fixed one-second collection window; replies that arrive later go into the list
        /// that the next call replaces.
        /// </summary>
        public ICUProbeResponse[] GetAllProbeResponses()
        {
            // clear list
            lock (typeof(ICU_Protocol))
            {
                // Replaced under the same lock that AddProbeResponse takes, so the callback never
                // adds to a list that is being swapped.
                probeResponses = new List<ICUProbeResponse>();
            }

            // send probe
            ICUProbe probe = new ICUProbe();
            probe.CTIProtocolId = 0;
            probe.CTIProtocolVersion = 0;
            // With no listener nothing is sent and the result is an empty array after the wait.
            SendUdpBroadcast(probe);
            

            // wait for responses
            Thread.Sleep(1000);

            return probeResponses.ToArray();
        }

  
        /// <summary>
        /// Returns null when the dialog is closed with anything other than OK; otherwise it
        /// forwards the entered password.
        /// </summary>
        public ICUGetSettingsResponse GetSettings(String ip, String mac, bool refreshLicenseStatus)
        {
            /* Show login dialog */
            LoginPasswordForm prompt = new LoginPasswordForm();
            if (prompt.ShowDialog() != DialogResult.OK)
            {                
                return null;
            }
            else
            {
                return GetSettings(ip, mac, prompt.Password, refreshLicenseStatus);
            }
        }

        public ICUGetSettingsResponse GetSettings(String ip, String mac, String pass, bool refreshLicenseStatus)
        {
            return SendIcuMessage<ICUGetSettingsResponse>(ip, mac, pass, new ICUGetSettings(),
                TimeSpan.FromSeconds(5), refreshLicenseStatus);
        }

        public ICUSetSettingsResponse SetSettings(String ip, String mac, String pass, ICUSetSettings request)
        {
            return SendIcuMessage<ICUSetSettingsResponse>(ip, mac, pass, request,
                TimeSpan.FromSeconds(5), false);
        }

        public bool ResetGateway(String ip, String mac, String pass)
        {
            // The restart request reuses ICUSetSettingsResponse as its reply type; it succeeds
            // only if a reply arrives and its error is NONE.
            ICUSetSettingsResponse response = SendIcuMessage<ICUSetSettingsResponse>(ip, mac, pass,
                new ICURestartGatewayRequest(), TimeSpan.FromSeconds(2), false);

            return response != null && response.error == ICU_ERROR.NONE;
        }
        
        public bool StartSambaRequest(String ip, String mac, String pass)
        {
            ICUSetSettingsResponse response = SendIcuMessage<ICUSetSettingsResponse>(ip, mac, pass,
                new ICUStartSambaRequest(), TimeSpan.FromSeconds(2), false);

            return response != null && response.error == ICU_ERROR.NONE;
        }

        public bool StartFileWebServerRequest(String ip, String mac, String pass)
        {
            ICUSetSettingsResponse response = SendIcuMessage<ICUSetSettingsResponse>(ip, mac, pass,
                new ICUStartFileWebServerRequest(), TimeSpan.FromSeconds(2), false);

            return response != null && response.error == ICU_ERROR.NONE;
        }




        /// <summary>
        /// Tries TCP first, then a UDP broadcast only when mac is non-empty, and returns default(T)
        /// when neither yields a T. The message needs public fields with the names set below, or
        /// SetField throws. Worst case this takes one second plus waitTimeout twice.
        /// </summary>
        T SendIcuMessage<T>(String ip, String mac, String pass, Object message,
            TimeSpan waitTimeout, bool refreshLicenseStatus)
        {
            SetField(message, "CTIProtocolId", 0);
            SetField(message, "CTIProtocolVersion", 0);
            SetField(message, "DestMAC", mac);
            SetField(message, "Password", pass);
            if (refreshLicenseStatus)
            {
                SetField(message, "RefreshLicenseStatus", true);
            }

            // send as TCP and wait for response
            tcpClient.ConnectAsync(new IPEndPoint(IPAddress.Parse(ip), (int)ICU_Global.ICUPortTx),
                TimeSpan.FromSeconds(1));
            // The fixed one-second sleep gives the asynchronous connect, whose timeout is also one
            // second, time to finish before IsConnected is checked.
            Thread.Sleep(1000);
            if (tcpClient.IsConnected())
            {
                object resp = tcpClient.SendObjectToServerWait(message, waitTimeout);
                tcpClient.Disconnect();
                // A null reply or one of another type falls through to the UDP attempt.
                if (resp != null && resp is T)
                    return (T)resp;
            }

            // send as broadcast UDP and wait for response
            if (!String.IsNullOrEmpty(mac))
            {
                // clear response variables
                udpResponseObject = null;
                // The type is set before sending so the callback can recognise the reply; Set then
                // Reset releases any earlier waiter and leaves the event unsignaled for this wait.
                udpResponseType = typeof(T);
                udpResponseEvent.Set();
                udpResponseEvent.Reset();

                // if the message sent ok, wait for response
                if (SendUdpBroadcast(message))
                {
                    bool ok = udpResponseEvent.WaitOne(waitTimeout);
                    // Read whether or not the wait timed out; the type check below rejects a
                    // missing reply.
                    object resp = this.udpResponseObject;
                    if (resp != null && resp is T)
                    {
                        return (T)resp;
                    }
                }
            }

            return default(T);
        }
        
        /// <summary>
        /// Convert.ChangeType adapts the value to the field's type, e.g. int 0 into a byte field,
        /// and throws if it cannot.
        /// </summary>
        void SetField(Object obj, String field, Object val)
        {
            FieldInfo fieldInfo = obj.GetType().GetField(field);
            Object convertedVal = Convert.ChangeType(val, fieldInfo.FieldType);
            fieldInfo.SetValue(obj, convertedVal);
        }

        /// <summary>
        /// Frame layout: four CRC32 bytes of the serialized body, in BitConverter's machine byte
        /// order, then the body. Returns false when there is no listener or the send throws.
        /// </summary>
        bool SendUdpBroadcast(Object obj)
        {
            if (udpRecv != null)
            {
                byte[] data = CompactSerializer.Serialize(obj);
                byte[] checkedData = BitConverter.GetBytes(Crc32.ComputeChecksum(data));
                List<byte> send = new List<byte>();
                send.AddRange(checkedData);
                send.AddRange(data);

                try
                {
                    udpRecv.SendBroadcast(send.ToArray(), (int)ICU_Global.ICUPortTx);
                    return true;
                }
                catch { }
            }

            return false;
        }

        /// <summary>
        /// Undoes the frame built by SendUdpBroadcast; a frame is dropped if it is shorter than
        /// four bytes, its checksum mismatches or it fails to deserialize.
        /// </summary>
        void TryParseData(byte[] data)
        {
            if (data == null || data.Length < 4)
                return;

            // The first four bytes are read back in the same byte order that BitConverter used
            // when sending.
            uint icuCRC = (uint)BitConverter.ToInt32(data, 0);


            List<byte> list = new List<byte>(data);
            list.RemoveRange(0, 4);
            data = list.ToArray();

            if (Crc32.ComputeChecksum(data) == icuCRC)
            {
                object resp;
                try
                {
                    resp = CompactSerializer.Deserialize(data);
                }
                catch
                {
                    return;
                }

                if (resp == null)
                    return;

                // Any reply of the expected type is accepted, whichever device sent it.
                if (udpResponseType != null &&
                    udpResponseType.Equals(resp.GetType()))
                {
                    udpResponseObject = resp;
                    udpResponseEvent.Set();
                }

                // A probe response is collected even when it also satisfied a pending request.
                if (resp is ICUProbeResponse)
                {
                    AddProbeResponse((ICUProbeResponse)resp);
                }
            }
        }

        /// <summary>
        /// Deduplicates by MAC: a second reply from the same MAC is ignored, and replies without
        /// NetworkInfo are never added.
        /// </summary>
        void AddProbeResponse(ICUProbeResponse resp)
        {
            lock (typeof(ICU_Protocol))
            {
                if (probeResponses != null && resp.NetworkInfo != null)
                {
                    // look for repeats, if we find one, return
                    foreach (ICUProbeResponse other in probeResponses)
                    {
                        if (other.NetworkInfo != null &&
                            other.NetworkInfo.MACAddress == resp.NetworkInfo.MACAddress)
                            return;
                    }

                    // if we got here, no dupes were found, add it
                    probeResponses.Add(resp);
                }
            }
        }
    }
}
