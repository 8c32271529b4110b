namespace CommonGround
{
    /// <summary>
    /// How a radio system addresses the far end of a call.
    /// </summary>
    public enum XCMP_CALLCTRL_REMOTE_ADDR_TYPE
    {
        XCMP_CALLCTRL_REMOTE_TYPE_USER_SERVICES_USER_ADDR_ID
    }
}
