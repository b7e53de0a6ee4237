// Stand-in for the Prime31 Json helper (Prime31.Json): JSON text to and from dictionaries, lists, strings, numbers and booleans.
using System.Collections.Generic;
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
			return JsonSerializer.Serialize(obj);
		}

		/// <summary>
		/// Reads JSON into Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long (whole numbers),
		/// double, bool or null.
		/// </summary>
		public static T decode<T>(string json)
		{
			return (T)decode(json);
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
	}
}
