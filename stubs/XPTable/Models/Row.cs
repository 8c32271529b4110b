// Stand-in for the XPTable library: a table row with its cells and sub-rows, written from the calls in this tree.
using System.Drawing;

namespace XPTable.Models
{
    /// <summary>
    /// One row of a table model. Its sub-rows are shown directly under it, so Index counts them:
    /// a row at index 5 with two sub-rows has them at 6 and 7.
    /// </summary>
    public class Row
    {
        private int height = -1;
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        internal TableModel model;
        internal int index = -1;

        public Row()
        {
            Cells = new CellCollection(this);
            SubRows = new RowCollection(null, this);
        }

        public CellCollection Cells { get; }

        public RowCollection SubRows { get; }

        /// <summary>The row this is a sub-row of, or null for a top-level row.</summary>
        public Row Parent { get; internal set; }

        public TableModel TableModel
        {
            get { return Parent != null ? Parent.TableModel : model; }
        }

        /// <summary>Display index in the table model (sub-rows counted), or -1 when not in a model.</summary>
        public int Index
        {
            get
            {
                TableModel tm = TableModel;
                if (tm == null)
                {
                    return -1;
                }
                tm.EnsureLayout();
                return index;
            }
        }

        /// <summary>Height in pixels; until set, the table model's RowHeight.</summary>
        public int Height
        {
            get { return height > 0 ? height : (TableModel != null ? TableModel.RowHeight : TableModel.DefaultRowHeight); }
            set
            {
                height = value;
                TableModel?.OnStructureChanged();
            }
        }

        /// <summary>Empty means the table's (alternating) background.</summary>
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                TableModel?.OnStructureChanged();
            }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set
            {
                foreColor = value;
                TableModel?.OnStructureChanged();
            }
        }

        public RowStyle RowStyle { get; set; }
    }
}
