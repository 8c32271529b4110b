namespace TurboVUi
{
    /// <summary>
    /// Direction of a recorded call as the console saw it.
    /// </summary>
    public enum AUDIOEVENT_DIR
    {
        INTERCOM,
        TX_PRIVATE,
        TX_GROUP,
        RX_GROUP,
        RX_MONITOR,
        RX_PRIVATE
    }

    /// <summary>
    /// Identifies one call's audio: the user who started it, the gateway's short call id and the
    /// console's call number.
    /// </summary>
    public class AudioID
    {
        public User user;
        public ushort shortCallId;
        public ulong callId;

        public AudioID()
        {
        }

        public AudioID(User user, ushort shortCallId, ulong callId)
        {
            this.user = user;
            this.shortCallId = shortCallId;
            this.callId = callId;
        }

        public override bool Equals(object obj)
        {
            AudioID other = obj as AudioID;
            return other != null && other.callId == callId && other.shortCallId == shortCallId && User.IsEqualTo(other.user, user);
        }

        public override int GetHashCode()
        {
            return callId.GetHashCode() ^ shortCallId;
        }

        public override string ToString()
        {
            return callId + "_" + shortCallId;
        }
    }
}
