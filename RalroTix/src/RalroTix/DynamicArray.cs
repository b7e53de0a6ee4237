using System;

namespace RalroTix
{
    //================================================================
    // Policies of a DynamicArray, given as type arguments so that the
    // calls are bound at compile time.
    //================================================================

    /// <summary>How the items are carried over when the backing array is replaced.</summary>
    public interface IPersistPolicy
    {
        T[] reallocate<T>(T[] array, int length, int capacity);
    }

    /// <summary>How large the backing array becomes when more room is needed.</summary>
    public interface IGrowPolicy
    {
        int grow(int capacity, int required);
    }

    /// <summary>How large the backing array stays when the length drops.</summary>
    public interface IShrinkPolicy
    {
        int shrink(int capacity, int length);
    }

    /// <summary>Copies the items in use into the new array.</summary>
    public struct PersistCopy : IPersistPolicy
    {
        public T[] reallocate<T>(T[] array, int length, int capacity) {
            var result = new T[capacity];
            if (array != null) {
                Array.Copy(array, result, Math.Min(length, capacity));
            }
            return result;
        }
    }

    /// <summary>Grows to exactly the room asked for.</summary>
    public struct GrowExact : IGrowPolicy
    {
        public int grow(int capacity, int required) {
            return required;
        }
    }

    /// <summary>Doubles the room (at least 4) until it fits, so pushes are amortised.</summary>
    public struct GrowDouble : IGrowPolicy
    {
        public int grow(int capacity, int required) {
            int result = Math.Max(capacity, 4);
            while (result < required) {
                result *= 2;
            }
            return result;
        }
    }

    /// <summary>Keeps the backing array however short the array becomes.</summary>
    public struct ShrinkNever : IShrinkPolicy
    {
        public int shrink(int capacity, int length) {
            return capacity;
        }
    }

    //================================================================
    // A growable array of structs that hands out its backing array, so
    // items can be changed in place (array[i].field = x) and passed by
    // ref. It is a struct: a field of this type needs no construction,
    // and its default state is an empty array without backing storage.
    // Only the first Length items of array are in use.
    //================================================================
    public struct DynamicArray<T, P, G, S>
        where P : struct, IPersistPolicy
        where G : struct, IGrowPolicy
        where S : struct, IShrinkPolicy
    {
        public T[] array;
        private int mLength;

        public DynamicArray(int capacity) {
            array = new T[capacity];
            mLength = 0;
        }

        /// <summary>
        /// Setting a larger length grows the backing array by the grow policy; the new items keep
        /// whatever the backing array held there. Setting a smaller one applies the shrink policy.
        /// </summary>
        public int Length {
            get { return mLength; }
            set {
                if (value < 0) {
                    throw new ArgumentOutOfRangeException("Length");
                }
                if (value > Capacity) {
                    reallocate(default(G).grow(Capacity, value));
                } else {
                    int capacity = default(S).shrink(Capacity, value);
                    if (capacity != Capacity) {
                        reallocate(Math.Max(capacity, value));
                    }
                }
                mLength = value;
            }
        }

        /// <summary>
        /// Room in the backing array. Setting it below Length also cuts Length.
        /// </summary>
        public int Capacity {
            get { return array == null ? 0 : array.Length; }
            set {
                if (value != Capacity) {
                    reallocate(value);
                    if (mLength > value) {
                        mLength = value;
                    }
                }
            }
        }

        public void push(T item) {
            pushRef(ref item);
        }

        public void pushRef(ref T item) {
            if (mLength == Capacity) {
                reallocate(default(G).grow(Capacity, mLength + 1));
            }
            array[mLength++] = item;
        }

        /// <summary>
        /// The items in use, sharing the backing array (no copy).
        /// </summary>
        public Buffer<T> toBuffer() {
            return new Buffer<T>(array ?? new T[0], mLength);
        }

        private void reallocate(int capacity) {
            array = default(P).reallocate(array, mLength, capacity);
        }
    }
}
