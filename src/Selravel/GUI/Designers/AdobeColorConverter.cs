using System.Drawing;

namespace Selravel.GUI.Designers
{
    /// <summary>
    /// Design-time converter of the Selravel controls' colour properties.
    /// </summary>
    public class AdobeColorConverter : ColorConverter
    {
    }
}
