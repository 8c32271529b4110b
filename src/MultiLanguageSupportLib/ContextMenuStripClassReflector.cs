/*
 * Lets a ContextMenuStrip be walked through its Items and watched for new ones; it reports no
 * string properties of its own, only the Name from GetName.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class ContextMenuStripClassReflector : AbstractClassReflector<ContextMenuStrip>
    {
        public override string GetName(ContextMenuStrip obj)
        {
            return obj.Name;
        }

        public override IEnumerable<object> GetSubObjects(ContextMenuStrip obj)
        {
            return obj.Items.Cast<object>();
        }

        public override void RegisterOnControlAdded(ContextMenuStrip obj)
        {
            // Each call adds another subscription, so registering the same strip twice forwards
            // every added item twice.
            obj.ItemAdded += new ToolStripItemEventHandler(OnItemAdded);
        }
        private void OnItemAdded(object sender, ToolStripItemEventArgs e)
        {
            InvokeOnControlAdded(e.Item);
        }
    }
}
