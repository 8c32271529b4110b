// Stand-in for the console's Advantech telemetry back end (TelemetryBackendAdvantech), which polls
// and drives ADAM-6000 modules: only what the settings editor asks of it, the module type stored
// in the settings and the number of digital outputs of a type. Written from the calls in this
// tree.
using System;
using Advantech.Adam;

namespace TelemetryBackendAdvantech
{
    /// <summary>
    /// The I/O a module type has.
    /// </summary>
    public class AdamInfo
    {
        public AdamInfo(Adam6000Type type)
        {
            switch (type)
            {
                case Adam6000Type.Adam6017:
                case Adam6000Type.Adam6024:
                case Adam6000Type.Adam6051:
                    DigitalOutTotal = 2;
                    break;
                case Adam6000Type.Adam6050:
                case Adam6000Type.Adam6060:
                case Adam6000Type.Adam6066:
                    DigitalOutTotal = 6;
                    break;
                case Adam6000Type.Adam6052:
                    DigitalOutTotal = 8;
                    break;
            }
        }

        /// <summary>
        /// Digital outputs (or relays) of the module; 0 for None.
        /// </summary>
        public int DigitalOutTotal { get; private set; }
    }

    public static class AdvantechUtil
    {
        /// <summary>
        /// The module type a settings file names (TelemetryDeviceSettings.adamType holds the
        /// member name); None for an empty or unknown name.
        /// </summary>
        public static Adam6000Type getModuleTypeFrom(string name)
        {
            Adam6000Type type;
            return Enum.TryParse(name, true, out type) && Enum.IsDefined(typeof(Adam6000Type), type) ? type : Adam6000Type.None;
        }
    }
}
