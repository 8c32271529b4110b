/*
 * Pairs a reflected property with the object that owns it, so callers can read or write its string
 * value together.
 */
using System.Reflection;

namespace MultiLanguageSupportLib
{
    public class TranslatableProperty
    {
        public PropertyInfo Property {get;set;}
        public object Instance {get;set;}
        public IClassReflector ClassReflector { get; set; }
        public void SetValue(string str)
        {
            this.Property.SetValue(this.Instance, str, null);
        }
        public string GetValue()
        {
            // The cast throws if the property holds a non-string value.
            return (string)this.Property.GetValue(this.Instance, null);
        }
    }
}
