using System.Drawing.Design;

namespace Selravel.GUI.Designers
{
    /// <summary>
    /// Design-time colour editor of the Selravel controls.
    /// </summary>
    public class AdobeColorTypeEditor : ColorEditor
    {
    }
}
