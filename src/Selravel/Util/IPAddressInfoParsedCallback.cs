namespace Selravel.Util
{
    /// <summary>
    /// Result of IPAddressInfo.Parse: info is null when the text is no address.
    /// </summary>
    public delegate void IPAddressInfoParsedCallback(string ip, IPAddressInfo info);
}
