using System.Collections.Generic;

namespace flash.utils {
	/// <summary>
	/// Map from any key to any value. Keys are compared with Equals, so strings match by value and
	/// objects by identity unless they define equality. A missing key reads as null.
	/// </summary>
	public class Dictionary : Object {
		private readonly Dictionary<object, object> mDict = new Dictionary<object, object>();

		public Dictionary<object, object> getInternalDict() {
			return mDict;
		}

		public object this[object key] {
			get {
				object value;
				return (key != null && mDict.TryGetValue(key, out value)) ? value : null;
			}
			set {
				mDict[key] = value;
			}
		}

		public Dictionary<object, object>.KeyCollection Keys {
			get { return mDict.Keys; }
		}
		public Dictionary<object, object>.KeyCollection getKeys() {
			return mDict.Keys;
		}
		public new Dictionary<object, object>.ValueCollection Values {
			get { return mDict.Values; }
		}
		/// <summary>
		/// Number of entries.
		/// </summary>
		public int Length {
			get { return mDict.Count; }
		}

		public void clear() {
			mDict.Clear();
		}

		public override bool hasOwnProperty(object key) {
			return key != null && mDict.ContainsKey(key);
		}
		protected override void delete(string key) {
			mDict.Remove(key);
		}
		protected override void delete(int key) {
			mDict.Remove(key);
		}
		protected override void delete(long key) {
			mDict.Remove(key);
		}
	}
}
