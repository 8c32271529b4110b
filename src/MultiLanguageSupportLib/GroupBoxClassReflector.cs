/*
 * Exposes a GroupBox's Text, enumerates its child Controls as sub-objects and forwards each
 * later-added control to InvokeOnControlAdded through the ControlAdded event.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class GroupBoxClassReflector : AbstractClassReflector<GroupBox>
    {
        public override string GetName(GroupBox obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            // GetProperty resolves Text by name on GroupBox, including inherited public
            // properties, and would yield null if the name were absent.
            yield return typeof(GroupBox).GetProperty("Text");
        }

        public override IEnumerable<object> GetSubObjects(GroupBox obj)
        {
            return obj.Controls.Cast<object>();
        }

        public override void RegisterOnControlAdded(GroupBox obj)
        {
            obj.ControlAdded += new ControlEventHandler(OnControlAdded);
        }
        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            InvokeOnControlAdded(e.Control);
        }
    }
}
