// Stand-in for the XPTable library: row comparison for sorting by a column, written from the calls in this tree.
using System;
using System.Collections;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Sorting
{
    /// <summary>
    /// Compares two rows by their cells in one column; subclasses compare the cells.
    /// </summary>
    public abstract class ComparerBase : IComparer
    {
        private readonly int column;
        private readonly SortOrder sortOrder;

        protected ComparerBase(TableModel tableModel, int column, SortOrder sortOrder)
        {
            this.column = column;
            this.sortOrder = sortOrder;
        }

        /// <summary>Rows without a cell in the column come first.</summary>
        public int Compare(object a, object b)
        {
            Cell cell1 = CellOf(a);
            Cell cell2 = CellOf(b);
            int result = cell1 == null || cell2 == null ? (cell1 == null ? (cell2 == null ? 0 : -1) : 1) : CompareCells(cell1, cell2);
            return sortOrder == SortOrder.Descending ? -result : result;
        }

        protected abstract int CompareCells(Cell cell1, Cell cell2);

        private Cell CellOf(object row)
        {
            Row r = row as Row;
            return r != null && column < r.Cells.Count ? r.Cells[column] : null;
        }
    }

    /// <summary>
    /// Used when a column names no comparer: Data when both cells hold comparable data of one
    /// type, then check state, then the shown text.
    /// </summary>
    internal sealed class DefaultComparer : ComparerBase
    {
        public DefaultComparer(TableModel tableModel, int column, SortOrder sortOrder) : base(tableModel, column, sortOrder)
        {
        }

        protected override int CompareCells(Cell cell1, Cell cell2)
        {
            if (cell1.Data is IComparable && cell2.Data != null && cell1.Data.GetType() == cell2.Data.GetType())
            {
                return ((IComparable)cell1.Data).CompareTo(cell2.Data);
            }
            if (cell1.CheckState != cell2.CheckState)
            {
                return cell1.CheckState.CompareTo(cell2.CheckState);
            }
            return string.Compare(cell1.DisplayText, cell2.DisplayText, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
