// Stand-in for the engine (Unity): JsonUtility, which reads an object's serialized fields (public
// and [SerializeField] ones, by field name) from JSON; Resources.Load reads ScriptableObject assets
// with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

		public static object FromJson(string json, Type type)
		{
			object target = Activator.CreateInstance(type, true);
			FromJsonOverwrite(json, target);
			return target;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				fill(objectToOverwrite, document.RootElement);
			}
		}

		private static void fill(object target, JsonElement json)
		{
			foreach (JsonProperty property in json.EnumerateObject())
			{
				FieldInfo field = findField(target.GetType(), property.Name);
				if (field != null) field.SetValue(target, read(property.Value, field.FieldType));
			}
		}

		private static FieldInfo findField(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A public field marked [NonSerialized] is still read here, unlike Unity, which
				// leaves such fields out of serialization.
				if (f != null && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) return f;
			}
			return null;
		}

		private static object read(JsonElement json, Type type)
		{
			if (json.ValueKind == JsonValueKind.Null) return null;
			if (type == typeof(string)) return json.GetString();
			if (type.IsEnum) return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
			if (type == typeof(bool)) return json.GetBoolean();
			if (type.IsPrimitive) return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
				foreach (JsonElement item in json.EnumerateArray()) list.Add(read(item, element));
				if (!type.IsArray) return list;
				Array array = Array.CreateInstance(element, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			// A field of any other class or struct type is created and filled here even without
			// [Serializable], unlike Unity, which skips fields of such custom types.
			object value = Activator.CreateInstance(type, true);
			fill(value, json);
			return value;
		}
	}
}
