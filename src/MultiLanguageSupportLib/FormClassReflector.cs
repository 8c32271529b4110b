/*
 * Treats a Form as a container: Text (the caption) is its one string property, its Controls are
 * sub-objects, and ControlAdded notifications are passed on to InvokeOnControlAdded with the added
 * control.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class FormClassReflector : AbstractClassReflector<Form>
    {
        public override string GetName(Form obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(Form).GetProperty("Text");
        }

        public override IEnumerable<object> GetSubObjects(Form obj)
        {
            return obj.Controls.Cast<object>();
        }

        public override void RegisterOnControlAdded(Form obj)
        {
            // Subscribing twice on one form doubles every forwarded notification.
            obj.ControlAdded += new ControlEventHandler(OnControlAdded);
        }
        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            InvokeOnControlAdded(e.Control);
        }
    }
}
