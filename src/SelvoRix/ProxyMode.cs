/*
 * Proxy choices: no proxy, the system default, or custom settings.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum ProxyMode
    {
        NoProxy,
        SystemDefault,
        Custom
    }
}
