using System.Collections;
using System.Collections.Generic;

namespace flash {
	/// <summary>
	/// An Object written as a literal { key: value, ... }: each pair of its initializer becomes a
	/// property, and walking it gives the properties as pairs.
	/// </summary>
	public class AssociativeArray : Object, IEnumerable<KeyValuePair<string, object>> {
		public void Add(KeyValuePair<string, object> pair) {
			this[pair.Key] = pair.Value;
		}

		public IEnumerator<KeyValuePair<string, object>> GetEnumerator() {
			KeysEnumerator<string> keys = GetForInEnumerator(this);
			while (keys.MoveNext()) {
				yield return new KeyValuePair<string, object>(keys.Current, this[keys.Current]);
			}
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
