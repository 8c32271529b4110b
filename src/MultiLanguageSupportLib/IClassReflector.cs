using System;
using System.Collections.Generic;
using System.Reflection;

namespace MultiLanguageSupportLib
{
    /// <summary>
    /// Non-generic view of a class reflector: which string properties of an object can be
    /// translated, which child objects to walk, and which children are added later.
    /// </summary>
    public interface IClassReflector
    {
        Type ReflectedType { get; }
        event Action<object> OnObjectAdded;
        string GetName(object obj);
        IEnumerable<PropertyInfo> GetStringProperties();
        IEnumerable<object> GetSubObjects(object obj);
        void RegisterOnControlAdded(object obj);
    }
}
