// Stand-in for the XPTable library: small model types the designers set, written from the calls in this tree.
namespace XPTable.Models
{
    /// <summary>
    /// Data binding helper set by the designers; the stand-in table binds no data source.
    /// </summary>
    public class DataSourceColumnBinder
    {
    }

    /// <summary>
    /// Style object a row can carry; kept as set.
    /// </summary>
    public class RowStyle
    {
    }

    public enum GridLines
    {
        None,
        Columns
    }

    public enum GridLineStyle
    {
        Solid,
        Dot
    }

    /// <summary>
    /// Space between a cell's edges and its content.
    /// </summary>
    public struct CellPadding
    {
        public CellPadding(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }
}
