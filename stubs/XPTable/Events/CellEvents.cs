// Stand-in for the XPTable library: the table's event arguments and handlers, written from the calls in this tree.
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);
    public delegate void CellFocusEventHandler(object sender, CellFocusEventArgs e);
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    /// <summary>
    /// A property of a cell changed (text, check state, colours ...).
    /// </summary>
    public class CellEventArgs : System.EventArgs
    {
        public CellEventArgs(Cell cell, int column, int row)
        {
            Cell = cell;
            Column = column;
            Row = row;
        }

        public Cell Cell { get; }

        /// <summary>Index of the cell's column in the column model.</summary>
        public int Column { get; }

        /// <summary>Display index of the cell's row (sub-rows counted under their parent).</summary>
        public int Row { get; }
    }

    /// <summary>
    /// A mouse click on a cell; Location is in table coordinates.
    /// </summary>
    public class CellMouseEventArgs : MouseEventArgs
    {
        public CellMouseEventArgs(Cell cell, int row, int column, MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Cell = cell;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }

        public int Row { get; }

        public int Column { get; }
    }

    /// <summary>
    /// A cell became the focused cell (click or arrow keys).
    /// </summary>
    public class CellFocusEventArgs : System.EventArgs
    {
        public CellFocusEventArgs(Cell cell, int row, int column)
        {
            Cell = cell;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }

        public int Row { get; }

        public int Column { get; }
    }

    /// <summary>
    /// The selected rows of a table model changed.
    /// </summary>
    public class SelectionEventArgs : System.EventArgs
    {
        public SelectionEventArgs(TableModel tableModel)
        {
            TableModel = tableModel;
        }

        public TableModel TableModel { get; }
    }
}
