// Stand-in for Unity 4's engine API: Resources (JSON layouts and blank art placeholders under EngineHost.ResourcesRoot) and Instantiate's cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public sealed partial class Resources
    {
        static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache() { s_Cache.Clear(); }

        public static Object Load(string path)
        {
            Object asset;
            if (s_Cache.TryGetValue(path, out asset) && asset) return asset;
            string file = Path.Combine(EngineHost.ResourcesRoot, path);
            if (File.Exists(file + ".json")) asset = Layout.Read(file + ".json");
            else if (File.Exists(file + ".wav") || File.Exists(file + ".mp3") || File.Exists(file + ".ogg")) asset = new AudioClip();
            else if (File.Exists(file + ".png") || File.Exists(file + ".jpg")) asset = new Texture2D();
            else if (File.Exists(file + ".cubemap")) asset = new Cubemap();
            else if (File.Exists(file + ".anim")) asset = new AnimationClip();
            else return null;
            // A layout's root keeps the name written in its file rather than the file's name,
            // which Unity gives a loaded prefab.
            if (!(asset is GameObject)) asset.name = Path.GetFileName(path);
            s_Cache[path] = asset;
            return asset;
        }
    }

    // Reads a layout file into a template: a GameObject hierarchy outside the scene.
    internal sealed partial class Layout
    {
        string m_File;
        GameObject m_Root;
        HashSet<Component> m_AutoAdded = new HashSet<Component>();

        internal static GameObject Read(string file)
        {
            Layout layout = new Layout();
            layout.m_File = file;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                List<KeyValuePair<Component, JsonElement>> pending = new List<KeyValuePair<Component, JsonElement>>();
                layout.m_Root = layout.Build(doc.RootElement, null, pending);
                foreach (KeyValuePair<Component, JsonElement> p in pending)
                {
                    foreach (JsonProperty prop in p.Value.EnumerateObject())
                    {
                        if (prop.Name != "type") layout.SetMember(p.Key, prop.Name, prop.Value);
                    }
                }
            }
            return layout.m_Root;
        }

        GameObject Build(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> pending)
        {
            JsonElement v;
            GameObject go = new GameObject(e.GetProperty("name").GetString(), false);
            if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
            if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
            if (e.TryGetProperty("active", out v)) go.m_ActiveSelf = v.GetBoolean();
            if (e.TryGetProperty("static", out v)) go.isStatic = v.GetBoolean();
            Transform t = go.m_Transform;
            if ((object)parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            if (e.TryGetProperty("position", out v)) t.m_LocalPosition = (Vector3)Convert(v, typeof(Vector3));
            if (e.TryGetProperty("rotation", out v)) t.m_LocalRotation = (Quaternion)Convert(v, typeof(Quaternion));
            if (e.TryGetProperty("scale", out v)) t.m_LocalScale = (Vector3)Convert(v, typeof(Vector3));
            if (e.TryGetProperty("components", out v))
            {
                foreach (JsonElement c in v.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Component comp = typeName == "Transform" ? t : AddComponent(go, typeName);
                    if (comp != null) pending.Add(new KeyValuePair<Component, JsonElement>(comp, c));
                }
            }
            if (e.TryGetProperty("children", out v))
            {
                foreach (JsonElement c in v.EnumerateArray()) Build(c, t, pending);
            }
            return go;
        }

        // A component that RequireComponent already added is used for the entry of its type.
        Component AddComponent(GameObject go, string typeName)
        {
            Type type = Engine.FindType(typeName);
            if (type == null)
            {
                Debug.LogError("Layout " + m_File + ": unknown component type " + typeName);
                return null;
            }
            foreach (Component c in go.m_Components)
            {
                if (c.GetType() == type && m_AutoAdded.Remove(c)) return c;
            }
            List<Component> before = new List<Component>(go.m_Components);
            Component added = go.AddComponent(type);
            foreach (Component c in go.m_Components)
            {
                if (!before.Contains(c) && !ReferenceEquals(c, added)) m_AutoAdded.Add(c);
            }
            return added;
        }

        void SetMember(object target, string key, JsonElement value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(key, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                {
                    f.SetValue(target, Convert(value, f.FieldType));
                    return;
                }
                PropertyInfo p = t.GetProperty(key, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (p != null && p.SetMethod != null && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(target, Convert(value, p.PropertyType));
                    return;
                }
            }
            Debug.LogError("Layout " + m_File + ": " + target.GetType().Name + " has no field or property " + key);
        }

        static float[] Numbers(JsonElement v)
        {
            float[] n = new float[v.GetArrayLength()];
            int i = 0;
            foreach (JsonElement e in v.EnumerateArray()) n[i++] = e.GetSingle();
            return n;
        }

        object Convert(JsonElement v, Type type)
        {
            if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            JsonElement inner;
            if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("ref", out inner)) return Reference(inner.GetString(), type);
            if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("resource", out inner))
            {
                Object asset = Resources.Load(inner.GetString());
                if (asset == null) Debug.LogError("Layout " + m_File + ": no resource " + inner.GetString());
                GameObject go = asset as GameObject;
                if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
                return asset;
            }
            if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (type.IsEnum)
            {
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
            }
            if (type == typeof(bool)) return v.GetBoolean();
            if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(v.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
            if (type == typeof(LayerMask)) return (LayerMask)v.GetInt32();
            if (type == typeof(Vector2)) { float[] n = Numbers(v); return new Vector2(n[0], n[1]); }
            if (type == typeof(Vector3)) { float[] n = Numbers(v); return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f); }
            if (type == typeof(Vector4)) { float[] n = Numbers(v); return new Vector4(n[0], n[1], n[2], n.Length > 3 ? n[3] : 0f); }
            if (type == typeof(Quaternion)) { float[] n = Numbers(v); return Quaternion.Euler(n[0], n[1], n[2]); }
            if (type == typeof(Color)) { float[] n = Numbers(v); return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f); }
            if (type == typeof(Rect)) { float[] n = Numbers(v); return new Rect(n[0], n[1], n[2], n[3]); }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, v.GetArrayLength());
                int i = 0;
                foreach (JsonElement e in v.EnumerateArray()) array.SetValue(Convert(e, element), i++);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, type.GetGenericArguments()[0]));
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                Debug.LogError("Layout " + m_File + ": " + type.Name + " values are given as {\"ref\"} or {\"resource\"}");
                return null;
            }
            object value = Cloner.NewInstance(type);
            foreach (JsonProperty p in v.EnumerateObject()) SetMember(value, p.Name, p.Value);
            return value;
        }

        object Reference(string path, Type type)
        {
            Transform t = path.Length == 0 ? m_Root.m_Transform : m_Root.m_Transform.Find(path);
            if ((object)t == null)
            {
                Debug.LogError("Layout " + m_File + ": no object at " + path);
                return null;
            }
            if (type.IsAssignableFrom(typeof(GameObject))) return t.m_GameObject;
            Component c = t.m_GameObject.GetComponent(type);
            if (c == null) Debug.LogError("Layout " + m_File + ": no " + type.Name + " on " + path);
            return c;
        }
    }

    // Instantiate: copies a hierarchy with its components; references inside it are pointed at the copies.
    internal static partial class Cloner
    {
        internal static object NewInstance(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            if (go == null) go = comp.m_GameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> created = new List<GameObject>();
            GameObject root = CreateTree(go.m_Transform, null, map, created);
            root.m_Name = go.m_Name + "(Clone)";
            Transform t = root.m_Transform;
            t.m_LocalPosition = position.HasValue ? position.Value : go.m_Transform.position;
            t.m_LocalRotation = rotation.HasValue ? rotation.Value : go.m_Transform.rotation;
            foreach (KeyValuePair<object, object> p in map)
            {
                if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map, 0);
            }
            foreach (GameObject g in created)
            {
                g.m_InScene = true;
                Engine.AddObject(g);
                foreach (Component c in g.m_Components) Engine.Register(c);
            }
            Engine.RefreshHierarchy(root);
            return comp != null ? (Object)map[comp] : root;
        }

        static GameObject CreateTree(Transform source, Transform parent, Dictionary<object, object> map, List<GameObject> created)
        {
            GameObject src = source.m_GameObject;
            GameObject go = new GameObject(src.m_Name, false);
            created.Add(go);
            go.tag = src.tag;
            go.layer = src.layer;
            go.isStatic = src.isStatic;
            go.m_ActiveSelf = src.m_ActiveSelf;
            Transform t = go.m_Transform;
            t.m_LocalPosition = source.m_LocalPosition;
            t.m_LocalRotation = source.m_LocalRotation;
            t.m_LocalScale = source.m_LocalScale;
            if ((object)parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            map[src] = go;
            map[source] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                Behaviour b = copy as Behaviour;
                if (b != null) b.m_Enabled = ((Behaviour)c).m_Enabled;
                go.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.m_Children)
            {
                if (!child.m_Destroyed) CreateTree(child, t, map, created);
            }
            return go;
        }

        static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
        {
            for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Private fields are copied too, unless they are marked NonSerialized, while
                    // readonly ones are skipped. Unity's Instantiate copies only serialized fields
                    // (public ones or those marked SerializeField), so a private field keeps its
                    // value in a clone here but is reset in Unity.
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    object copy;
                    if (Copy(f.GetValue(source), map, depth, out copy)) f.SetValue(target, copy);
                }
            }
        }

        // False for what is not copied (delegates, system collections other than List, plain classes not marked Serializable).
        static bool Copy(object value, Dictionary<object, object> map, int depth, out object copy)
        {
            copy = value;
            if (value == null) return true;
            Object o = value as Object;
            if ((object)o != null)
            {
                object mapped;
                if (map.TryGetValue(o, out mapped)) copy = mapped;
                return true;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal) return true;
            if (type.IsArray)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object e;
                    if (Copy(source.GetValue(i), map, depth, out e)) array.SetValue(e, i);
                }
                copy = array;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    object e;
                    list.Add(Copy(item, map, depth, out e) ? e : null);
                }
                copy = list;
                return true;
            }
            if (type.Assembly == typeof(Object).Assembly) return true;
            if (type.Namespace != null && type.Namespace.StartsWith("System")) return type.IsValueType;
            if (!type.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(type)) return type.IsValueType;
            if (depth >= 8) return true;
            copy = NewInstance(type);
            CopyFields(value, copy, map, depth + 1);
            return true;
        }
    }
}
