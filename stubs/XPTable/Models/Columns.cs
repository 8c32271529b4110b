// Stand-in for the XPTable library: the column types the tree uses, written from the calls in this tree.
using System;
using System.Drawing;

namespace XPTable.Models
{
    /// <summary>
    /// A column: header text and image, width, and what its cells allow. Changes that alter the
    /// layout repaint the tables showing the column model.
    /// </summary>
    public abstract class Column
    {
        private string text;
        private int width = 75;
        private bool visible = true;
        private bool enabled = true;
        private Image image;

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        /// <summary>Cells of a disabled column are drawn grey and ignore clicks on checkboxes and editing.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        /// <summary>Image drawn in the header before the text.</summary>
        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        /// <summary>Cells can be edited in place (double-click) in text and number columns.</summary>
        public bool Editable { get; set; } = true;

        /// <summary>A header click sorts by this column.</summary>
        public bool Sortable { get; set; } = true;

        /// <summary>The header's right edge can be dragged.</summary>
        public bool Resizable { get; set; } = true;

        /// <summary>Clicking a cell of this column selects its row.</summary>
        public bool Selectable { get; set; } = true;

        /// <summary>Long text ends in an ellipsis.</summary>
        public bool IsTextTrimmed { get; set; } = true;

        public string ToolTipText { get; set; }

        /// <summary>A ComparerBase subclass with a (TableModel, int, SortOrder) constructor; null sorts by data or text.</summary>
        public Type Comparer { get; set; }

        public ColumnModel ColumnModel { get; internal set; }

        private void Changed()
        {
            ColumnModel?.OnChanged();
        }
    }

    public class TextColumn : Column
    {
    }

    /// <summary>Cells show a checkbox for their CheckState; a click toggles it.</summary>
    public class CheckBoxColumn : Column
    {
        /// <summary>Whether the cell text is drawn beside the box.</summary>
        public bool DrawText { get; set; } = true;
    }

    /// <summary>Cells show Data as a number; editing uses a spin box within Minimum..Maximum.</summary>
    public class NumberColumn : Column
    {
        public decimal Minimum { get; set; } = 0;

        public decimal Maximum { get; set; } = 100;
    }

    /// <summary>Cells are drawn as push buttons showing their text; a click raises CellClick.</summary>
    public class ButtonColumn : Column
    {
    }

    /// <summary>Cells show only their Image.</summary>
    public class ImageColumn : Column
    {
    }
}
