using System.Drawing;
using GMap.NET.WindowsForms;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// Base of the items drawn on a map: visible by default, drawn in ZOrder (higher on top) and
    /// hit where their bounds are.
    /// </summary>
    public abstract class AbstractRenderable : IRenderable
    {
        protected AbstractRenderable(GMapControl map)
        {
            Map = map;
            IsVisible = true;
        }

        public GMapControl Map { get; private set; }

        /// <summary>
        /// A hidden item is not drawn; hit tests still find it, so callers check this themselves.
        /// </summary>
        public bool IsVisible { get; set; }

        public int ZOrder { get; set; }

        public abstract Rectangle InvadateBounds { get; }

        public abstract void Render(Graphics g);

        public virtual bool Contains(int x, int y)
        {
            return InvadateBounds.Contains(x, y);
        }

        public virtual void Dispose()
        {
        }
    }
}
