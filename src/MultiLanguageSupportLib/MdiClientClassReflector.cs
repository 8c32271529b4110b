/*
 * Covers the MDI client area: Name and Text as with other controls, but sub-objects come from
 * MdiChildren, the child forms, while new arrivals are caught through ControlAdded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class MdiClientClassReflector : AbstractClassReflector<MdiClient>
    {
        public override string GetName(MdiClient obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(MdiClient).GetProperty("Text");
        }

        public override IEnumerable<object> GetSubObjects(MdiClient obj)
        {
            // MdiChildren returns an array of forms, so the sequence reflects the children present
            // when this call fetches it.
            return obj.MdiChildren.Cast<object>();
        }

        public override void RegisterOnControlAdded(MdiClient obj)
        {
            obj.ControlAdded += new ControlEventHandler(OnControlAdded);
        }
        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            InvokeOnControlAdded(e.Control);
        }
    }
}
