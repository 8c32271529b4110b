// Stand-in for the XPTable library: a table cell and the cell list of a row, written from the calls in this tree.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace XPTable.Models
{
    /// <summary>
    /// One cell of a row. It shows Text, or Data.ToString() when no text is set, after its Image;
    /// in a checkbox column it shows CheckState. Every change is reported through the row's table
    /// model, so tables repaint and raise CellPropertyChanged.
    /// </summary>
    public class Cell
    {
        private string text;
        private object data;
        private Image image;
        private CheckState checkState;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private int colSpan = 1;
        private CellPadding padding;
        private bool enabled = true;

        public Cell()
        {
        }

        public Cell(string text)
        {
            this.text = text;
        }

        public Cell(object data)
        {
            this.data = data;
        }

        public Cell(string text, Image image)
        {
            this.text = text;
            this.image = image;
        }

        public string Text
        {
            get { return text; }
            set { Set(ref text, value); }
        }

        public object Data
        {
            get { return data; }
            set { Set(ref data, value); }
        }

        public Image Image
        {
            get { return image; }
            set { Set(ref image, value); }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set { Set(ref checkState, value); }
        }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        /// <summary>Empty means the row's (or table's) colour.</summary>
        public Color ForeColor
        {
            get { return foreColor; }
            set { Set(ref foreColor, value); }
        }

        /// <summary>Empty means the row's background.</summary>
        public Color BackColor
        {
            get { return backColor; }
            set { Set(ref backColor, value); }
        }

        /// <summary>Number of columns the cell covers; the cells under the covered columns are not shown.</summary>
        public int ColSpan
        {
            get { return colSpan; }
            set { Set(ref colSpan, value < 1 ? 1 : value); }
        }

        public CellPadding Padding
        {
            get { return padding; }
            set { Set(ref padding, value); }
        }

        /// <summary>A disabled cell is drawn grey and ignores checkbox clicks and editing.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set { Set(ref enabled, value); }
        }

        public bool Editable { get; set; } = true;

        public object Tag { get; set; }

        public Row Row { get; internal set; }

        internal string DisplayText
        {
            get { return text ?? (data != null ? data.ToString() : string.Empty); }
        }

        private void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            if (Row != null && Row.TableModel != null)
            {
                Row.TableModel.OnCellChanged(this);
            }
        }
    }

    /// <summary>
    /// The cells of a row; the cell at position i belongs to column i.
    /// </summary>
    public class CellCollection : Collection<Cell>
    {
        private readonly Row owner;

        internal CellCollection(Row owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Cell item)
        {
            base.InsertItem(index, item);
            item.Row = owner;
            Changed();
        }

        protected override void SetItem(int index, Cell item)
        {
            this[index].Row = null;
            base.SetItem(index, item);
            item.Row = owner;
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Row = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (Cell cell in this)
            {
                cell.Row = null;
            }
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            owner.TableModel?.OnStructureChanged();
        }
    }
}
