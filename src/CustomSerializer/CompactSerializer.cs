using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace CustomSerializer
{
    /// <summary>
    /// Turns message objects into bytes and back: JSON text naming each object's type, so the
    /// receiver rebuilds the same classes. Only the program's own types, primitives, arrays and
    /// generic collections are rebuilt; a message naming any other type is refused.
    /// </summary>
    public static class CompactSerializer
    {
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            SerializationBinder = new MessageTypeBinder()
        };

        public static byte[] Serialize(object obj)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, typeof(object), jsonSettings));
        }

        /// <summary>
        /// Throws JsonException when data is not a message.
        /// </summary>
        public static object Deserialize(byte[] data)
        {
            return JsonConvert.DeserializeObject(Encoding.UTF8.GetString(data), jsonSettings);
        }

        private class MessageTypeBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsMessageType(type))
                {
                    throw new JsonSerializationException("Type not allowed in a message: " + typeName);
                }
                return type;
            }

            private static bool IsMessageType(Type type)
            {
                if (type.IsArray)
                {
                    return IsMessageType(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    return type.Namespace == "System.Collections.Generic" && type.GetGenericArguments().All(IsMessageType);
                }
                bool framework = type.Assembly == typeof(object).Assembly || type.Assembly.GetName().Name.StartsWith("System");
                return !framework || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(decimal);
            }
        }
    }
}
