// Stand-in for UnityEngine.RectTransformUtility and JsonUtility (Unity 5 engine). RectTransformUtility maps
// screen points through the camera (or straight, for overlay canvases) onto a RectTransform's plane.
// JsonUtility writes and reads public and [SerializeField] fields, as Unity's serializer does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            if (cam != null) return cam.ScreenPointToRay(screenPos);
            return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Ray ray = ScreenPointToRay(cam, screenPoint);
            Vector3 normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(normal, ray.direction);
            if (Math.Abs(denom) < 1E-6f) return false;
            float t = Vector3.Dot(normal, rect.position - ray.origin) / denom;
            // Unity's Plane.Raycast rejects a hit at distance zero and tests for parallel rays
            // with an approximate zero check; this stub accepts a t of 0.
            if (t < 0f) return false;
            worldPoint = ray.GetPoint(t);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) { return RectangleContainsScreenPoint(rect, screenPoint, null); }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            // Unity also throws ArgumentException for engine objects other than MonoBehaviour and
            // ScriptableObject, while this stub writes them like any other class.
            if (obj == null) return "";
            var sb = new StringBuilder();
            WriteObject(sb, obj, prettyPrint, 0);
            return sb.ToString();
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Unity throws ArgumentException for abstract types and UnityEngine.Object subclasses
            // rather than constructing them; this stub has no such check.
            object obj = Activator.CreateInstance(type, true);
            FromJsonOverwrite(json, obj);
            return obj;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            // Unity returns without change on a null or empty string, whereas here
            // JsonDocument.Parse throws on it.
            using (JsonDocument doc = JsonDocument.Parse(json))
                Fill(objectToOverwrite, doc.RootElement);
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            var list = new List<FieldInfo>();
            for (; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                var own = new List<FieldInfo>();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    own.Add(f);
                }
                list.InsertRange(0, own);
            }
            return list;
        }

        static bool IsSerializableValue(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            // Unlike Unity, which serializes no nested arrays or lists, this recursion accepts
            // jagged arrays and lists of lists.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableValue(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableValue(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            // Any struct passes here, though Unity's serializer needs [Serializable] on a custom
            // struct.
            return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) || typeof(Object).IsAssignableFrom(t);
        }

        static void Indent(StringBuilder sb, bool pretty, int depth) { if (pretty) { sb.Append('\n'); sb.Append(' ', depth * 4); } }

        static void WriteObject(StringBuilder sb, object obj, bool pretty, int depth)
        {
            sb.Append('{');
            bool first = true;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                if (!IsSerializableValue(f.FieldType)) continue;
                if (!first) sb.Append(',');
                first = false;
                Indent(sb, pretty, depth + 1);
                WriteString(sb, f.Name);
                sb.Append(pretty ? ": " : ":");
                WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
            }
            if (!first) Indent(sb, pretty, depth);
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object v, Type t, bool pretty, int depth)
        {
            if (t == typeof(string)) { WriteString(sb, (string)v ?? ""); return; }
            if (t == typeof(bool)) { sb.Append((bool)v ? "true" : "false"); return; }
            if (t.IsEnum) { sb.Append(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture)); return; }
            if (t == typeof(float)) { sb.Append(((float)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t == typeof(double)) { sb.Append(((double)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t == typeof(char)) { sb.Append((int)(char)v); return; }
            if (t.IsPrimitive) { sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); return; }
            if (typeof(Object).IsAssignableFrom(t)) { sb.Append("{\"instanceID\":").Append(v is Object && (Object)v != null ? ((Object)v).GetInstanceID() : 0).Append('}'); return; }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                sb.Append('[');
                bool first = true;
                if (v != null)
                    foreach (object item in (IEnumerable)v)
                    {
                        if (!first) sb.Append(',');
                        first = false;
                        Indent(sb, pretty, depth + 1);
                        WriteValue(sb, item, et, pretty, depth + 1);
                    }
                if (!first) Indent(sb, pretty, depth);
                sb.Append(']');
                return;
            }
            if (v == null) v = Activator.CreateInstance(t, true);
            WriteObject(sb, v, pretty, depth);
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        static void Fill(object obj, JsonElement e)
        {
            if (e.ValueKind != JsonValueKind.Object) return;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                JsonElement v;
                if (!e.TryGetProperty(f.Name, out v) || !IsSerializableValue(f.FieldType) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                object r = Read(v, f.FieldType, f.GetValue(obj));
                if (r != null || !f.FieldType.IsValueType) f.SetValue(obj, r);
            }
        }

        static object Read(JsonElement v, Type t, object existing)
        {
            try
            {
                if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Null ? null : v.GetRawText();
                if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True;
                if (t.IsEnum) return Enum.ToObject(t, v.GetInt64());
                if (t == typeof(char)) return (char)v.GetInt32();
                if (t.IsPrimitive) return Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
                if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                    if (v.ValueKind == JsonValueKind.Array) foreach (JsonElement item in v.EnumerateArray()) list.Add(Read(item, et, null));
                    if (!t.IsArray) return list;
                    Array arr = Array.CreateInstance(et, list.Count);
                    list.CopyTo(arr, 0);
                    return arr;
                }
                object o = existing ?? Activator.CreateInstance(t, true);
                Fill(o, v);
                return o;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException || ex is OverflowException)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
        }
    }
}
