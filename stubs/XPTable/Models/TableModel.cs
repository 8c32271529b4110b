// Stand-in for the XPTable library: the rows of a table, their selection and change notices, written from the calls in this tree.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace XPTable.Models
{
    /// <summary>
    /// The data of a table: top-level rows (each followed by its sub-rows on display), the default
    /// row height and the selection. Several tables may show the same model.
    /// </summary>
    public class TableModel
    {
        internal const int DefaultRowHeight = 20;
        private int rowHeight = DefaultRowHeight;
        private List<Row> displayRows;

        public TableModel()
        {
            Rows = new RowCollection(this, null);
            Selections = new Selection(this);
        }

        public RowCollection Rows { get; }

        public Selection Selections { get; }

        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value > 0 ? value : DefaultRowHeight;
                OnStructureChanged();
            }
        }

        internal event EventHandler Changed;

        internal event Action<Cell> CellChanged;

        internal event EventHandler SelectionChanged;

        /// <summary>Rows in display order: each top-level row followed by its sub-rows.</summary>
        internal List<Row> DisplayRows
        {
            get
            {
                EnsureLayout();
                return displayRows;
            }
        }

        internal void EnsureLayout()
        {
            if (displayRows != null)
            {
                return;
            }
            displayRows = new List<Row>();
            foreach (Row row in Rows)
            {
                AddDisplayRow(row);
            }
        }

        private void AddDisplayRow(Row row)
        {
            row.index = displayRows.Count;
            displayRows.Add(row);
            foreach (Row sub in row.SubRows)
            {
                AddDisplayRow(sub);
            }
        }

        internal void OnStructureChanged()
        {
            displayRows = null;
            Selections.RemoveDetached();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void OnCellChanged(Cell cell)
        {
            CellChanged?.Invoke(cell);
        }

        internal void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The top-level rows of a model, or the sub-rows of a row.
    /// </summary>
    public class RowCollection : Collection<Row>
    {
        private readonly TableModel model;
        private readonly Row owner;

        internal RowCollection(TableModel model, Row owner)
        {
            this.model = model;
            this.owner = owner;
        }

        protected override void InsertItem(int index, Row item)
        {
            base.InsertItem(index, item);
            Attach(item);
            Changed();
        }

        protected override void SetItem(int index, Row item)
        {
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (Row row in this)
            {
                Detach(row);
            }
            base.ClearItems();
            Changed();
        }

        /// <summary>Puts the same rows in a new order (sorting).</summary>
        internal void Reorder(IEnumerable<Row> rows)
        {
            List<Row> list = rows.ToList();
            Items.Clear();
            list.ForEach(Items.Add);
            Changed();
        }

        private void Attach(Row row)
        {
            row.model = model;
            row.Parent = owner;
        }

        private void Detach(Row row)
        {
            row.model = null;
            row.Parent = null;
        }

        private void Changed()
        {
            (owner != null ? owner.TableModel : model)?.OnStructureChanged();
        }
    }

    /// <summary>
    /// The selected rows of a table model, addressed by display row index; the column range of the
    /// last selection is kept for tables without FullRowSelect.
    /// </summary>
    public class Selection
    {
        private readonly TableModel model;
        private readonly HashSet<Row> rows = new HashSet<Row>();

        internal Selection(TableModel model)
        {
            this.model = model;
        }

        internal int FromColumn { get; private set; }

        internal int ToColumn { get; private set; }

        internal Row[] SelectedRows
        {
            get { return model.DisplayRows.Where(rows.Contains).ToArray(); }
        }

        internal bool Contains(Row row)
        {
            return rows.Contains(row);
        }

        public void Clear()
        {
            if (rows.Count > 0)
            {
                rows.Clear();
                model.OnSelectionChanged();
            }
        }

        /// <summary>Adds rows row1..row2 to the selection.</summary>
        public void AddCells(int row1, int column1, int row2, int column2)
        {
            Select(false, row1, column1, row2, column2);
        }

        /// <summary>Makes rows row1..row2 the whole selection.</summary>
        public void SelectCells(int row1, int column1, int row2, int column2)
        {
            Select(true, row1, column1, row2, column2);
        }

        internal void Toggle(Row row, int column)
        {
            FromColumn = ToColumn = column;
            if (!rows.Remove(row))
            {
                rows.Add(row);
            }
            model.OnSelectionChanged();
        }

        private void Select(bool replace, int row1, int column1, int row2, int column2)
        {
            List<Row> all = model.DisplayRows;
            HashSet<Row> old = new HashSet<Row>(rows);
            if (replace)
            {
                rows.Clear();
            }
            for (int i = Math.Max(0, Math.Min(row1, row2)); i <= Math.Max(row1, row2) && i < all.Count; i++)
            {
                rows.Add(all[i]);
            }
            FromColumn = Math.Min(column1, column2);
            ToColumn = Math.Max(column1, column2);
            if (!rows.SetEquals(old))
            {
                model.OnSelectionChanged();
            }
        }

        /// <summary>Drops rows that are no longer in the model.</summary>
        internal void RemoveDetached()
        {
            if (rows.RemoveWhere(r => r.TableModel != model) > 0)
            {
                model.OnSelectionChanged();
            }
        }
    }
}
