using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SettingsEditor
{
    /// <summary>
    /// Lays out a panel as rows of a label and a control, 30 pixels apart.
    /// </summary>
    static class PanelLayout
    {
        /// <summary>
        /// Adds the label and the control as the given row; returns the control.
        /// </summary>
        public static T AddRow<T>(Control panel, int row, string label, T control, int labelWidth, int controlWidth) where T : Control
        {
            KryptonLabel caption = new KryptonLabel { Location = new Point(10, 12 + row * 30), Size = new Size(labelWidth, 20) };
            caption.Values.Text = label;
            control.Location = new Point(15 + labelWidth, 10 + row * 30);
            control.Size = new Size(controlWidth, 23);
            panel.Controls.Add(caption);
            panel.Controls.Add(control);
            return control;
        }
    }
}
