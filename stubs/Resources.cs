// Stand-in for the Unity engine's Resources: Load builds the blank placeholder that the data file
// Resources/placeholders.json (from src/Resources) gives for a path, or returns null as Unity does
// for an unknown one. The same file lists the animation clips' events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Resources
    {
        static JsonElement data;
        static bool loaded;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, List<(float, string)>> clipCache = new Dictionary<string, List<(float, string)>>();

        static JsonElement Data()
        {
            if (!loaded)
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", "placeholders.json");
                data = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
                loaded = true;
            }
            return data;
        }

        static bool Matches(string pattern, string name)
        {
            foreach (string p in pattern.Split('|'))
            {
                if (Regex.IsMatch(name, "^" + Regex.Escape(p).Replace("\\*", ".*") + "$")) return true;
            }
            return false;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        /// <summary>
        /// Unlike Unity, which loads the asset stored at that exact path, this stub takes the first
        /// entry in placeholders.json whose pattern fits the path and makes a new blank object from
        /// it. In a pattern, '|' splits alternatives and '*' matches any run of characters. Each
        /// result, null included, is cached per path string.
        /// </summary>
        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object cached)) return cached;
            Object result = null;
            foreach (JsonElement entry in Data().GetProperty("paths").EnumerateArray())
            {
                if (!Matches(entry.GetProperty("path").GetString(), path)) continue;
                string shortName = path.Substring(path.LastIndexOf('/') + 1);
                if (entry.TryGetProperty("asset", out JsonElement asset))
                {
                    result = (Object)Activator.CreateInstance(FindType(asset.GetString()));
                    result.name = shortName;
                }
                else
                {
                    JsonElement spec = entry.GetProperty("object");
                    if (spec.ValueKind == JsonValueKind.String) spec = Data().GetProperty("objects").GetProperty(spec.GetString());
                    result = Build(spec, shortName);
                }
                break;
            }
            cache[path] = result;
            return result;
        }

        /// <summary>
        /// Unity's Resources has no such member. The events come from the first clips entry whose
        /// pattern matches the clip name, as time and name pairs, and the list is empty when no
        /// entry matches.
        /// </summary>
        internal static List<(float, string)> ClipEvents(string clip)
        {
            if (clipCache.TryGetValue(clip, out List<(float, string)> found)) return found;
            List<(float, string)> list = new List<(float, string)>();
            foreach (JsonElement entry in Data().GetProperty("clips").EnumerateArray())
            {
                if (!Matches(entry.GetProperty("clips").GetString(), clip)) continue;
                foreach (JsonElement ev in entry.GetProperty("events").EnumerateArray())
                {
                    list.Add((ev[0].GetSingle(), ev[1].GetString()));
                }
                break;
            }
            clipCache[clip] = list;
            return list;
        }

        static GameObject Build(JsonElement spec, string name)
        {
            GameObject go = new GameObject(spec.TryGetProperty("name", out JsonElement n) ? n.GetString() : name, true);
            foreach (JsonProperty p in spec.EnumerateObject())
            {
                switch (p.Name)
                {
                    case "tag": go.tag = p.Value.GetString(); break;
                    case "active": go.activeSelfFlag = p.Value.GetBoolean(); break;
                    case "position": go.transform.localPosition = Vector(p.Value); break;
                    case "rotation": go.transform.localEulerAngles = Vector(p.Value); break;
                    case "scale": go.transform.localScale = Vector(p.Value); break;
                    case "components":
                        foreach (JsonElement c in p.Value.EnumerateArray())
                        {
                            Component comp = go.AddComponent(FindType(c.GetProperty("component").GetString()));
                            foreach (JsonProperty field in c.EnumerateObject())
                            {
                                if (field.Name != "component") SetMember(comp, field.Name, field.Value);
                            }
                        }
                        break;
                    case "children":
                        foreach (JsonElement child in p.Value.EnumerateArray())
                        {
                            Build(child, "child").transform.AttachQuietly(go.transform);
                        }
                        break;
                }
            }
            return go;
        }

        static Vector3 Vector(JsonElement e) { return new Vector3(e[0].GetSingle(), e[1].GetSingle(), e[2].GetSingle()); }

        static Type FindType(string name)
        {
            Type t = typeof(Object).Assembly.GetType("UnityEngine." + name);
            if (t != null) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(name);
                if (t != null) return t;
            }
            throw new ArgumentException("No component type " + name);
        }

        static void SetMember(Component comp, string member, JsonElement value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo prop = comp.GetType().GetProperty(member, flags);
            FieldInfo field = prop == null ? comp.GetType().GetField(member, flags) : null;
            Type type = prop != null ? prop.PropertyType : field.FieldType;
            object v;
            if (type == typeof(Vector3)) v = Vector(value);
            else if (type == typeof(bool)) v = value.GetBoolean();
            else if (type == typeof(string)) v = value.GetString();
            else if (type.IsEnum) v = Enum.ToObject(type, value.GetInt32());
            else v = Convert.ChangeType(value.GetDouble(), type, CultureInfo.InvariantCulture);
            if (prop != null) prop.SetValue(comp, v);
            else field.SetValue(comp, v);
        }
    }
}
