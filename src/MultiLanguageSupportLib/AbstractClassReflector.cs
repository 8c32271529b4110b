using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MultiLanguageSupportLib
{
    /// <summary>
    /// Base of the reflectors for one object type T: by default it reports no string properties,
    /// no children and watches for no added children.
    /// </summary>
    public abstract class AbstractClassReflector<T> : IClassReflector
    {
        public event Action<object> OnObjectAdded;

        public Type ReflectedType
        {
            get { return typeof(T); }
        }

        public abstract string GetName(T obj);

        public virtual IEnumerable<PropertyInfo> GetStringProperties()
        {
            return Enumerable.Empty<PropertyInfo>();
        }

        public virtual IEnumerable<object> GetSubObjects(T obj)
        {
            return Enumerable.Empty<object>();
        }

        public virtual void RegisterOnControlAdded(T obj)
        {
        }

        /// <summary>
        /// Reports a child (a Control or a ToolStripItem) added after the walk.
        /// </summary>
        protected void InvokeOnControlAdded(object added)
        {
            OnObjectAdded?.Invoke(added);
        }

        string IClassReflector.GetName(object obj)
        {
            return GetName((T)obj);
        }

        IEnumerable<object> IClassReflector.GetSubObjects(object obj)
        {
            return GetSubObjects((T)obj);
        }

        void IClassReflector.RegisterOnControlAdded(object obj)
        {
            RegisterOnControlAdded((T)obj);
        }
    }
}
