using System;

namespace flash {
	/// <summary>
	/// ActionScript String methods, called as String.method(text, ...). Positions are Numbers and
	/// are clamped to the text as ActionScript does.
	/// </summary>
	public static class String {
		public static string toString(object value) {
			return Object.String(value);
		}
		public static string toLowerCase(string s) {
			return s.ToLowerInvariant();
		}
		public static string toLocaleLowerCase(string s) {
			return s.ToLower();
		}
		/// <summary>
		/// The parts between separators; an empty separator splits into single characters.
		/// </summary>
		public static Array split(string s, string separator) {
			Array result = new Array();
			if (separator.Length == 0) {
				foreach (char c in s) {
					result.push(c.ToString());
				}
				return result;
			}
			foreach (string part in s.Split(new[] { separator }, StringSplitOptions.None)) {
				result.push(part);
			}
			return result;
		}
		public static int indexOf(string s, string value, double startIndex = 0) {
			int start = clamp(startIndex, s.Length);
			return s.IndexOf(value, start, StringComparison.Ordinal);
		}
		/// <summary>
		/// length characters from start; a negative start counts from the end.
		/// </summary>
		public static string substr(string s, double startIndex = 0, double length = int.MaxValue) {
			int start = startIndex < 0 ? System.Math.Max(0, s.Length + (int)startIndex) : clamp(startIndex, s.Length);
			int len = (int)System.Math.Max(0, System.Math.Min(length, s.Length - start));
			return s.Substring(start, len);
		}
		/// <summary>
		/// The characters between the two positions, whichever comes first; negatives count as 0.
		/// </summary>
		public static string substring(string s, double startIndex = 0, double endIndex = int.MaxValue) {
			int a = clamp(startIndex, s.Length);
			int b = clamp(endIndex, s.Length);
			return a <= b ? s.Substring(a, b - a) : s.Substring(b, a - b);
		}
		/// <summary>
		/// Like substring, but negative positions count from the end and a start past the end
		/// gives "".
		/// </summary>
		public static string slice(string s, double startIndex = 0, double endIndex = int.MaxValue) {
			int a = startIndex < 0 ? System.Math.Max(0, s.Length + (int)startIndex) : clamp(startIndex, s.Length);
			int b = endIndex < 0 ? System.Math.Max(0, s.Length + (int)endIndex) : clamp(endIndex, s.Length);
			return b > a ? s.Substring(a, b - a) : string.Empty;
		}
		public static string charAt(string s, double index) {
			return (index >= 0 && index < s.Length) ? s[(int)index].ToString() : string.Empty;
		}
		/// <summary>
		/// The UTF-16 code at index, or 0 outside the text (NaN as the int its callers store).
		/// </summary>
		public static int charCodeAt(string s, double index) {
			return (index >= 0 && index < s.Length) ? s[(int)index] : 0;
		}
		/// <summary>
		/// A RegExp pattern replaces one match, or all with the g flag; any other pattern is
		/// taken as text and only its first occurrence is replaced.
		/// </summary>
		public static string replace(string s, object pattern, object replacement) {
			string with = Object.String(replacement);
			RegExp regExp = pattern as RegExp;
			if (regExp != null) {
				return regExp.replace(s, with);
			}
			string search = Object.String(pattern);
			int i = s.IndexOf(search, StringComparison.Ordinal);
			return i < 0 ? s : s.Substring(0, i) + with + s.Substring(i + search.Length);
		}
		/// <summary>
		/// With the g flag, every matched text; otherwise the first match and its groups. No match
		/// gives null.
		/// </summary>
		public static Array match(string s, RegExp pattern) {
			return pattern.match(s);
		}

		private static int clamp(double index, int length) {
			if (double.IsNaN(index) || index < 0) {
				return 0;
			}
			return index > length ? length : (int)index;
		}
	}
}
