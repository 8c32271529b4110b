/*
 * Same pattern for a ToolStrip: Name, Text as string property, the Items collection as
 * sub-objects, and ItemAdded forwarding newly added ToolStripItems to InvokeOnControlAdded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class ToolStripClassReflector : AbstractClassReflector<ToolStrip>
    {
        public override string GetName(ToolStrip obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(ToolStrip).GetProperty("Text");
        }

        public override IEnumerable<object> GetSubObjects(ToolStrip obj)
        {
            return obj.Items.Cast<object>();
        }

        public override void RegisterOnControlAdded(ToolStrip obj)
        {
            // The handler receives ToolStripItem instances, not Control instances, so
            // InvokeOnControlAdded's parameter must accept items as well as controls.
            obj.ItemAdded += new ToolStripItemEventHandler(OnItemAdded);
        }
        private void OnItemAdded(object sender, ToolStripItemEventArgs e)
        {
            InvokeOnControlAdded(e.Item);
        }
    }
}
