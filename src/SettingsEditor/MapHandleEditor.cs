using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using GPSDisplay;
using GPSDisplay.MapGUI;

namespace SettingsEditor
{
    /// <summary>
    /// Mouse editing on a map for the GPS panels: a left press on one of the handles drags it
    /// (the map does not pan meanwhile), and a left click elsewhere that does not pan the map
    /// reports the position clicked. The handles are drawn as squares over the panel's shape.
    /// </summary>
    class MapHandleEditor
    {
        private const int HANDLE_REACH = 7;
        private const int CLICK_SLOP = 3;

        private readonly GPSMapControl mapControl;
        private readonly Func<IList<PointLatLng>> handles;
        private int dragged = -1;
        private bool pressed;
        private Point pressedAt;

        /// <summary>
        /// A handle, by its index in the handle list, dragged to a new position.
        /// </summary>
        public event Action<int, PointLatLng> OnHandleMoved;

        /// <summary>
        /// A click on the map away from the handles.
        /// </summary>
        public event Action<PointLatLng> OnClicked;

        public MapHandleEditor(GPSMapControl mapControl, Func<IList<PointLatLng>> handles)
        {
            this.mapControl = mapControl;
            this.handles = handles;
            Map.MouseDown += map_MouseDown;
            Map.MouseMove += map_MouseMove;
            Map.MouseUp += map_MouseUp;
        }

        private GMapControl Map
        {
            get { return mapControl.Map; }
        }

        /// <summary>
        /// Puts the shape and a handle for each handle point on the map, in place of what the
        /// map showed.
        /// </summary>
        public void Redraw(IRenderable shape)
        {
            mapControl.ClearRenderables();
            if (shape != null)
            {
                mapControl.AddRenderable(shape);
            }
            foreach (PointLatLng point in handles())
            {
                mapControl.AddRenderable(new VertexHandle(Map, point) { ZOrder = 10 });
            }
            Map.Invalidate();
        }

        /// <summary>
        /// The index of the handle at a map pixel, the last drawn first; -1 for none.
        /// </summary>
        private int handleAt(Point local)
        {
            IList<PointLatLng> points = handles();
            for (int i = points.Count - 1; i >= 0; i--)
            {
                GPoint p = Map.FromLatLngToLocal(points[i]);
                if (Math.Abs(p.X - local.X) <= HANDLE_REACH && Math.Abs(p.Y - local.Y) <= HANDLE_REACH)
                {
                    return i;
                }
            }
            return -1;
        }

        private void map_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            pressed = true;
            pressedAt = e.Location;
            dragged = handleAt(e.Location);
            if (dragged >= 0)
            {
                Map.CanDragMap = false;
            }
        }

        private void map_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragged >= 0 && OnHandleMoved != null)
            {
                OnHandleMoved(dragged, Map.FromLocalToLatLng(e.X, e.Y));
            }
        }

        private void map_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !pressed)
            {
                return;
            }
            pressed = false;
            PointLatLng at = Map.FromLocalToLatLng(e.X, e.Y);
            if (dragged >= 0)
            {
                int index = dragged;
                dragged = -1;
                Map.CanDragMap = true;
                if (OnHandleMoved != null) OnHandleMoved(index, at);
            }
            else if (Math.Abs(e.X - pressedAt.X) <= CLICK_SLOP && Math.Abs(e.Y - pressedAt.Y) <= CLICK_SLOP)
            {
                if (OnClicked != null) OnClicked(at);
            }
        }
    }
}
