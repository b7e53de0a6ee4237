using System.Collections.Generic;

namespace flash {
	/// <summary>
	/// Walks the values of an object's or dictionary's table for a for-each loop. A null table
	/// gives an empty walk.
	/// </summary>
	public struct ValuesEnumerator<K> {
		private Dictionary<K, object>.Enumerator mEnumerator;
		private readonly bool mHasTable;

		public ValuesEnumerator(Dictionary<K, object> table) {
			mHasTable = table != null;
			mEnumerator = mHasTable ? table.GetEnumerator() : default(Dictionary<K, object>.Enumerator);
		}

		public bool MoveNext() {
			return mHasTable && mEnumerator.MoveNext();
		}

		public object Current {
			get { return mEnumerator.Current.Value; }
		}
	}
}
