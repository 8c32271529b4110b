namespace AsyncSocket
{
    /// <summary>
    /// A message arrived on connection; headerId is the id to answer it with through
    /// SendObject(reply, headerId, true).
    /// </summary>
    public delegate void OnReceiveMessageDel(ISocketConnection connection, object message, ushort headerId);
}
