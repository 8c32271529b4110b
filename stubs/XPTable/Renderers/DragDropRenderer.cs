// Stand-in for the XPTable library: the drag-and-drop marker settings the designers set, written from the calls in this tree.
using System.Drawing;

namespace XPTable.Renderers
{
    /// <summary>
    /// Holds the colour of the drop marker; the stand-in table does no row drag and drop.
    /// </summary>
    public class DragDropRenderer
    {
        public Color ForeColor { get; set; } = Color.Red;
    }
}
