// Stand-in for the XPTable library: in-place editing of text and number cells, written from the calls in this tree.
using System;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    /// <summary>
    /// Puts a text box (text column) or spin box (number column) over a cell. Enter or leaving the
    /// box stores the value (Text, or Data as a decimal); Escape drops it.
    /// </summary>
    internal static class CellEditor
    {
        public static void Edit(Table table, Cell cell, Column column, Rectangle bounds)
        {
            Control editor;
            NumberColumn numberColumn = column as NumberColumn;
            if (numberColumn != null)
            {
                decimal value = numberColumn.Minimum;
                try
                {
                    value = Convert.ToDecimal(cell.Data ?? cell.Text);
                }
                catch (Exception)
                {
                }
                editor = new NumericUpDown
                {
                    Minimum = numberColumn.Minimum,
                    Maximum = numberColumn.Maximum,
                    Value = Math.Min(numberColumn.Maximum, Math.Max(numberColumn.Minimum, value))
                };
            }
            else
            {
                editor = new TextBox { Text = cell.DisplayText };
            }
            editor.Font = table.Font;
            editor.Bounds = bounds;
            bool cancel = false;
            bool done = false;
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    cancel = e.KeyCode == Keys.Escape;
                    e.Handled = e.SuppressKeyPress = true;
                    table.Focus();
                }
            };
            editor.Leave += (s, e) =>
            {
                if (done)
                {
                    return;
                }
                done = true;
                if (!cancel)
                {
                    if (numberColumn != null)
                    {
                        cell.Data = ((NumericUpDown)editor).Value;
                    }
                    else
                    {
                        cell.Text = editor.Text;
                    }
                }
                table.BeginInvoke((Action)(() =>
                {
                    table.Controls.Remove(editor);
                    editor.Dispose();
                }));
            };
            table.Controls.Add(editor);
            editor.Focus();
        }
    }
}
