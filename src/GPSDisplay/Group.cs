/*
 * Declares the contracts for collections of renderable map objects: membership and removal, hit
 * testing at a pixel point, and a group that is itself renderable, with typed add, remove, clear
 * and a settable comparer for ordering members.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GPSDisplay.MapGUI;

namespace GPSDisplay
{
    public interface IGroup
    {
        bool Contains(IRenderable obj);
        bool Remove(IRenderable obj);
    }

    public interface IHitTestGroup
    {
        List<IRenderable> HitTest(int x, int y);
    }

    public interface IRenderableGroup<T> : IRenderable, IGroup where T : IRenderable
    {
        void Add(T t);

        void AddRange(IEnumerable<T> ary);

        bool Remove(T t);

        void Clear();

        IComparer<T> RenderSorter { get; set; }
    }    
}
