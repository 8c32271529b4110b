using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Shared;

namespace ICU
{
    /// <summary>
    /// Turns enum values into the texts shown for them (their EnumDescription, else their name)
    /// and back.
    /// </summary>
    public static class EnumHelper
    {
        public static List<string> ToStringList(Type enumType)
        {
            return Enum.GetValues(enumType).Cast<Enum>().Select(value => value.EnumToDescription()).ToList();
        }

        public static string EnumToDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            EnumDescriptionAttribute description = field == null ? null : field.GetCustomAttribute<EnumDescriptionAttribute>();
            return description == null ? value.ToString() : description.Description;
        }

        /// <summary>
        /// A text that names no value gives the enum's default value.
        /// </summary>
        public static T DescriptionToEnum<T>(string description) where T : struct
        {
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                if (value.EnumToDescription() == description)
                {
                    return (T)(object)value;
                }
            }
            return default(T);
        }
    }
}
