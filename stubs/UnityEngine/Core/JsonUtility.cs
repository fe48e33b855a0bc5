// Stand-in for UnityEngine.JsonUtility (Unity engine): the serialized fields of an object to and from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Public and [SerializeField] fields; nested [Serializable] types, arrays and lists; enums as numbers; object references skipped.</summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
                WriteObject(writer, obj, 0);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json)) return default;
            // Any type is constructed here, including MonoBehaviour and ScriptableObject
            // subclasses, unlike Unity's FromJson, which refuses those types with an
            // ArgumentException.
            object obj = Activator.CreateInstance(typeof(T), true);
            FromJsonOverwrite(json, obj);
            return (T)obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite) => Overwrite(json, objectToOverwrite, false);

        /// <summary>With assetPaths (data files), an object-reference field may name another data file by its Resources path.</summary>
        internal static void Overwrite(string json, object obj, bool assetPaths)
        {
            // Malformed JSON throws System.Text.Json's JsonException in this stub, unlike Unity,
            // which reports a parse error as an ArgumentException.
            using (JsonDocument doc = JsonDocument.Parse(json)) ReadObject(doc.RootElement, obj, 0, assetPaths);
        }

        /// <summary>The fields Unity serializes, base class first: public or [SerializeField], not static, readonly or [NonSerialized].</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            if (type == null || type == typeof(object) || type == typeof(Object) || type == typeof(ValueType)) return Enumerable.Empty<FieldInfo>();
            return SerializedFields(type.BaseType).Concat(type
                .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))));
        }

        /// <summary>A class or struct of the code's own (or the engine's) marked [Serializable]; framework types aside.</summary>
        internal static bool IsNested(Type t) =>
            !t.IsPrimitive && !t.IsEnum && t != typeof(string) && !t.IsArray && t.IsDefined(typeof(SerializableAttribute), false)
            && !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        /// <summary>A new instance of a nested type; like Unity, without a constructor when it has no parameterless one.</summary>
        internal static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        internal static Type ListElement(Type t) =>
            t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        /// <summary>Whether Unity serializes a field of this type; object references only when asked.</summary>
        internal static bool Serialized(Type t, bool references)
        {
            Type element = ListElement(t);
            return element != null ? ListElement(element) == null && Serialized(element, references)
                : t.IsPrimitive || t.IsEnum || t == typeof(string) || IsNested(t) || references && typeof(Object).IsAssignableFrom(t);
        }

        private static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            w.WriteStartObject();
            foreach (FieldInfo f in SerializedFields(obj.GetType()).Where(f => Serialized(f.FieldType, false)))
            {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.FieldType, f.GetValue(obj), depth);
            }
            w.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter w, Type t, object value, int depth)
        {
            Type element = ListElement(t);
            if (element != null)
            {
                w.WriteStartArray();
                if (value != null) foreach (object item in (IEnumerable)value) WriteValue(w, element, item, depth);
                w.WriteEndArray();
            }
            else if (t == typeof(string)) w.WriteStringValue((string)value ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)value);
            else if (t == typeof(float)) w.WriteNumberValue((float)value);
            else if (t == typeof(double)) w.WriteNumberValue((double)value);
            else if (t.IsEnum) w.WriteNumberValue(Convert.ToInt64(value));
            else if (t.IsPrimitive) w.WriteRawValue(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (depth < 10) WriteObject(w, value ?? New(t), depth + 1);
            else w.WriteNullValue();
        }

        private static void ReadObject(JsonElement json, object obj, int depth, bool paths)
        {
            if (json.ValueKind != JsonValueKind.Object) return;
            foreach (FieldInfo f in SerializedFields(obj.GetType()).Where(f => Serialized(f.FieldType, paths)))
                if (json.TryGetProperty(f.Name, out JsonElement e))
                    f.SetValue(obj, ReadValue(e, f.FieldType, f.GetValue(obj), depth, paths));
        }

        private static object ReadValue(JsonElement e, Type t, object old, int depth, bool paths)
        {
            Type element = ListElement(t);
            if (element != null)
            {
                if (e.ValueKind != JsonValueKind.Array) return old;
                object[] items = e.EnumerateArray().Select(i => ReadValue(i, element, null, depth, paths)).ToArray();
                IList list = t.IsArray ? (IList)Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Length; i++)
                    if (t.IsArray) list[i] = items[i];
                    else list.Add(items[i]);
                return list;
            }
            switch (e.ValueKind)
            {
                case JsonValueKind.String when t == typeof(string):
                    return e.GetString();
                case JsonValueKind.String when paths && typeof(Object).IsAssignableFrom(t):
                    Object asset = Resources.Load(e.GetString());
                    return t.IsInstanceOfType(asset) ? asset : old;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return t == typeof(bool) ? e.GetBoolean() : old;
                case JsonValueKind.Number when t.IsEnum:
                    return Enum.ToObject(t, e.GetInt64());
                case JsonValueKind.Number when t == typeof(float) || t == typeof(double):
                    return Convert.ChangeType(e.GetDouble(), t);
                case JsonValueKind.Number when t.IsPrimitive:
                    return Convert.ChangeType(e.GetDecimal(), t, CultureInfo.InvariantCulture);
                case JsonValueKind.Object when IsNested(t) && depth < 10:
                    object nested = old ?? New(t);
                    ReadObject(e, nested, depth + 1, paths);
                    return nested;
                default:
                    return old ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
            }
        }
    }
}
