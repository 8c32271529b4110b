using System.Drawing;

namespace Selravel.GUI.Editors
{
    /// <summary>
    /// One stop of a gradient: its position from 0 to 1 and its colour.
    /// </summary>
    public class ColorBlendPoint
    {
        public float Position;
        public Color Color;

        public ColorBlendPoint(float position, Color color)
        {
            Position = position;
            Color = color;
        }
    }
}
