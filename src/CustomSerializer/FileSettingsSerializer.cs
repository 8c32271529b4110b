using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace CustomSerializer
{
    /// <summary>
    /// Base of the settings files: the public instance fields of the subclass are the data, written
    /// as JSON. Loading fills the existing object, so what the file lacks keeps the constructor's
    /// value, and a missing file keeps every default.
    /// </summary>
    public class FileSettingsSerializer
    {
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new FieldContractResolver(),
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            Formatting = Formatting.Indented
        };

        private string filename;

        public FileSettingsSerializer()
        {
        }

        public FileSettingsSerializer(string path)
        {
            filename = path;
        }

        public void SetFilename(string path)
        {
            filename = path;
        }

        public void LoadSettings()
        {
            LoadSettings(filename, this);
        }

        public virtual void SaveSettings()
        {
            SaveSettings(this, filename);
        }

        /// <summary>
        /// Writes the public fields of settings to file, creating its folder if needed.
        /// </summary>
        public static void SaveSettings(object settings, string file)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(file));
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, JsonConvert.SerializeObject(settings, jsonSettings));
        }

        /// <summary>
        /// Fills settings from file; a missing file leaves it unchanged.
        /// </summary>
        public static void LoadSettings(string file, object settings)
        {
            if (File.Exists(file))
            {
                JsonConvert.PopulateObject(File.ReadAllText(file), settings, jsonSettings);
            }
        }

        /// <summary>
        /// Takes public instance fields, leaving out delegates and events; a type with no public
        /// field keeps its data in private fields, so those are taken instead.
        /// </summary>
        private class FieldContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
                if (objectType.GetFields(flags).Length == 0)
                {
                    flags |= BindingFlags.NonPublic;
                }
                return objectType.GetFields(flags)
                    .Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    .Cast<MemberInfo>()
                    .ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }
    }
}
