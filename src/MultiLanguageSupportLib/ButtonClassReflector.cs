/*
 * Reports a Button's Name through GetName and exposes Text as its only string property, leaving
 * sub-object and event members to the base class.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
    [MultiLanguageClassReflector]
    public class ButtonClassReflector : AbstractClassReflector<Button>
    {
        public override string GetName(Button obj)
        {
            return obj.Name;
        }

        public override IEnumerable<PropertyInfo> GetStringProperties()
        {
            yield return typeof(Button).GetProperty("Text");
        }
    }
}
