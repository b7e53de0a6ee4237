using System.Collections;
using System.Collections.Generic;

namespace flash {
	/// <summary>
	/// Untyped ActionScript list. Reading past the end gives null; writing past the end pads the
	/// gap with nulls. indexOf compares with strict equality.
	/// </summary>
	public class Array : Object, IEnumerable<object> {
		private readonly List<object> mList;

		/// <summary>
		/// Each argument becomes one element, so new Array("a", "b") has length 2 and
		/// new Array(null) has length 1.
		/// </summary>
		public Array(params object[] values) {
			mList = values == null ? new List<object> { null } : new List<object>(values);
		}
		private Array(List<object> elements, bool copy) {
			mList = copy ? new List<object>(elements) : elements;
		}

		public List<object> getInternalList() {
			return mList;
		}
		public List<object>.Enumerator GetEnumerator() {
			return mList.GetEnumerator();
		}
		IEnumerator<object> IEnumerable<object>.GetEnumerator() {
			return mList.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return mList.GetEnumerator();
		}

		public int length {
			get { return mList.Count; }
		}
		public int Length {
			get { return mList.Count; }
		}

		public object this[int index] {
			get {
				return (index >= 0 && index < mList.Count) ? mList[index] : null;
			}
			set {
				if (index < 0) {
					throw new RangeError("Array index must not be negative: " + index);
				}
				while (mList.Count <= index) {
					mList.Add(null);
				}
				mList[index] = value;
			}
		}

		public void Add(object value) {
			mList.Add(value);
		}
		/// <summary>
		/// Removes every element (length becomes 0).
		/// </summary>
		public void Clear() {
			mList.Clear();
		}
		/// <summary>
		/// Appends the values; push(null) appends one null.
		/// </summary>
		public uint push(params object[] values) {
			if (values == null) {
				mList.Add(null);
			} else {
				mList.AddRange(values);
			}
			return (uint)mList.Count;
		}
		/// <summary>
		/// Removes deleteCount elements from startIndex (negative counts from the end), inserts
		/// items there and returns the removed elements.
		/// </summary>
		public Array splice(int startIndex, uint deleteCount = uint.MaxValue, params object[] items) {
			int start = clampStart(startIndex);
			int count = (int)System.Math.Min(deleteCount, mList.Count - start);
			Array removed = new Array(mList.GetRange(start, count), false);
			mList.RemoveRange(start, count);
			mList.InsertRange(start, items);
			return removed;
		}
		public void spliceWithNoReturn(int startIndex, uint deleteCount = uint.MaxValue, params object[] items) {
			int start = clampStart(startIndex);
			int count = (int)System.Math.Min(deleteCount, mList.Count - start);
			mList.RemoveRange(start, count);
			mList.InsertRange(start, items);
		}
		/// <summary>
		/// A new array with this one's elements, then each argument; an Array argument adds its
		/// elements rather than itself.
		/// </summary>
		public Array concat(params object[] values) {
			Array result = new Array(mList, true);
			foreach (object v in values) {
				Array a = v as Array;
				if (a != null) {
					result.mList.AddRange(a.mList);
				} else {
					result.mList.Add(v);
				}
			}
			return result;
		}
		public int indexOf(object searchElement, int fromIndex = 0) {
			for (int i = clampStart(fromIndex); i < mList.Count; ++i) {
				if (AreStrictEqual(mList[i], searchElement)) {
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// The elements joined with ","; null elements give empty text.
		/// </summary>
		public override string toString() {
			return joinListElements(mList, ",");
		}

		private int clampStart(int index) {
			if (index < 0) {
				return System.Math.Max(0, mList.Count + index);
			}
			return System.Math.Min(index, mList.Count);
		}
	}
}
