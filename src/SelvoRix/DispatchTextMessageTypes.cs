/*
 * Declares the direction and gateway acknowledgement state of a dispatch text message, and two
 * callback signatures that both receive the message itself.
 */
namespace SelvoRix
{
    public enum DispatchTextMessageDirection
    {
        ClientToRadio,
        RadioToClient,
        ClientToClient
    }

    /// <summary>
    /// Unknown until the gateway acknowledges the text.
    /// </summary>
    public enum DispatchTextMessageAck
    {
        Unknown,
        Success,
        Fail
    }

    public delegate void OnDispatchTextMessageDel(DispatchTextMessage message);
    public delegate void OnDispatchTextMessageAckDel(DispatchTextMessage message);
}
