/*
 * Handles any Control generically: Name from GetName, Text as its string property, child controls
 * from Controls as sub-objects, and ControlAdded events forwarded so controls added later reach
 * InvokeOnControlAdded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class ControlClassReflector : AbstractClassReflector<Control>
    {
        public override string GetName(Control obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(Control).GetProperty("Text");
        }

        public override IEnumerable<object> GetSubObjects(Control obj)
        {
            // Cast wraps the collection lazily, so children are read when the caller enumerates,
            // not at this call.
            return obj.Controls.Cast<object>();
        }

        public override void RegisterOnControlAdded(Control obj)
        {
            obj.ControlAdded += new ControlEventHandler(OnControlAdded);
        }
        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            InvokeOnControlAdded(e.Control);
        }
    }
}
