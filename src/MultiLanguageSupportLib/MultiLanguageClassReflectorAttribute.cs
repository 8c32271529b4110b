using System;

namespace MultiLanguageSupportLib
{
    /// <summary>
    /// Marks a class reflector, so a translation engine can find the reflectors by attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MultiLanguageClassReflectorAttribute : Attribute
    {
    }
}
