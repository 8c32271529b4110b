/*
 * Declares what each drawable map object provides: a z-order, a pixel hit test, bounds for
 * invalidation, drawing into a Graphics, and disposal.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GPSDisplay.MapGUI
{
    public interface IRenderable : System.IDisposable
    {
        int ZOrder { get; }
        bool Contains(int x, int y);
        Rectangle InvadateBounds { get; }        
        void Render(Graphics g);
    }
}
