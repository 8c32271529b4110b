using System;
using System.Linq;
using Shared;

namespace SettingsEditor
{
    /// <summary>
    /// A list item for an enum value: shown by its EnumDescriptionAttribute text, or else by its
    /// name with underscores as spaces ("Set_High" shows "Set High").
    /// </summary>
    class EnumItem
    {
        public EnumItem(Enum value)
        {
            Value = value;
        }

        public Enum Value { get; private set; }

        /// <summary>
        /// One item per member of the enum type, in declaration order.
        /// </summary>
        public static object[] ItemsOf(Type enumType)
        {
            return Enum.GetValues(enumType).Cast<Enum>().Select(v => (object)new EnumItem(v)).ToArray();
        }

        public override bool Equals(object obj)
        {
            EnumItem other = obj as EnumItem;
            return other != null && other.Value.Equals(Value);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            EnumDescriptionAttribute description = (EnumDescriptionAttribute)Value.GetType().GetField(Value.ToString())
                .GetCustomAttributes(typeof(EnumDescriptionAttribute), false).FirstOrDefault();
            return description != null ? description.Description : Value.ToString().Replace('_', ' ');
        }
    }
}
