using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    /// <summary>
    /// Reflector for Label, which reports only its Text and no children.
    /// </summary>
    [MultiLanguageClassReflector]
    public class LabelClassReflector : AbstractClassReflector<Label>
    {
        public override string GetName(Label obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(Label).GetProperty("Text");
        }
    }
}
