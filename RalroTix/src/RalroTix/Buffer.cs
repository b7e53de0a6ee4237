using System;
using System.Collections.Generic;

namespace RalroTix {
    /// <summary>
    /// Represents a list of huge size of objects, but which might actually
    /// contain more items in the backing T[] than the count variable indicates.
    /// </summary>
    public struct Buffer<T> {
        /// <summary>
        /// Backing array; it may be longer than count, so only the first count entries are content.
        /// </summary>
        public readonly T[] items;
        /// <summary>
        /// Number of valid items at the front of items; readers must not go past it.
        /// </summary>
        public readonly int count;

        //====================================================================
        public Buffer(T[] items, int count) {
            this.items = items;
            this.count = count;
        }

        //====================================================================
        /// <summary>
        /// Creates a buffer, exactly of length instances by either copying from
        /// a collection which size already matches, or iterating over an
        /// Enumerator until it returns exactly length instances.
        /// The amount of instances is limited to int.MaxValue.
        /// </summary>
        public Buffer(int length, IEnumerable<T> enumerable) {
            // Collections are copied in one step; other sequences are walked element by element.
            var collection = enumerable as ICollection<T>;
            if (collection != null) {
                count = collection.Count;
                // A collection whose size differs from length is rejected before any array is
                // allocated.
                if (count != length) {
                    throw new System.ArgumentException("length");
                }
                items = new T[length];
                collection.CopyTo(items, 0);
                return;
            }
            count = length;
            items = new T[length];
            var idx = 0;
            if (enumerable != null) {
                foreach (var element in enumerable) {
                    // A sequence longer than length throws an index exception here before the
                    // final check is reached.
                    items[idx] = element;
                    idx++;
                }
            }
            // A null or short sequence leaves idx below length, which is rejected.
            if (idx != length) {
                throw new System.ArgumentException("length");
            }
        }

        //====================================================================
        /// <summary>
        /// Creates a buffer by collecting all items of the enumerable.
        /// The amount of instances is limited to int.MaxValue.
        /// </summary>
        public Buffer(IEnumerable<T> enumerable) {
            var collection = enumerable as ICollection<T>;
            if (collection != null) {
                count = collection.Count;
                items = new T[count];
                collection.CopyTo(items, 0);
                return;
            }
            // Starts with room for 4 items and doubles when full, so 9 items grow it 4, 8, 16 and
            // leave count 9 with 7 spare slots.
            T[] backing = new T[1 << 2];
            int index = 0;
            // A null enumerable gives an empty buffer of capacity 4 instead of throwing.
            if (enumerable != null) {
                foreach (var element in enumerable) {
                    if (backing.Length == index) {
                        var larger = new T[2 * index];
                        System.Array.Copy(backing, 0, larger, 0, index);
                        backing = larger;
                    }
                    backing[index] = element;
                    index++;
                }
            }
            items = backing;
            count = index;
        }

        //====================================================================
        /// <returns>Whether the array holds original content.</returns>
        public bool matchesArray() {
            // False for an empty buffer even when the backing array is also empty.
            return hasContent() && items.Length == count;
        }

        //====================================================================
        /// <returns>Whether the buffer holds content.</returns>
        public bool hasContent() {
            return items != null && count > 0;
        }

        //====================================================================
        /// <summary>
        /// matchesArray() should be checked ahead of this operation unless
        /// there is nothing wrong with potentially creating an array.
        /// 
        /// Returns an array with all items of the buffer, which might use
        /// the buffer's backing array if it is filled exactly. Otherwise
        /// it creates a copy of all items into a smaller array.
        /// 
        /// This operation is an allocator, so use it carefuly.
        /// </summary>
        /// <returns>Array of all buffered items.</returns>
        public T[] toArray() {
            // Returns the backing array itself when it is exactly full, so callers then share
            // storage with the buffer.
            if (items.Length == count) {
                return items;
            }
            var results = new T[count];
            System.Array.Copy(items, 0, results, 0, count);
            return results;
        }
    }
}
