// Stand-in for the XPTable library: the columns of a table, written from the calls in this tree.
using System;
using System.Collections.ObjectModel;

namespace XPTable.Models
{
    /// <summary>
    /// The columns of a table; several tables may share one model.
    /// </summary>
    public class ColumnModel
    {
        public ColumnModel()
        {
            Columns = new ColumnCollection(this);
        }

        public ColumnCollection Columns { get; }

        internal event EventHandler Changed;

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ColumnCollection : Collection<Column>
    {
        private readonly ColumnModel owner;

        internal ColumnCollection(ColumnModel owner)
        {
            this.owner = owner;
        }

        public void AddRange(Column[] columns)
        {
            foreach (Column column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, Column item)
        {
            base.InsertItem(index, item);
            item.ColumnModel = owner;
            owner.OnChanged();
        }

        protected override void SetItem(int index, Column item)
        {
            base.SetItem(index, item);
            item.ColumnModel = owner;
            owner.OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.OnChanged();
        }
    }
}
