/*
 * Copies one gateway client's login reply, addresses, connection flags, licence position and
 * shared console switches into read-only values when it is built. Later changes to the client do
 * not show here, so a fresh snapshot must be built to see them. Value equality over the copied
 * fields lets an old snapshot be compared with a new one.
 */
using System;
using System.Linq;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// A snapshot of one gateway's connection for display. Two snapshots with the same values are
    /// equal, so a list can keep rows whose gateway did not change.
    /// </summary>
    public class GatewayStatusInfo
    {
        /// <summary>
        /// Client, its LoginReply and PrimaryHost must be non-null because their members are read
        /// directly. SecondaryHost may be null and then becomes an empty string.
        /// </summary>
        public GatewayStatusInfo(ClientHolder clientHolder, IClientManagerReadOnlyInterface clientManager)
        {
            ClientHolder = clientHolder;
            Client = clientHolder.Client;
            LoginReply reply = Client.LoginReply;
            LoginReply = reply.response;
            GatewayName = Client.GatewayName;
            GatewayMajVers = reply.MajorVersion;
            GatewayMinVers = reply.MinorVersion;
            GatewayBuildVers = reply.BuildVersion;
            RadioFirmwareVersion = reply.RadioFirmwareVersion;
            GatewayTime = reply.GatewayTime;
            Address = Client.PrimaryHost.ToString();
            SecondaryAddress = Client.SecondaryHost == null ? "" : Client.SecondaryHost.ToString();
            IsConnected = Client.IsConnected();
            IsRadioConnected = Client.IsRadioConnected;
            RequiresSaving = clientHolder.Settings == null;
            // The licence position is the holder's index in the manager's enumeration order. With
            // LicensedConnections 2, holders at index 0 and 1 may connect and index 2 may not. A
            // holder that is not found gives -1, which is below any non-negative count.
            int index = Array.IndexOf(clientManager.GetAllClientHolders().ToArray(), clientHolder);
            AllowToConnect = index < clientManager.LicensedConnections;
            // Creates the shared switches on first use, so a gateway never touched reports the
            // defaults: recording and texts allowed, not muted.
            SharedClientProperties props = SharedClientProperties.GetProperties(Client);
            AllowRecording = props.AllowRecording;
            VolumeMuted = props.VolumeMuted;
            AllowTexts = props.AllowTexts;
        }

        public ClientHolder ClientHolder { get; private set; }
        public TurboVUi_Gateway_Client Client { get; private set; }
        public LOGIN_REPLY LoginReply { get; private set; }
        public string GatewayName { get; private set; }
        public int GatewayMajVers { get; private set; }
        public int GatewayMinVers { get; private set; }
        public int GatewayBuildVers { get; private set; }
        public string RadioFirmwareVersion { get; private set; }
        public DateTime GatewayTime { get; private set; }

        /// <summary>
        /// The configured primary address, "address:port".
        /// </summary>
        public string Address { get; private set; }
        public string SecondaryAddress { get; private set; }
        public bool IsConnected { get; private set; }
        public bool IsRadioConnected { get; private set; }

        /// <summary>
        /// The gateway is not in the saved settings yet.
        /// </summary>
        public bool RequiresSaving { get; private set; }

        /// <summary>
        /// The licence covers this gateway.
        /// </summary>
        public bool AllowToConnect { get; private set; }
        public bool AllowRecording { get; private set; }
        public bool VolumeMuted { get; private set; }
        public bool AllowTexts { get; private set; }

        /// <summary>
        /// Compares every snapshot value except ClientHolder, so two snapshots with identical
        /// values are equal even if taken at different times.
        /// </summary>
        public override bool Equals(object obj)
        {
            GatewayStatusInfo other = obj as GatewayStatusInfo;
            return other != null && other.Client == Client && other.LoginReply == LoginReply && other.GatewayName == GatewayName
                && other.GatewayMajVers == GatewayMajVers && other.GatewayMinVers == GatewayMinVers && other.GatewayBuildVers == GatewayBuildVers
                && other.RadioFirmwareVersion == RadioFirmwareVersion && other.GatewayTime == GatewayTime && other.Address == Address
                && other.SecondaryAddress == SecondaryAddress && other.IsConnected == IsConnected && other.IsRadioConnected == IsRadioConnected
                && other.RequiresSaving == RequiresSaving && other.AllowToConnect == AllowToConnect && other.AllowRecording == AllowRecording
                && other.VolumeMuted == VolumeMuted && other.AllowTexts == AllowTexts;
        }

        public override int GetHashCode()
        {
            // Hashes only Address and LoginReply, both part of Equals, so equal snapshots hash
            // alike.
            return Address.GetHashCode() ^ LoginReply.GetHashCode();
        }

        public static bool operator ==(GatewayStatusInfo a, GatewayStatusInfo b)
        {
            // Tests a by reference, since comparing it with == here would call this operator
            // again. Two nulls are equal; with b null, Equals returns false.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(GatewayStatusInfo a, GatewayStatusInfo b)
        {
            return !(a == b);
        }
    }
}
