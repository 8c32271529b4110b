// Stand-in for the Advantech ADAM .NET library (Advantech.Adam), which talks to ADAM-6000 Ethernet
// I/O modules: only the module type list the settings editor offers. Written from the calls in
// this tree.
namespace Advantech.Adam
{
    /// <summary>
    /// The ADAM-6000 module models; None for a module not yet chosen.
    /// </summary>
    public enum Adam6000Type
    {
        None,
        Adam6017,
        Adam6024,
        Adam6050,
        Adam6051,
        Adam6052,
        Adam6060,
        Adam6066
    }
}
