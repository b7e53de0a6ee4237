using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace flash {
	/// <summary>
	/// Typed list with the ActionScript Vector rules: a new Vector of a given length holds that many
	/// default values, indexes past the end throw RangeError, and a fixed Vector refuses changes of
	/// length.
	/// </summary>
	public class Vector<T> : Object, IEnumerable<T> {
		/// <summary>
		/// Shared empty list, enumerated when a for-each loop runs over a null vector. Nothing may
		/// add to it.
		/// </summary>
		public static readonly List<T> EMPTY_LIST = new List<T>();

		private static IEqualityComparer<T> sComparer = EqualityComparer<T>.Default;

		private readonly List<T> mList;
		private readonly bool mFixed;

		/// <summary>
		/// Sets how indexOf matches elements in every Vector of T (for example by reference).
		/// </summary>
		public static void enforceComparer(IEqualityComparer<T> comparer) {
			sComparer = comparer;
		}

		public Vector() {
			mList = new List<T>();
		}
		/// <summary>
		/// Holds length default values, so the caller can assign every index at once.
		/// </summary>
		public Vector(int length, bool @fixed = false) {
			if (length < 0) {
				throw new RangeError("Vector length must not be negative: " + length);
			}
			mList = new List<T>(length);
			for (int i = 0; i < length; ++i) {
				mList.Add(default(T));
			}
			mFixed = @fixed;
		}
		/// <summary>
		/// Copies the array's elements, each cast to T.
		/// </summary>
		public Vector(Array array) {
			mList = new List<T>(array.length);
			foreach (object o in array.getInternalList()) {
				mList.Add(convert(o));
			}
		}
		public Vector(IEnumerable<T> values) {
			mList = new List<T>(values);
		}

		public List<T> getInternalList() {
			return mList;
		}
		public List<T>.Enumerator GetEnumerator() {
			return mList.GetEnumerator();
		}
		IEnumerator<T> IEnumerable<T>.GetEnumerator() {
			return mList.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return mList.GetEnumerator();
		}

		/// <summary>
		/// Setting a larger length pads with default values; a smaller one cuts off the tail.
		/// </summary>
		public int length {
			get { return mList.Count; }
			set {
				if (value < 0) {
					throw new RangeError("Vector length must not be negative: " + value);
				}
				checkNotFixed();
				if (value < mList.Count) {
					mList.RemoveRange(value, mList.Count - value);
				}
				while (mList.Count < value) {
					mList.Add(default(T));
				}
			}
		}
		public int Length {
			get { return length; }
			set { length = value; }
		}
		/// <summary>
		/// Reading past the end throws. Writing exactly at length appends, as in ActionScript.
		/// </summary>
		public T this[int index] {
			get {
				if (index < 0 || index >= mList.Count) {
					throw outOfRange(index);
				}
				return mList[index];
			}
			set {
				if (index == mList.Count && !mFixed) {
					mList.Add(value);
					return;
				}
				if (index < 0 || index >= mList.Count) {
					throw outOfRange(index);
				}
				mList[index] = value;
			}
		}

		/// <summary>
		/// Appends the values; push(null) appends one null.
		/// </summary>
		public uint push(params T[] values) {
			checkNotFixed();
			if (values == null) {
				mList.Add(default(T));
			} else {
				mList.AddRange(values);
			}
			return (uint)mList.Count;
		}
		/// <summary>
		/// Appends an untyped value, cast to T.
		/// </summary>
		public uint push(object value) {
			checkNotFixed();
			mList.Add(convert(value));
			return (uint)mList.Count;
		}
		/// <summary>
		/// Removes every element; a fixed vector refuses.
		/// </summary>
		public void clear() {
			checkNotFixed();
			mList.Clear();
		}
		/// <summary>
		/// Removes and returns the last element; an empty vector gives the default value.
		/// </summary>
		public T pop() {
			checkNotFixed();
			if (mList.Count == 0) {
				return default(T);
			}
			T last = mList[mList.Count - 1];
			mList.RemoveAt(mList.Count - 1);
			return last;
		}
		public uint unshift(params T[] values) {
			checkNotFixed();
			mList.InsertRange(0, values);
			return (uint)mList.Count;
		}
		/// <summary>
		/// Removes deleteCount elements from startIndex (a negative start counts from the end),
		/// inserts items there, and returns the removed elements.
		/// </summary>
		public Vector<T> splice(int startIndex, uint deleteCount = uint.MaxValue, params object[] items) {
			int start = clampStart(startIndex);
			int count = (int)System.Math.Min(deleteCount, mList.Count - start);
			if (mFixed && count != items.Length) {
				checkNotFixed();
			}
			Vector<T> removed = new Vector<T>(mList.GetRange(start, count));
			mList.RemoveRange(start, count);
			mList.InsertRange(start, items.Select(convert));
			return removed;
		}
		/// <summary>
		/// A new vector with this one's elements followed by those of each argument.
		/// </summary>
		public Vector<T> concat(params Vector<T>[] vectors) {
			Vector<T> result = new Vector<T>(mList);
			foreach (Vector<T> v in vectors) {
				if (v != null) {
					result.mList.AddRange(v.mList);
				}
			}
			return result;
		}
		public int indexOf(T searchElement, int fromIndex = 0) {
			for (int i = clampStart(fromIndex); i < mList.Count; ++i) {
				if (sComparer.Equals(mList[i], searchElement)) {
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Sorts in place with the compare function (negative: a first) and returns this vector.
		/// Elements that compare equal keep their order.
		/// </summary>
		public Vector<T> sort(Func<T, T, int> compareFunction) {
			List<T> sorted = mList.OrderBy(x => x, Comparer<T>.Create((a, b) => compareFunction(a, b))).ToList();
			mList.Clear();
			mList.AddRange(sorted);
			return this;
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
		private void checkNotFixed() {
			if (mFixed) {
				throw new RangeError("Cannot change the length of a fixed Vector.");
			}
		}
		private RangeError outOfRange(int index) {
			return new RangeError(string.Format("The index {0} is out of range {1}.", index, mList.Count));
		}
		private static T convert(object o) {
			if (o == null || o == undefined) {
				return default(T);
			}
			if (o is T) {
				return (T)o;
			}
			return (T)Convert.ChangeType(o, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
