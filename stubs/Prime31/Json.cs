// Stand-in for the Prime31 Json helper (Prime31.Json): JSON text to and from dictionaries, lists, strings, numbers and booleans.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace Prime31
{
	public static class Json
	{
		/// <summary>
		/// Writes dictionaries (string keys), lists, strings, booleans, numbers and null as JSON.
		/// </summary>
		public static string encode(object obj)
		{
			var sb = new StringBuilder();
			write(sb, obj);
			return sb.ToString();
		}

		/// <summary>
		/// Reads JSON into Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long (whole numbers),
		/// double, bool or null; a T that is not one of these is filled by the field names.
		/// </summary>
		public static T decode<T>(string json)
		{
			object value = decode(json);
			if (value is T)
				return (T)value;
			if (value == null)
				return default(T);
			return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
		}

		public static object decode(string json)
		{
			using (var doc = JsonDocument.Parse(json))
				return read(doc.RootElement);
		}

		private static object read(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var dict = new Dictionary<string, object>();
				foreach (var p in e.EnumerateObject())
					dict[p.Name] = read(p.Value);
				return dict;
			case JsonValueKind.Array:
				var list = new List<object>();
				foreach (var item in e.EnumerateArray())
					list.Add(read(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				if (e.TryGetInt64(out l))
					return l;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		private static void write(StringBuilder sb, object obj)
		{
			if (obj == null) {
				sb.Append("null");
			} else if (obj is string || obj is char) {
				sb.Append(JsonSerializer.Serialize(obj.ToString()));
			} else if (obj is bool) {
				sb.Append((bool)obj ? "true" : "false");
			} else if (obj is IDictionary) {
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry entry in (IDictionary)obj) {
					if (!first)
						sb.Append(',');
					first = false;
					sb.Append(JsonSerializer.Serialize(entry.Key.ToString()));
					sb.Append(':');
					write(sb, entry.Value);
				}
				sb.Append('}');
			} else if (obj is IEnumerable) {
				sb.Append('[');
				bool first = true;
				foreach (var item in (IEnumerable)obj) {
					if (!first)
						sb.Append(',');
					first = false;
					write(sb, item);
				}
				sb.Append(']');
			} else if (obj is IConvertible && !(obj is Enum)) {
				sb.Append(Convert.ToString(obj, CultureInfo.InvariantCulture));
			} else {
				sb.Append(JsonSerializer.Serialize(obj.ToString()));
			}
		}
	}
}
