/*
 * Exposes one shared DBManagerReflection through static methods, so a type registered with
 * ConsiderPrimitive affects every later field walk made through this class. DumpObject turns such
 * a walk into readable text.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using System.Text;

namespace DBManagerLib
{
    public class ReflectionUtil
    {
        static readonly DBManagerReflection reflection = new DBManagerReflection();

        private ReflectionUtil() { }

        /// <summary>
        /// Returns the assembly-qualified name, the same form that FilterConditions in
        /// SQLiteDatabaseQuery compares ClassName against.
        /// </summary>
        public static string GetTypeName(Type t)
        {
            return t.AssemblyQualifiedName;
        }

        public static void ConsiderPrimitive(Type type, string sqlType)
        {
            reflection.ConsiderPrimitive(type, sqlType);
        }

        public static List<ReflectNameInfo> GetFieldNames(object obj, System.Reflection.BindingFlags flags, HashSet<FieldInfo> queryableFields)
        {
            return reflection.GetFieldNames(obj, flags, queryableFields);
        }

        public static List<ReflectNameInfo> GetFieldNames(object obj, HashSet<FieldInfo> queryableFields)
        {
            // Walks public and non-public instance fields.
            return reflection.GetFieldNames(obj, queryableFields);
        }


        public static string GetFieldNameFor(FieldInfo info)
        {
            Type fieldType = info.FieldType;
            Type declaringType = info.DeclaringType;
            Type obj = typeof(object);

            return "";
        }



        public static String DumpObject(Object obj, System.Reflection.BindingFlags flags)
        {
            // With null queryableFields only attributes decide the queryable flag, which the dump
            // does not print anyway.
            List<ReflectNameInfo> infos = ReflectionUtil.GetFieldNames(obj, flags, null);
            StringBuilder builder = new StringBuilder();
            foreach (ReflectNameInfo info in infos)
            {
                // Writes one line per leaf, e.g. 'INT4 : Player.X = 3'. A null value prints as
                // nothing after '= '.
                builder.Append(info.fieldType + " : " + info.fieldName + " = " + info.value + "");
                builder.Append("\n");
            }
            return builder.ToString();
        }
    }
}
