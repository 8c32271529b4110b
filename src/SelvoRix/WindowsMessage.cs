namespace SelvoRix
{
    /// <summary>
    /// The window message numbers the message filters look at.
    /// </summary>
    public enum WindowsMessage
    {
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_RBUTTONDOWN = 0x0204,
        WM_RBUTTONUP = 0x0205,
        WM_MBUTTONDOWN = 0x0207,
        WM_MBUTTONUP = 0x0208,
        WM_POINTERDOWN = 0x0246,
        WM_POINTERUP = 0x0247,
    }
}
