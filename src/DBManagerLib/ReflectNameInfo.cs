/*
 * Flattens an object's instance fields into a list of ReflectNameInfo entries. Each entry pairs a
 * dotted column path with an SQLite type string, the field's current value, its custom attributes
 * and a queryable flag. DBManagerReflection walks the fields recursively. A field whose type
 * counts as primitive (a CLR primitive, an enum or a primitiveMap key) becomes an entry, and any
 * other field is descended into, with its value as the new object. A type must be in typeToSQL and
 * primitiveMap before the walk meets it, or the walk either throws on lookup or descends into it.
 */
namespace DBManagerLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// One flattened field. fieldName is the dotted path, fieldType is the SQLite type string, and
    /// value is the field value read during the walk, or null when the walk had no instance.
    /// </summary>
    public class ReflectNameInfo
    {
        public string fieldName;
        public string fieldType;
        public Object value;
        private bool isQueryable;
        /// <summary>
        /// All custom attributes on the field, inherited ones included, as read by the walk.
        /// GetAttribute searches them.
        /// </summary>
        private Object[] attributes;

        public bool Queryable { get { return isQueryable; } }

        public ReflectNameInfo(string fieldName, string fieldType, object value, bool isQueryable, object[] attributes)
        {
            this.fieldName = fieldName;
            this.fieldType = fieldType;
            this.value = value;
            this.isQueryable = isQueryable;
            this.attributes = attributes;
        }

        /// <summary>
        /// Returns the first attribute whose runtime type is exactly attrType, so subclasses of
        /// attrType do not match. Returns null when nothing matches.
        /// </summary>
        public Object GetAttribute(Type attrType)
        {
            foreach (Object attr in this.attributes)
            {
                if (attr.GetType() == attrType)
                    return attr;
            }
            return null;
        }

        public override string ToString()
        {
            return fieldName + " " + fieldType;
        }

        /// <summary>
        /// Entries are equal when their path and SQLite type match. Value, queryable flag and
        /// attributes are ignored, so the same field read from two instances compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ReflectNameInfo)
            {
                ReflectNameInfo info = (ReflectNameInfo)obj;
                return this.fieldName.Equals(info.fieldName) && this.fieldType.Equals(info.fieldType);
            }
            return false;
        }
    }


    /// <summary>
    /// Column type strings per CLR type. Several share a string: String and Date are both TEXT, so
    /// the type string alone cannot tell a date from text.
    /// </summary>
    public class SQLiteDataType
    {
        public const string Bool = "VARCHAR(1)";
        public const string SByte = "INT2";
        public const string Byte = "INT2";
        public const string Char = "CHAR(1)";
        public const string Int16 = "INT4";
        public const string UInt16 = "INT4";
        public const string Int32 = "INT4";
        public const string UInt32 = "BIGINT";
        public const string Int64 = "BIGINT";
        public const string UInt64 = "BIGINT";
        public const string Float = "FLOAT";
        public const string Double = "DOUBLE";
        public const string String = "TEXT";
        public const string Date = "TEXT";
    }

    public class DBManagerReflection
    {
        /// <summary>
        /// Maps a CLR type to its SQLite column type string. A non-enum primitive field whose type
        /// is missing here makes the walk throw KeyNotFoundException.
        /// </summary>
        private Dictionary<Type, string> typeToSQL = new Dictionary<Type, string>();
        /// <summary>
        /// Extra types treated as leaves even though they are not CLR primitives. Only the keys are
        /// used, through isPrimitive.
        /// </summary>
        private Dictionary<Type, Type> primitiveMap = new Dictionary<Type, Type>();

        /// <summary>
        /// Joins the parts of a column path, e.g. 'Player.X' with the default '.'.
        /// </summary>
        private char objectPathSeparator;

        public DBManagerReflection() : this('.') {}

        /// <summary>
        /// True for any type string other than TEXT, VARCHAR(1) and CHAR(1). Because Date maps to
        /// TEXT, dates and enums (also stored as TEXT) count as non-numbers.
        /// </summary>
        public static bool isNumberType(string fieldType)
        {
            return fieldType != SQLiteDataType.String && fieldType != SQLiteDataType.String && fieldType != SQLiteDataType.Bool && fieldType != SQLiteDataType.Char;
        }

        public DBManagerReflection(char objectPathSeparator)
        {
            this.objectPathSeparator = objectPathSeparator;
            typeToSQL.Add(typeof(bool), SQLiteDataType.Bool);
            typeToSQL.Add(typeof(SByte), SQLiteDataType.SByte);
            typeToSQL.Add(typeof(byte), SQLiteDataType.Byte);
            typeToSQL.Add(typeof(char), SQLiteDataType.Char);
            typeToSQL.Add(typeof(UInt16), SQLiteDataType.UInt16);
            typeToSQL.Add(typeof(Int16), SQLiteDataType.Int16);
            typeToSQL.Add(typeof(UInt32), SQLiteDataType.UInt32);
            typeToSQL.Add(typeof(Int32), SQLiteDataType.Int32);
            typeToSQL.Add(typeof(UInt64), SQLiteDataType.UInt64);
            typeToSQL.Add(typeof(Int64), SQLiteDataType.Int64);
            typeToSQL.Add(typeof(float), SQLiteDataType.Float);
            typeToSQL.Add(typeof(double), SQLiteDataType.Double);
            typeToSQL.Add(typeof(string), SQLiteDataType.String);
            
            typeToSQL.Add(typeof(DateTime), SQLiteDataType.Date);

            primitiveMap.Add(typeof(DateTime), typeof(DateTime));
            primitiveMap.Add(typeof(string), typeof(string));
        }

        /// <summary>
        /// Registers a type as a leaf with the given column type. Dictionary.Add throws
        /// ArgumentException for a key already present, so string, DateTime or any type registered
        /// earlier cannot be registered again.
        /// </summary>
        public void ConsiderPrimitive(Type type, string sqlType)
        {
            typeToSQL.Add(type, sqlType);
            primitiveMap.Add(type, type);
        }

        public List<ReflectNameInfo> GetFieldNames(object type, HashSet<System.Reflection.FieldInfo> queryableFields)
        {
            // Public and non-public instance fields. Static fields are skipped.
            return GetFieldNames(type, System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, queryableFields);
        }
        public List<ReflectNameInfo> GetFieldNames(object obj, System.Reflection.BindingFlags flags, HashSet<System.Reflection.FieldInfo> queryableFields)
        {
            List<ReflectNameInfo> names = new List<ReflectNameInfo>();
            Type baseType = obj.GetType();
            // The starting path passed here is ignored at level 0, where names start with the
            // declaring type's short name instead.
            GetFieldNames(0, obj.GetType(), obj, flags, baseType.FullName, names, false, queryableFields);
            return names;
        }

        private bool isPrimitive(Type fieldType)
        {
            // A leaf is a CLR primitive, an enum or a primitiveMap key. decimal and nullable
            // structs are not CLR primitives, so unless registered they are descended into.
            return fieldType.IsPrimitive || fieldType.IsEnum || this.primitiveMap.ContainsKey(fieldType);
        }

        /// <summary>
        /// Appends entries for each field of type in the order GetFields returns them, depth first.
        /// obj may be null when a parent field held null; the structure is still walked from the
        /// declared type and every value comes back null.
        /// </summary>
        private void GetFieldNames(int recurseLevel, Type type, object obj, System.Reflection.BindingFlags flags, string objectGraphPath, List<ReflectNameInfo> names, Boolean ancestorQueryable, HashSet<System.Reflection.FieldInfo> queryableFields)
        {
            System.Reflection.FieldInfo[] fields = type.GetFields(flags);
            Type queryableAttrType = typeof(QueryableAttribute);

            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo fieldInfo = fields[i];
                Type fieldType = fieldInfo.FieldType;


                // Only a QueryableAttribute declared directly on the field counts, since inherit
                // is false.
                object[] attrSearch = fieldInfo.GetCustomAttributes(queryableAttrType, false);
                bool queryableAttrPresent = attrSearch != null && attrSearch.Length > 0;

                bool queryableFieldPresent = false;
                if (queryableFields != null)
                    queryableFieldPresent = queryableFields.Contains(fieldInfo) || queryableFields.Any(q => q.Name == fieldInfo.Name);

                // Queryability flows down: once a field is queryable, every leaf beneath it is
                // queryable too.
                bool queryable = ancestorQueryable || queryableAttrPresent || queryableFieldPresent;

                if (this.isPrimitive(fieldType))
                {
                    object[] attrs = fieldInfo.GetCustomAttributes(true);
                    string nameEntry = "";
                    // Top-level names use the declaring type's short name, e.g. field X declared
                    // on Player gives 'Player.X'. A field inherited from a base class takes the
                    // base class name.
                    if (recurseLevel == 0)
                    {
                        nameEntry = fieldInfo.DeclaringType.Name + this.objectPathSeparator + fieldInfo.Name;
                    }
                    else
                    {
                        // Nested names extend the parent path: field pos of type Vec on Player,
                        // with Vec holding field x, yields 'Player.pos.x'.
                        nameEntry = objectGraphPath + this.objectPathSeparator + fieldInfo.Name;
                    }

                    object value = obj == null ? null : fieldInfo.GetValue(obj);

                    string sqlType = "";
                    // Enums are stored as TEXT, so they never need a typeToSQL entry.
                    if (fieldType.IsEnum)
                    {
                        sqlType = SQLiteDataType.String;
                    }
                    else
                    {
                        sqlType = typeToSQL[fieldType];
                    }
                    ReflectNameInfo n = new ReflectNameInfo(nameEntry, sqlType, value, queryable, attrs);
                    names.Add(n);
                }
                else
                {
                    string nameEntry = "";
                    if (recurseLevel == 0)
                    {
                        nameEntry = fieldInfo.DeclaringType.Name + this.objectPathSeparator + fieldInfo.Name;
                    }
                    else
                    {
                        nameEntry = objectGraphPath + this.objectPathSeparator + fieldInfo.Name;
                    }

                    object value = obj == null ? null : fieldInfo.GetValue(obj);
                    // Recurses into the field's declared type, not the value's runtime type, and
                    // carries the path and the queryable flag down.
                    GetFieldNames(recurseLevel + 1, fieldType, value, flags, nameEntry, names, queryable, queryableFields);
                }
            }
        }
    }
}
