// Stand-in for Unity's Resources and JsonUtility. Resources.Load reads the Resources folder beside the program:
// a PNG is a Sprite named after its file; a JSON file whose "m_Script" names a ScriptableObject class, as a
// Unity asset names its script, is that object with its fields filled from the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset))
            {
                return asset;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
            {
                asset = new Sprite { name = Path.GetFileName(path) };
            }
            else if (File.Exists(file + ".json"))
            {
                string json = File.ReadAllText(file + ".json");
                string script = JsonDocument.Parse(json).RootElement.GetProperty("m_Script").GetString();
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(script)).First(t => t != null);
                asset = ScriptableObject.CreateInstance(type);
                asset.name = Path.GetFileName(path);
                JsonUtility.FromJsonOverwrite(json, asset);
            }
            else
            {
                return null;
            }
            loaded[path] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    /// <summary>JSON over the public fields of [Serializable] classes.</summary>
    public static class JsonUtility
    {
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            foreach (JsonProperty property in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                FieldInfo field = objectToOverwrite.GetType().GetField(property.Name, BindingFlags.Instance | BindingFlags.Public);
                if (field != null)
                {
                    field.SetValue(objectToOverwrite, JsonSerializer.Deserialize(property.Value.GetRawText(), field.FieldType, options));
                }
            }
        }
    }
}
