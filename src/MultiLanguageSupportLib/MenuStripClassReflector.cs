/*
 * Walks a MenuStrip through its top-level Items and forwards each item added later, as
 * ToolStripItemEventArgs.Item, to InvokeOnControlAdded; Text is its reported string property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class MenuStripClassReflector : AbstractClassReflector<MenuStrip>
    {
        public override string GetName(MenuStrip obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(MenuStrip).GetProperty("Text");
        }

        public override IEnumerable<object> GetSubObjects(MenuStrip obj)
        {
            // Items holds only the top-level ToolStripItems; drop-down entries sit in each menu
            // item's DropDownItems.
            return obj.Items.Cast<object>();
        }

        public override void RegisterOnControlAdded(MenuStrip obj)
        {
            obj.ItemAdded += new ToolStripItemEventHandler(OnItemAdded);
        }
        private void OnItemAdded(object sender, ToolStripItemEventArgs e)
        {
            InvokeOnControlAdded(e.Item);
        }
    }
}
