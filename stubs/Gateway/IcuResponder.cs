using AsyncSocket;

namespace Gateway
{
    /// <summary>
    /// Answers the gateway settings tool's protocol (ICU_Protocol) from the gateway's own state.
    /// </summary>
    public class IcuResponder
    {
        public void Start()
        {
        }

        public bool Handle(SocketClient from, object message, ushort headerId)
        {
            return false;
        }
    }
}
