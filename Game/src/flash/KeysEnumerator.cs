using System.Collections.Generic;

namespace flash {
	/// <summary>
	/// Walks the keys of an object's or dictionary's table for a for-in loop. A null table gives
	/// an empty walk.
	/// </summary>
	public struct KeysEnumerator<K> {
		private Dictionary<K, object>.Enumerator mEnumerator;
		private readonly bool mHasTable;

		public KeysEnumerator(Dictionary<K, object> table) {
			mHasTable = table != null;
			mEnumerator = mHasTable ? table.GetEnumerator() : default(Dictionary<K, object>.Enumerator);
		}

		public bool MoveNext() {
			return mHasTable && mEnumerator.MoveNext();
		}

		public K Current {
			get { return mEnumerator.Current.Key; }
		}
	}
}
