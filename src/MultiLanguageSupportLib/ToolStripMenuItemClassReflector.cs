/*
 * Describes a menu entry with two string properties, Text and ToolTipText, and its DropDownItems
 * as sub-objects, leaving RegisterOnControlAdded to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class ToolStripMenuItemClassReflector : AbstractClassReflector<ToolStripMenuItem>
    {
        public override string GetName(ToolStripMenuItem obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(ToolStripMenuItem).GetProperty("Text");
            // ToolTipText is inherited from ToolStripItem; GetProperty still finds it through the
            // derived type.
            yield return typeof(ToolStripMenuItem).GetProperty("ToolTipText");
        }

        public override IEnumerable<object> GetSubObjects(ToolStripMenuItem obj)
        {
            return obj.DropDownItems.Cast<object>();
        }
    }
}
