/*
 * Collects items that share one key in a growable array that starts with four slots and doubles
 * when full, and exposes them through IGrouping, IEnumerable and ICollection so Linq can consume
 * them. Items can only be appended: Clear, Contains and Remove throw NotImplementedException, and
 * IsReadOnly reports true in every case. GetEnumerator captures the array and the length at the
 * moment of the call. Because this is a struct, a copy shares the same array reference but keeps
 * its own length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Lightweight grouping of items under a key.
/// <para>
/// This class conforms to <see cref="IEnumerable{T}"/> and hence
/// supports Linq invocations like .ToList() etc.
/// </para>
/// </summary>
namespace RalroTix {
	public struct Grouping<K,T> : IEnumerable<T>, IEnumerable, IGrouping<K, T>, ICollection<T> {
		private readonly K mKey;
		private T[]        mItems;
		private int        mLength;
		
		/// <summary>
		/// Chains to the key-only constructor so that the backing array exists before the first
		/// Add.
		/// </summary>
		public Grouping(K key, T item) : this(key) {
			this.Add(item);
		}
		
		public Grouping(K key) {
			mKey    = key;
			mItems  = new T[4];
			mLength = 0;
		}
		
		IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator() {
			return this.GetEnumerator();
		}
		
		IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
		
		public K Key {
			get { return mKey; }
		}
		
		public void Add(T item) {
			// When every slot is used, a new array of twice the current length replaces the old
			// one, so 4 slots become 8 and then 16.
			if (mItems.Length == mLength) {
				var items = new T[2 * mLength];
				// CopyTo copies only the first mLength items, which at this point is the whole old
				// array.
				this.CopyTo(items, 0);
				mItems= items;
			}
			mItems[mLength] = item;
			mLength++;
		}

		public int Count {
			get { return mLength; }
		}

		public void CopyTo(T[] array, int destinationIndex) {
			Array.Copy(mItems, 0, array, destinationIndex, mLength);
		}

		public bool IsReadOnly {
			get { return true; }
		}

		public void Clear() {
			throw new System.NotImplementedException("Grouping.Clear()");
		}

		public bool Contains(T item) {
			throw new System.NotImplementedException("Grouping.Contains()");
		}

		public bool Remove(T item) {
			throw new System.NotImplementedException("Grouping.Remove()");
		}

		/// <summary>
		/// Returning the struct enumerator directly lets foreach over a Grouping avoid boxing; the
		/// interface implementations above box it.
		/// </summary>
		public Enumerator GetEnumerator() {
			return new Enumerator(mItems, mLength);
		}

		public struct Enumerator : IEnumerator<T>, IEnumerator {
			private readonly T[] mItems;
			private readonly int mLength;
			private int mIndex;

			internal Enumerator(T[] items, int length) {
				mItems   = items; 
				mLength  = length;
				// Starts before the first element, so MoveNext must be called before Current.
				mIndex   = -1;
			}

			object System.Collections.IEnumerator.Current {
				get { return mItems[mIndex]; }
			}

			public bool MoveNext() {
				// Pre-increments the index, so the first call moves to index 0, and the call that
				// reaches the captured length returns false.
				return ++mIndex < mLength;
			}

			public T Current {
				get { return mItems[mIndex]; }
			}

			public void Dispose() {
			}

			public void Reset() {
				throw new System.NotImplementedException("Grouping.Enumerator.Reset()");
			}
		}
	}
}
