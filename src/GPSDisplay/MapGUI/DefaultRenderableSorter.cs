using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// Orders renderables by ZOrder, lowest first, so higher ones are drawn on top. Equal ZOrders
    /// keep one fixed order between frames, so overlapping items do not swap places.
    /// </summary>
    public class DefaultRenderableSorter : IComparer<IRenderable>
    {
        public int Compare(IRenderable x, IRenderable y)
        {
            int order = x.ZOrder.CompareTo(y.ZOrder);
            if (order != 0)
            {
                return order;
            }
            return RuntimeHelpers.GetHashCode(x).CompareTo(RuntimeHelpers.GetHashCode(y));
        }
    }
}
