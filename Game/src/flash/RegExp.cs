using System.Text.RegularExpressions;

namespace flash {
	/// <summary>
	/// Regular expression. The source may be given in literal form "/pattern/flags"; flags g
	/// (global), i (ignore case), m (multiline) and s (dot matches newline) are honoured.
	/// </summary>
	public class RegExp : Object {
		/// <summary>
		/// Result of exec: the whole match, then each group (null for a group that did not take
		/// part).
		/// </summary>
		public class ExecResultArray : Array {
		}

		private readonly Regex mRegex;
		private readonly string mSource;
		private readonly bool mGlobal;
		private int mLastIndex;

		public RegExp(string re, string flags = "") {
			string pattern = re;
			int last = re.LastIndexOf('/');
			if (re.Length > 1 && re[0] == '/' && last > 0) {
				pattern = re.Substring(1, last - 1);
				flags = flags + re.Substring(last + 1);
			}
			RegexOptions options = RegexOptions.None;
			if (flags.Contains("i")) { options |= RegexOptions.IgnoreCase; }
			if (flags.Contains("m")) { options |= RegexOptions.Multiline; }
			if (flags.Contains("s")) { options |= RegexOptions.Singleline; }
			mGlobal = flags.Contains("g");
			mSource = pattern;
			mRegex = new Regex(pattern, options);
		}

		/// <summary>
		/// A global expression searches on from where its last match ended; no match gives null
		/// and starts the next search from the beginning.
		/// </summary>
		public ExecResultArray exec(string s) {
			int start = mGlobal ? mLastIndex : 0;
			Match m = (start <= s.Length) ? mRegex.Match(s, start) : Match.Empty;
			if (!m.Success) {
				mLastIndex = 0;
				return null;
			}
			ExecResultArray result = new ExecResultArray();
			foreach (Group g in m.Groups) {
				result.push(g.Success ? g.Value : null);
			}
			if (mGlobal) {
				mLastIndex = m.Index + m.Length;
			}
			return result;
		}
		internal Array match(string s) {
			if (!mGlobal) {
				return exec(s);
			}
			Array result = new Array();
			foreach (Match m in mRegex.Matches(s)) {
				result.push(m.Value);
			}
			return result.length > 0 ? result : null;
		}
		internal string replace(string s, string replacement) {
			return mGlobal ? mRegex.Replace(s, replacement) : mRegex.Replace(s, replacement, 1);
		}
		public override string toString() {
			return "/" + mSource + "/" + (mGlobal ? "g" : "");
		}
	}
}
