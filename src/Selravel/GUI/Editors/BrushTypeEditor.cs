using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Selravel.GUI.Editors
{
    /// <summary>
    /// Design-time editor of a FillStyle property: opens the brush editor on the current value.
    /// </summary>
    public class BrushTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (LinearFillEditor editor = new LinearFillEditor())
            {
                if (value != null)
                {
                    // A null value leaves the editor's own starting brush.
                    editor.Brush = (FillStyle)value;
                }
                // Cancel hands back the value it was given, so the property is not changed. Brush
                // is read before the using block disposes the editor.
                return editor.ShowDialog() == DialogResult.OK ? editor.Brush : value;
            }
        }
    }
}
