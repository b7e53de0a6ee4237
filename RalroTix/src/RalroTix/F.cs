using System;
using System.Collections;
using System.Collections.Generic;

namespace RalroTix
{
  public static class F
  {
    #region Common Class Utility Functions

    public static Pair<A, B> pair<A, B>(A first, B second) { return new Pair<A, B>(first, second); }
    public static Triple<A, B, C> triple<A, B, C>(A first, B second, C third) { return new Triple<A, B, C>(first, second, third); }
    public static KeyValuePair<K, V> keyval<K, V>(K key, V value) { return new KeyValuePair<K, V>(key, value); }

    #endregion


    #region Array Utility Functions

    public static T[] array<T>(params T[] args) { return args; }

    #endregion


    #region List Utility Functions

    public static List<T> list<T>() { return new List<T>(); }
    public static List<T> list<T>(params T[] args) { return new List<T>(args); }

    #endregion


    #region Dictionary Utility Functions

    public static Dictionary<K, V> dict<K, V>() { return makeDict<K, V>(equalityFor<K>("dict")); }

    public static Dictionary<K, V> dict<K, V>(params Pair<K, V>[] pairs)
    {
      return makeDict(equalityFor<K>("dict"), pairs);
    }

    public static Dictionary<K, V> dict<K, V>(params KeyValuePair<K, V>[] pairs)
    {
      return makeDict(equalityFor<K>("dict"), pairs);
    }

    public static Dictionary<K, V> makeDict<K, V>(this IEqualityComparer<K> comparer)
    {
      validate("makeDict", comparer);
      return new Dictionary<K, V>(comparer);
    }

    public static Dictionary<K, V> makeDict<K, V>(this IEqualityComparer<K> comparer, params Pair<K, V>[] pairs)
    {
      validate("makeDict", comparer);
      var dict = new Dictionary<K, V>(comparer);
      if (pairs != null) {
        for (int i = 0, len = pairs.Length; i < len; i++) {
          var pair = pairs[i];
          // Add throws ArgumentException on a duplicate key, so at most one pair per key is
          // allowed.
          dict.Add(pair.a, pair.b);
        }
      }
      return dict;
    }

    public static Dictionary<K, V> makeDict<K, V>(this IEqualityComparer<K> comparer, params KeyValuePair<K, V>[] pairs)
    {
      validate("makeDict", comparer);
      var dict = new Dictionary<K, V>(comparer);
      if (pairs != null) {
        for (int i = 0, len = pairs.Length; i < len; i++) {
          var pair = pairs[i];
          // Add throws ArgumentException on a duplicate key, so at most one pair per key is
          // allowed.
          dict.Add(pair.Key, pair.Value);
        }
      }
      return dict;
    }

    public static Dictionary<int, V> makeIntDict<V>()
    {
      return new Dictionary<int, V>(Comparers.INT);
    }

    public static Dictionary<string, V> makeStringDict<V>()
    {
      return new Dictionary<string, V>(Comparers.STRING);
    }

    #endregion


    #region HashSet Utility Functions

    public static HashSet<T> set<T>() { return makeSet<T>(equalityFor<T>("set")); }

    public static HashSet<T> set<T>(params T[] args)
    {
      return makeSet<T>(equalityFor<T>("set"), args);
    }

    public static HashSet<T> toSet<T>(this IEnumerable<T> enumerable)
    {
      return makeSet(equalityFor<T>("toSet"), enumerable);
    }

    public static HashSet<T> toSet<T>(this IEnumerable<T> enumerable, IEqualityComparer<T> comparer)
    {
      return makeSet(comparer, enumerable);
    }

    public static HashSet<T> makeSet<T>(this IEqualityComparer<T> comparer)
    {
      validate("makeSet", comparer);
      return new HashSet<T>(comparer);
    }

    public static HashSet<T> makeSet<T>(this IEqualityComparer<T> comparer, IEnumerable<T> enumerable)
    {
      validate("makeSet", comparer);
      // A null source gives an empty set that still uses the given comparer.
      return enumerable != null ? new HashSet<T>(enumerable, comparer) : new HashSet<T>(comparer);
    }

    #endregion


    #region IEnumerable Utility Functions

    /******************************************/
    /*   IEnumerable/Array Utility Functions  */
    /******************************************/

    public static Buffer<T> toBuffer<T>(this IEnumerable<T> enumerable)
    {
      return new Buffer<T>(enumerable);
    }

    public static T[] toArray<T>(this IEnumerable<T> enumerable)
    {
      return new Buffer<T>(enumerable).toArray();
    }

    public static List<T> toList<T>(this IEnumerable<T> enumerable)
    {
      // A null input gives an empty list.
      return enumerable != null ? new List<T>(enumerable) : new List<T>();
    }

    public static Dictionary<K, V> toDict<T, K, V>(this IEnumerable<T> enumerable,
      Func<T, K> getKey, Func<T, V> getValue)
    {
      return toDict(enumerable, getKey, getValue, equalityFor<K>("toDict"));
    }

    public static Dictionary<K, V> toDict<T, K, V>(this IEnumerable<T> enumerable,
      Func<T, K> getKey, Func<T, V> getValue, IEqualityComparer<K> comparer)
    {
      validate("toDict", comparer);
      // Keys are added with Add, so a key repeated according to the comparer throws
      // ArgumentException and leaves the dictionary partly filled.
      var dict = new Dictionary<K, V>(comparer);
      if (areNotNull(enumerable, getKey, getValue)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            dict.Add(getKey(each), getValue(each));
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              dict.Add(getKey(each), getValue(each));
            }
          } else {
            foreach (var each in enumerable) {
              dict.Add(getKey(each), getValue(each));
            }
          }
        }
      }
      return dict;
    }

    /** Adds the <code>toBeAdded</code> IEnumerable of type T items to the <code>destination</code> ICollection of type T items*/
    public static ICollection<T> addAll<T>(this ICollection<T> destination, IEnumerable<T> toBeAdded)
    {
      if (areNotNull(destination, toBeAdded)) {
        var arr = toBeAdded as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            destination.Add(arr[i]);
          }
        } else {
          var list = toBeAdded as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              destination.Add(list[i]);
            }
          } else {
            foreach (var each in toBeAdded) {
              destination.Add(each);
            }
          }
        }
      }
      return destination;
    }

    /** Adds the <code>itemToBeAdded</code> item to the <code>destination</code> List if the item does not already exist in the List */
    public static List<T> addUnique<T>(this List<T> destination, T itemToBeAdded)
    {
      return addUnique(destination, itemToBeAdded, equalityFor<T>("addUnique"));
    }

    public static List<T> addUnique<T>(this List<T> destination, T itemToBeAdded, IEqualityComparer<T> comparer)
    {
      // Each call scans the whole list, so adding n items costs O(n²) in total.
      if (!destination.contains(itemToBeAdded, comparer)) {
        destination.Add(itemToBeAdded);
      }
      return destination;
    }

    /** Adds all of the <code>toBeAdded</code> items to the <code>destination</code> List if the items do not already exist in the List */
    public static List<T> addUnique<T>(this List<T> destination, List<T> toBeAdded)
    {
      return addUnique(destination, toBeAdded, equalityFor<T>("addUnique"));
    }

    public static List<T> addUnique<T>(this List<T> destination, List<T> toBeAdded, IEqualityComparer<T> comparer)
    {
      if (areNotNull(destination, toBeAdded)) {
        for (int i = 0, len = toBeAdded.Count; i < len; i++) {
          addUnique(destination, toBeAdded[i], comparer);
        }
      }
      return destination;
    }

    /** All of
    @sa F.any<T>(IEnumerable<T>, Func<T,bool>). */
    public static bool all<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            if (!matches(arr[i])) {
              return false;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              if (!matches(list[i])) {
                return false;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (!matches(each)) {
                return false;
              }
            }
          }
        }
      }
      return true;
    }

    public static bool any(this IEnumerable enumerable)
    {
      // Arrays and ICollection instances are answered from their length or Count without
      // enumerating. Any other sequence starts one enumeration and moves a single step.
      return enumerable != null && (enumerable is Array ? ((Array)enumerable).Length > 0 : enumerable is ICollection ? ((ICollection)enumerable).Count > 0 : enumerable.GetEnumerator().MoveNext());
    }
    public static bool any(this Array array)
    {
      return array != null && array.Length > 0;
    }
    public static bool any<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            if (matches(arr[i])) {
              return true;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              if (matches(list[i])) {
                return true;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                return true;
              }
            }
          }
        }
      }
      return false;
    }
    public static void applyToAll<T>(this IEnumerable enumerable, Action<T> action)
    {
      if (areNotNull(enumerable, action)) {
        if (enumerable is IList) {
          var list = (IList)enumerable;
          for (int i = 0, len = list.Count; i < len; i++) {
            // Each item is cast to T, so an item of another type throws InvalidCastException.
            action((T)list[i]);
          }
        } else {
          foreach (T each in enumerable) {
            action(each);
          }
        }
      }
    }
    public static void applyToAll<T>(this IEnumerator enumerator, Action<T> action)
    {
      if (areNotNull(enumerator, action)) {
        while (enumerator.MoveNext()) {
          action((T)enumerator.Current);
        }
      }
    }
    public static void applyToAll<T>(this IEnumerable<T> enumerable, Action<T> action)
    {
      if (areNotNull(enumerable, action)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            action(arr[i]);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              action(list[i]);
            }
          } else {
            foreach (var each in enumerable) {
              action(each);
            }
          }
        }
      }
    }
    public static void applyToAll<T>(this IEnumerable<T> enumerable, Action<T,int> action)
    {
      if (areNotNull(enumerable, action)) {
        T[] arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            action(arr[i], i);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              action(list[i], i);
            }
          } else {
            var next = 0;
            foreach (var each in enumerable) {
              action(each, next);
              next = next + 1;
            }
          }
        }
      }
    }
    public static void applyToAllRefs<R>(this R[] array, RefAction<R> action) {
      if (areNotNull(array, action)) {
        for (int i = 0, len = array.Length; i < len; i++) {
          action(ref array[i]);
        }
      }
    }
    public static void applyToAllRefs<R>(this R[] array, RefAction<R,int> action) {
      if (areNotNull(array, action)) {
        for (int i = 0, len = array.Length; i < len; i++) {
          action(ref array[i], i);
        }
      }
    }
    public static void applyWhere<T>(this IEnumerable<T> enumerable, Func<T, bool> matches, Action<T> action)
    {
      if (areNotNull(enumerable, matches, action)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (matches(each)) {
              action(each);
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (matches(each)) {
                action(each);
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                action(each);
              }
            }
          }
        }
      }
    }
    public static void applyZip<A,B>(IEnumerable<A> first, IEnumerable<B> second, Action<A,B> action)
    {
      if (areNotNull(first, second, action)) {
        var listA = first as IList<A>;
        var listB = second as IList<B>;
        if (areNotNull(listA, listB)) {
          // Stops at the shorter of the two lists, so extra items in the longer one are ignored.
          for (int i = 0, len = Math.Min(listA.Count,listB.Count); i < len; i++) {
            action(listA[i], listB[i]);
          }
        } else {
          using (var firstEnumerator = first.GetEnumerator()) {
            using (var secondEnumerator = second.GetEnumerator()) {
              // The first enumerator advances before the second is checked, so when second runs
              // out first, first has already moved one item further.
              while (firstEnumerator.MoveNext() && secondEnumerator.MoveNext()) {
                action(firstEnumerator.Current, secondEnumerator.Current);
              }
            }
          }
        }
      }
    }
    public static bool applyToFirst<T>(this IEnumerable<T> enumerable, Action<T> action)
    {
      if (areNotNull(enumerable, action)) {
        var list = enumerable as IList<T>;
        if (list != null) {
          var count = list.Count;
          if (count > 0) {
            action(list[0]);
            return true;
          }
        } else {
          // The loop returns on its first pass, so at most one item is ever enumerated.
          foreach (var each in enumerable) {
            action(each);
            return true;
          }
        }
      }

      return false;
    }
    public static bool applyToFirst<T>(this IEnumerable<T> enumerable, Func<T,bool> matches, Action<T> action)
    {
      if (areNotNull(enumerable, matches, action)) {
        if (enumerable is T[]) {
          var arr = (T[])enumerable;
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (matches(each)) {
              action(each);
              return true;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (matches(each)) {
                action(each);
                return true;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                action(each);
                return true;
              }
            }
          }
        }
      }

      return false;
    }
    /// <summary>
    /// When x and y are equal, y is returned.
    /// </summary>
    public static T min<T>(T x, T y) where T : IComparable<T>
    {
      return x.CompareTo(y) < 0 ? x : y;
    }
    /// <summary>
    /// When x and y are equal, y is returned.
    /// </summary>
    public static T max<T>(T x, T y) where T : IComparable<T>
    {
      return x.CompareTo(y) > 0 ? x : y;
    }
    /// <summary>
    /// Begins from the first item, so an empty array or list throws on index 0. A null input
    /// returns default(T).
    /// </summary>
    public static T max<T>(this IEnumerable<T> enumerable) where T : IComparable<T>
    {
      var result = default(T);
      if (enumerable != null) {
        var arr = enumerable as T[];
        if (arr != null) {
          result = arr[0];
          for (int i = 1, len = arr.Length; i < len; i++) {
            // The candidate is passed as the first argument, and the two-argument max returns y
            // when the values are equal. So the earliest of several equal maximums is kept.
            result = max(arr[i], result);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            result = list[0];
            for (int i = 1, len = list.Count; i < len; i++) {
              result = max(list[i], result);
            }
          } else {
            using (var enumerator = enumerable.GetEnumerator()) {
              // If the sequence is empty, MoveNext returns false, and reading Current after that
              // is left to the enumerator's own behaviour.
              enumerator.MoveNext();
              result = enumerator.Current;
              while (enumerator.MoveNext()) {
                result = max(enumerator.Current, result);
              }
            }
          }
        }
      }
      return result;
    }
    /// <summary>
    /// Begins from the first item, so an empty array or list throws on index 0. A null input
    /// returns default(T).
    /// </summary>
    public static T min<T>(this IEnumerable<T> enumerable) where T : IComparable<T>
    {
      var result = default(T);
      if (enumerable != null) {
        var arr = enumerable as T[];
        if (arr != null) {
          result = arr[0];
          for (int i = 1, len = arr.Length; i < len; i++) {
            // The two-argument min returns y when the values are equal, so the earliest of several
            // equal minimums is kept.
            result = min(arr[i], result);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            result = list[0];
            for (int i = 1, len = list.Count; i < len; i++) {
              result = min(list[i], result);
            }
          } else {
            using (var enumerator = enumerable.GetEnumerator()) {
              enumerator.MoveNext();
              result = enumerator.Current;
              while (enumerator.MoveNext()) {
                result = min(enumerator.Current, result);
              }
            }
          }
        }
      }
      return result;
    }
    /// <summary>
    /// The sum is accumulated in double and cast to float at the end. An empty or null input
    /// divides 0 by 0, which gives NaN.
    /// </summary>
    public static float average(this IEnumerable<float> enumerable)
    {
      var sum = 0d;
      int count = 0;
      if (enumerable != null) {
        var arr = enumerable as float[];
        if (arr != null) {
          count = arr.Length;
          for (int i = 0; i < count; i++) {
            sum += arr[i];
          }
        } else {
          var list = enumerable as IList<float>;
          if (list != null) {
            count = list.Count;
            for (int i = 0; i < count; i++) {
              sum += list[i];
            }
          } else {
            foreach (var each in enumerable) {
              sum += each;
              count = count + 1;
            }
          }
        }
      }
      // For example, 1, 2 and 4 sum to 7, and 7 / 3 gives about 2.3333.
      return (float)(sum / count);
    }

    /** Performs Binary Search with ascending list values and the default comparer functor.

        @warn potentially undefined results, if the list was not sorted, has equal pairs or different compare intents against the default comparer functor for type T
        @param list list to be searched, which was sorted in ascending order before
        @param value expected value inside the list
    */
    public static int binarySearch<T>(this IList<T> list, T value) {
      return binarySearch(list, value, comparerFor<T>("binarySearch"));
    }

    /** Performs Binary Search with list values and a given functor.

        Sorting relationships and equality expectations are entirely based on the functional comparer.

      @warn potentially undefined results, if the list was not sorted, has equal pairs or different compare intents against the given functor
      @param list list to be searched, which was sorted in ascending order before
      @param value expected value inside the list
      @param comparer comparer functor
      @return if positive, the index where the match was found; if negative, the bitwise complement of the index where the value would have fit in the list
    */
    public static int binarySearch<T>(this IList<T> list, T value, IComparer<T> comparer) {
      if (list == null) { throw new ArgumentNullException("list"); }
      return binarySearch(list, 0, list.Count, value, comparer);
    }

    /** Performs Binary Search with array values and the default comparer functor.

        @warn potentially undefined results, if the array was not sorted, has equal pairs or different compare intents against the default comparer functor for type T
        @param array array to be searched, which was sorted in ascending order before
        @param value expected value inside the array
    */
    public static int binarySearch<T>(this T[] array, T value) {
      return binarySearch(array, value, comparerFor<T>("binarySearch"));
    }

    /** Performs Binary Search with array values and a given functor.

        Sorting relationships and equality expectations are entirely based on the functional comparer.

      @warn potentially undefined results, if the array was not sorted, has equal pairs or different compare intents against the given functor
      @param array array to be searched, which was sorted in ascending order before
      @param value expected value inside the array
      @param comparer comparer, functor
      @return if positive, the index where the match was found; if negative, the bitwise complement of the index where the value would have fit in the array
    */
    public static int binarySearch<T>(this T[] array, T value, IComparer<T> comparer) {
      if (array == null) { throw new ArgumentNullException("array"); }
      return binarySearch(array, 0, array.Length, value, comparer);
    }


    /** Performs Binary Search within given range with list values and a given functor.

        Sorting relationships and equality expectations are entirely based on the functional comparer.

      @warn potentially undefined results, if the list was not sorted, has equal pairs or different compare intents against the given functor
      @param list list to be searched, which was sorted in ascending order before
      @param index within given list, to consider range start
      @param length from index, to consider range length
      @param value expected value inside the list
      @param comparer comparer, functor
      @return if positive, the index where the match was found; if negative, the bitwise complement of the index where the value would have fit in the list
    */
    public static int binarySearch<T>(this IList<T> list, int index, int length, T value, IComparer<T> comparer) {
      // The comparer is checked before the list, so a null comparer raises the "comparer"
      // ArgumentNullException even when the list is null too.
      validate("binarySearch", comparer);
      if (list == null) { throw new ArgumentNullException("list"); }
      if (index < 0)    { throw new ArgumentOutOfRangeException("index"); }
      if (length < 0)   { throw new ArgumentOutOfRangeException("length"); }
      // Rejects any range that runs past the end. For example, Count 10 with index 8 and length 3
      // throws, because 8 + 3 = 11.
      if (list.Count < index + length) { throw new ArgumentException("invalid length"); }

      int lower = index;
      int upper = index + length - 1;
      while (lower <= upper) {
        // This is an overflow-safe midpoint. For example, lower 0 and upper 9 probe index 4.
        var test = lower + ((upper - lower) >> 1);
        int result = comparer.Compare(list[test], value);
        if (result == 0) {
          // With duplicates, whichever matching index is probed first is returned, which is not
          // necessarily the first occurrence.
          return test; // early out
        } else if (result < 0) {
          lower = test + 1;
        } else {
          upper = test - 1;
        }
      }
      // When nothing matches, lower is the insertion point, returned as its bitwise complement.
      // For example, ~3 is -4, and applying ~ to that result gives 3 back. The result is always
      // negative in this case, even when the insertion point is 0, since ~0 is -1.
      return ~lower;
    }

    /** Performs Binary Search within given range with array values and a given functor.

        Sorting relationships and equality expectations are entirely based on the functional comparer.

      @warn potentially undefined results, if the array was not sorted, has equal pairs or different compare intents against the given functor
      @param array array to be searched, which was sorted in ascending order before
      @param index within given array, to consider range start
      @param length from index, to consider range length
      @param value expected value inside the array
      @param comparer comparer, functor
      @return if positive, the index where the match was found; if negative, the bitwise complement of the index where the value would have fit in the array
    */
    public static int binarySearch<T>(this T[] array, int index, int length, T value, IComparer<T> comparer) {
      validate("binarySearch", comparer);
      if (array == null) { throw new ArgumentNullException("array"); }
      if (index < 0)     { throw new ArgumentOutOfRangeException("index"); }
      if (length < 0)    { throw new ArgumentOutOfRangeException("length"); }
      // Rejects a range that runs past the end of the array. For example, Length 10 with index 8
      // and length 3 throws, because 8 + 3 = 11.
      if (array.Length < index + length) { throw new ArgumentException("invalid length"); }

      int lower = index;
      int upper = index + length - 1;
      while (lower <= upper) {
        // This is an overflow-safe midpoint. For example, lower 0 and upper 9 probe index 4.
        var test = lower + ((upper - lower) >> 1);
        int result = comparer.Compare(array[test], value);
        if (result == 0) {
          // With duplicates, whichever matching index is probed first is returned, which is not
          // necessarily the first occurrence.
          return test; // early out
        } else if (result < 0) {
          lower = test + 1;
        } else {
          upper = test - 1;
        }
      }
      // When nothing matches, the insertion point is returned as its bitwise complement, so 3
      // becomes -4 and ~ restores it.
      return ~lower;
    }
    public static IEnumerable<T> cast<T>(this IEnumerable enumerable)
    {
      if (enumerable != null) {
        if (enumerable is Array) {
          var array = (Array)enumerable;
          for (int i = 0, len = array.Length; i < len; i++) {
            yield return (T)array.GetValue(i);
          }
        } else if (enumerable is IList) {
          var list = (IList)enumerable;
          for (int i = 0, len = list.Count; i < len; i++) {
            yield return (T)list[i];
          }
        } else {
          foreach (T each in enumerable) {
            yield return each;
          }
        }
      }
    }
    public static IEnumerable<T> cast<T>(this Array array)
    {
      if (array != null) {
        for (int i = 0, len = array.Length; i < len; i++) {
          yield return (T)array.GetValue(i);
        }
      }
    }

    /** Returns the items of <code>first</code> followed by the items of <code>second</code> */
    public static IEnumerable<T> concat<T>(this IEnumerable<T> first, IEnumerable<T> second)
    {
      if (first != null) {
        var arr = first as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            yield return arr[i];
          }
        } else {
          var list = first as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              yield return list[i];
            }
          } else {
            foreach (var each in first) {
              yield return each;
            }
          }
        }
      }
      if (second != null) {
        var arr = second as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            yield return arr[i];
          }
        } else {
          var list = second as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              yield return list[i];
            }
          } else {
            foreach (var each in second) {
              yield return each;
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, performing comparisons between
        <code>item</code> and each item in the enumerable, returning <code>true</code> when a
        match is found */
    public static bool contains<T>(this IEnumerable<T> enumerable, T item, IEqualityComparer<T> comparer)
    {
      validate("contains", comparer);
      if (enumerable != null) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            if (comparer.Equals(item, arr[i])) {
              return true;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              if (comparer.Equals(item, list[i])) {
                return true;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (comparer.Equals(item, each)) {
                return true;
              }
            }
          }
        }
      }
      return false;
    }

    /** In at least one case descending through the enumerable, performing comparisons between
        <code>item</code> and each item in the enumerable, returning <code>true</code> when a
        match is found. A default comparer functor will be used. */
    public static bool contains<T>(this IEnumerable<T> enumerable, T item)
    {
      // A HashSet answers with its own comparer and hashing, which can differ from the default
      // comparer used by the loops below.
      if (enumerable != null) {
        var set = enumerable as HashSet<T>;
        if (set != null) {
          return set.Contains(item);
        }
        var comparer = equalityFor<T>("contains");
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            if (comparer.Equals(item, arr[i])) {
              return true;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              if (comparer.Equals(item, list[i])) {
                return true;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (comparer.Equals(item, each)) {
                return true;
              }
            }
          }
        }
      }
      return false;
    }

    /** In at least one case descending through the enumerable, counting the number of
        items contained in the IEnumerable. */
    public static int count(this IEnumerable enumerable)
    {
      if (enumerable != null) {
        var arr = enumerable as Array;
        if (arr != null) {
          return arr.Length;
        }
        var coll = enumerable as ICollection;
        if (coll != null) {
          return coll.Count;
        }
        var count = 0;
        var enumerator = enumerable.GetEnumerator();
        while (enumerator.MoveNext()) {
          count = count + 1;
        }
        return count;
      }
      return 0;
    }
    public static int count(this Array array)
    {
      if (array != null) {
        return array.Length;
      }
      return 0;
    }
    public static int count<T>(this IEnumerable<T> enumerable, Func<T,bool> matches)
    {
      var result = 0;
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (var i = 0; i < arr.Length; i++) {
            if (matches(arr[i])) {
              result = result + 1;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (var i = 0; i < list.Count; i++) {
              if (matches(list[i])) {
                result = result + 1;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                result = result + 1;
              }
            }
          }
        }
      }
      return result;
    }

    /** In at least one case descending through the enumerable, returning a list of
        items contained within that need comparison, removing duplicates according to the comparer.
        @note the same item positions will be returned, but references may be different */
    public static IEnumerable<T> distinct<T>(this IEnumerable<T> enumerable)
    {
      return distinct(enumerable, equalityFor<T>("distinct"));
    }

    /** In at least one case descending through the enumerable, returning a list of
        items contained within that need comparison, removing duplicates according to the specified comparer.
        @note the same item positions will be returned, but references may be different */
    public static IEnumerable<T> distinct<T>(this IEnumerable<T> enumerable, IEqualityComparer<T> comparer) {
      validate("distinct", comparer);
      if (enumerable != null) {
        // The first occurrence of each item is kept, and input order is preserved.
        var found = new HashSet<T>(comparer);
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (found.Add(each)) {
              yield return each;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (found.Add(each)) {
                yield return each;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (found.Add(each)) {
                yield return each;
              }
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, throwing an
        <code>InvalidOperationException</code> when the index is not found */
    public static T elementAt<T>(this IEnumerable<T> enumerable, int index)
    {
      // A negative index or a null input throws InvalidOperationException, not
      // ArgumentOutOfRangeException. An IList index past the end throws from the list indexer.
      if (canUseIndex(enumerable, index)) {
        if (enumerable is IList<T>) {
          var list = (IList<T>)enumerable;
          return list[index];
        }
        int next = 0;
        foreach (var each in enumerable) {
          if (next == index) {
            return each;
          }
          next = next + 1;
        }
      }
      throw new InvalidOperationException("elementAt");
    }

    /** In at least one case descending through the enumerable, optionally returning a
        <code>default(T)</code> when a match is not found */
    public static T elementAtOrDefault<T>(this IEnumerable<T> enumerable, int index)
    {
      if (canUseIndex(enumerable, index)) {
        if (enumerable is IList<T>) {
          var list = (IList<T>)enumerable;
          if (index < list.Count) {
            return list[index];
          }
        } else {
          int next = 0;
          foreach (var each in enumerable) {
            if (next == index) {
              return each;
            }
            next = next + 1;
          }
        }
      }
      return default(T);
    }

    /** In at least one case descending through the enumerable, returning a list of
        items in <code>first</code> that <code>second</code> does not contain */
    public static IEnumerable<T> except<T>(this IEnumerable<T> first, IEnumerable<T> second)
    {
      return except(first, second, equalityFor<T>("except"));
    }

    /** In at least one case descending through the enumerable, returning a list of
        items in <code>first</code> that <code>second</code> does not contain */
    public static IEnumerable<T> except<T>(this IEnumerable<T> first, IEnumerable<T> second, IEqualityComparer<T> comparer) {
      validate("except", comparer);
      // The second sequence is read completely before anything is yielded from first.
      var found = new HashSet<T>(comparer);
      if (second != null) {
        if (second is T[]) {
          var arr = (T[])second;
          for (int i = 0, len = arr.Length; i < len; i++) {
            found.Add(arr[i]);
          }
        } else {
          var list = second as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              found.Add(list[i]);
            }
          } else {
            foreach (var each in second) {
              found.Add(each);
            }
          }
        }
      }
      if (first != null) {
        if (first is T[]) {
          var arr = (T[])first;
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            // Adding each yielded item to the set means a duplicate in first is emitted only once,
            // so the result is a distinct set difference.
            if (found.Add(each)) {
              yield return each;
            }
          }
        } else {
          var list = first as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (found.Add(each)) {
                yield return each;
              }
            }
          } else {
            foreach (var each in first) {
              if (found.Add(each)) {
                yield return each;
              }
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, optionally throwing a
        <code>InvalidOperationException</code> when a match is not found */
    public static T first<T>(this IEnumerable<T> enumerable)
    {
      if (enumerable != null) {
        var list = enumerable as IList<T>;
        if (list != null) {
          // An empty IList throws from its indexer, not with the InvalidOperationException used
          // for other empty sequences.
          return list[0];
        } else {
          using (var enumerator = enumerable.GetEnumerator()) {
            if (enumerator.MoveNext()) {
              return enumerator.Current;
            }
          }
        }
      }
      throw new InvalidOperationException("first");
    }

    /** In at least one case descending through the enumerable, optionally throwing a
        <code>InvalidOperationException</code> when a match is not found */
    public static T first<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (matches(each)) {
              return each;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (matches(each)) {
                return each;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                return each;
              }
            }
          }
        }
      }
      throw new InvalidOperationException("first");
    }

    /** In at least one case descending through the enumerable, optionally returning a
        <code>default(T)</code> when a match is not found */
    public static T firstOrDefault<T>(this IEnumerable<T> enumerable)
    {
      if (enumerable != null) {
        var list = enumerable as IList<T>;
        if (list != null) {
          if (list.Count > 0) {
            return list[0];
          }
        } else {
          using (var enumerator = enumerable.GetEnumerator()) {
            if (enumerator.MoveNext()) {
              return enumerator.Current;
            }
          }
        }
      }
      return default(T);
    }

    /** In at least one case descending through the enumerable, optionally returning a
        <code>default(T)</code> when a match is not found */
    public static T firstOrDefault<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (matches(each)) {
              return each;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (matches(each)) {
                return each;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                return each;
              }
            }
          }
        }
      }
      return default(T);
    }

    /** Descends through the enumerable, folding each item into the seed with the aggregate function */
    public static R fold<T,R>(this IEnumerable<T> enumerable, R seed, Func<R,T,R> aggregate)
    {
      var result = seed;
      if (areNotNull(enumerable, aggregate)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            result = aggregate(result, arr[i]);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              result = aggregate(result, list[i]);
            }
          } else {
            foreach (var each in enumerable) {
              result = aggregate(result, each);
            }
          }
        }
      }
      return result;
    }

    /** In at least one case descending through the enumerable, throwing away each result.
        Use this when you want to evaluate the lazy functions above, but the result does not
        need to be assigned to a local or object field */
    public static void enforce(this IEnumerator enumerator)
    {
      if (enumerator != null) {
        while (enumerator.MoveNext()) {}
      }
    }

    /** Groups items with the same key in need of comparison according with the specified comparer */
    public static IEnumerable<Grouping<K,T>> groupBy<T,K>(this IEnumerable<T> enumerable, Func<T,K> selectKey)
    {
      return groupBy(enumerable, selectKey, equalityFor<K>("groupBy"));
    }

    /** Groups items with the same key in need of comparison according with the specified comparer */
    public static IEnumerable<Grouping<K,T>> groupBy<K,T>(this IEnumerable<T> enumerable, Func<T,K> selectKey, IEqualityComparer<K> comparer) {
      // The comparer is checked eagerly only once enumeration begins, because this is an iterator
      // method. Calling groupBy alone does not throw.
      validate("groupBy", comparer);
      if (areNotNull(enumerable, selectKey)) {
        var count = 0;
        // Groups are kept in first-seen key order. Each item is matched by a linear scan over the
        // existing groups, so the cost is O(items × distinct keys).
        var groupings = new Grouping<K,T>[32];
        foreach (var each in enumerable) {
          var key = selectKey(each);
          var grouped = false;
          for (int i = 0; i < count; i++) {
            if (comparer.Equals(groupings[i].Key, key)) {
              groupings[i].Add(each);
              grouped = true;
              break;
            }
          }
          if (grouped) {
            continue;
          }
          // When all slots are used the array doubles, so 32 slots grow to 64 and then 128.
          if (groupings.Length == count) {
            var temp = new Grouping<K,T>[2*count];
            Array.Copy(groupings, 0, temp, 0, count);
            groupings = temp;
          }
          groupings[count] = new Grouping<K,T>(key, each);
          count = count + 1;
        }
        // Groups are yielded only after the whole input has been read, so the source is fully
        // consumed before the first group comes out.
        for (var i = 0; i < count; i++) {
          yield return groupings[i];
        }
      }
    }

    /** Null action */
    public static void ignore(this Action action)
    {
      if (action == null) {}
    }

    /** Returns the index of the first item equal to <code>item</code>, or -1 */
    public static int indexOf<T>(this IEnumerable<T> enumerable, T item)
    {
      return indexOf(enumerable, item, equalityFor<T>("indexOf"));
    }

    /** Returns the index of the first item equal to <code>item</code> according to the comparer, or -1 */
    public static int indexOf<T>(this IEnumerable<T> enumerable, T item, IEqualityComparer<T> comparer)
    {
      validate("indexOf", comparer);
      if (enumerable != null) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            if (comparer.Equals(arr[i], item)) {
              return i;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              if (comparer.Equals(list[i], item)) {
                return i;
              }
            }
          } else {
            int next = 0;
            foreach (var each in enumerable) {
              if (comparer.Equals(each, item)) {
                return next;
              }
              next = next + 1;
            }
          }
        }
      }
      return -1;
    }

    /** Returns the index of the first item equal to <code>item</code> according to the comparer, or -1 */
    public static int indexOf<T>(this IEnumerable<T> enumerable, T item, Func<T, T, bool> comparer) {
      validate("indexOf", comparer);
      if (enumerable != null) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            if (comparer(arr[i], item)) {
              return i;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              if (comparer(list[i], item)) {
                return i;
              }
            }
          } else {
            int next = 0;
            foreach (var each in enumerable) {
              if (comparer(each, item)) {
                return next;
              }
              next = next + 1;
            }
          }
        }
      }
      return -1;
    }

    /** Returns the index of the first item that matches, or -1 */
    public static int indexOfFirst<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            if (matches(arr[i])) {
              return i;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              if (matches(list[i])) {
                return i;
              }
            }
          } else {
            int next = 0;
            foreach (var each in enumerable) {
              if (matches(each)) {
                return next;
              }
              next = next + 1;
            }
          }
        }
      }
      return -1;
    }

    /** In at least one case descending through the enumerable, returning a list of
        items that both <code>first</code> and <code>second</code> contain */
    public static IEnumerable<T> intersect<T>(this IEnumerable<T> first, IEnumerable<T> second)
    {
      return intersect(first, second, equalityFor<T>("intersect"));
    }

    /** In at least one case descending through the enumerable, returning a list of
        items that both <code>first</code> and <code>second</code> contain */
    public static IEnumerable<T> intersect<T>(this IEnumerable<T> first, IEnumerable<T> second, IEqualityComparer<T> comparer) {
      validate("intersect", comparer);
      // The items of second are loaded into this set before anything from first is checked.
      var found = new HashSet<T>(comparer);
      if (second != null) {
        if (second is T[]) {
          var arr = (T[])second;
          for (int i = 0, len = arr.Length; i < len; i++) {
            found.Add(arr[i]);
          }
        } else {
          var list = second as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              found.Add(list[i]);
            }
          } else {
            foreach (var each in second) {
              found.Add(each);
            }
          }
        }
      }
      if (first != null) {
        if (first is T[]) {
          var arr = (T[])first;
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            // Removing a match from the set means every common item is yielded at most once, in
            // the order it appears in first.
            if (found.Remove(each)) {
              yield return each;
            }
          }
        } else {
          var list = first as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (found.Remove(each)) {
                yield return each;
              }
            }
          } else {
            foreach (var each in first) {
              if (found.Remove(each)) {
                yield return each;
              }
            }
          }
        }
      }
    }


    /** Descends through the enumerable adding each item to the target collection */
    public static C into<S,C>(this IEnumerable<S> source, C target)
      where C: ICollection<S>
    {
      if (areNotNull(source, target)) {
        var arr = source as S[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            target.Add(arr[i]);
          }
        } else {
          var list = source as IList<S>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              target.Add(list[i]);
            }
          } else {
            foreach (var each in source) {
              target.Add(each);
            }
          }
        }
      }

      return target;
    }

    /** Descends through the enumerable adding converted items to the target collection */
    public static C into<S,T,C>(this IEnumerable<S> source, C target, Func<S,T> convert)
      where C: ICollection<T>
    {
      if (areNotNull(source, target, convert)) {
        var arr = source as S[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            target.Add(convert(arr[i]));
          }
        } else {
          var list = source as IList<S>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              target.Add(convert(list[i]));
            }
          } else {
            foreach (var each in source) {
              target.Add(convert(each));
            }
          }
        }
      }

      return target;
    }

    /** In at least one case descending through the enumerable, optionally throwing a
        <code>InvalidOperationException</code> when a match is not found. */
    public static T last<T>(this IEnumerable<T> enumerable)
    {
      if (enumerable != null) {
        // Only an IList gets direct index access; an array is an IList<T>, so it takes this path
        // as well.
        var list = enumerable as IList<T>;
        if (list != null) {
          // An empty IList reads index -1 and throws from its indexer. Other empty sequences end
          // up at the InvalidOperationException below.
          return list[list.Count - 1];
        } else {
          var hasValue = false;
          T result = default(T);

          foreach (var each in enumerable) {
            hasValue = true;
            result = each;
          }

          if (hasValue) {
              return result;
          }
        }
      }

      throw new InvalidOperationException("last");
    }

    /** In at least one case descending through the enumerable, optionally throwing a
        <code>InvalidOperationException</code> when a match is not found */
    public static T last<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = arr.Length - 1; i >= 0; i--) {
            var each = arr[i];
            if (matches(each)) {
              return each;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = list.Count - 1; i >= 0; i--) {
              var each = list[i];
              if (matches(each)) {
                return each;
              }
            }
          } else {
            // Without random access the whole sequence is walked, keeping the last item that
            // matches.
            var hasValue = false;
            T result = default(T);

            foreach (var each in enumerable) {
              if (matches(each)) {
                hasValue = true;
                result = each;
              }
            }

            if (hasValue) {
              return result;
            }
          }
        }
      }
      throw new InvalidOperationException("last");
    }

    /** In at least one case descending through the enumerable, optionally returning a
        <code>default(T)</code> when a match is not found */
    public static T lastOrDefault<T>(this IEnumerable<T> enumerable)
    {
      var result = default(T);
      if (enumerable != null) {
        var list = enumerable as IList<T>;
        if (list != null) {
          var count = list.Count;
          if (count > 0) {
            return list[count - 1];
          }
        } else {
          foreach (var each in enumerable) {
            result = each;
          }
        }
      }
      return result;
    }

    /** In at least one case descending through the enumerable, optionally returning a
        <code>default(T)</code> when a match is not found */
    public static T lastOrDefault<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      var result = default(T);
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = arr.Length - 1; i >= 0; i--) {
            var each = arr[i];
            if (matches(each)) {
              return each;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = list.Count - 1; i >= 0; i--) {
              var each = list[i];
              if (matches(each)) {
                return each;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                result = each;
              }
            }
          }
        }
      }
      return result;
    }

    /** Loops from 0 to this non-inclusive upper end, O(n), one step per iteration */
    public static void loop(this int exclusiveUpperEnd, Action<int> action)
    {
      if (action != null) {
        // A bound of zero or below runs nothing.
        for (int i = 0; i < exclusiveUpperEnd; i++) {
          action(i);
        }
      }
    }

    /** Loops from an inclusive lower start to a non-inclusive upper end, O(n), one step per iteration */
    public static void loop(int inclusiveLowerStart, int exclusiveUpperEnd, Action<int> action)
    {
      if (action != null) {
        for (int i = inclusiveLowerStart; i < exclusiveUpperEnd; i++) {
          action(i);
        }
      }
    }

    /** Loops in reverse from this non-inclusive upper start down to 0, O(n), one step per iteration */
    public static void rloop(this int exclusiveUpperStart, Action<int> action)
    {
      if (action != null) {
        // Counts down from exclusiveUpperStart - 1 to 0. For example, 3 gives 2, 1 and 0.
        for (int i = exclusiveUpperStart - 1; i >= 0; i--) {
          action(i);
        }
      }
    }

    /** Loops in reverse from a non-inclusive upper start to an inclusive lower end, O(n), one step per iteration */
    public static void rloop(int exclusiveUpperStart, int inclusiveLowerEnd, Action<int> action)
    {
      if (action != null) {
        for (int i = exclusiveUpperStart - 1; i >= inclusiveLowerEnd; i--) {
          action(i);
        }
      }
    }

    /** Descends through this enum or array and returns all of the items that are the same type,
        or derive from the desired type. */
    public static IEnumerable<T> ofType<T>(this IEnumerable enumerable)
    {
      if (enumerable != null) {
        if (enumerable is Array) {
          var array = (Array) enumerable;
          for (int i = 0, len = array.Length; i < len; i++) {
            var item = array.GetValue(i);
            if (item is T) {
              yield return (T) item;
            }
          }
        } else if (enumerable is IList) {
          var array = (IList) enumerable;
          for (int i = 0, len = array.Count; i < len; i++) {
            var item = array[i];
            if (item is T) {
              yield return (T) item;
            }
          }
        } else {
          foreach (var each in enumerable) {
            if (each is T) {
              yield return (T) each;
            }
          }
        }
      }
    }

    /** Descends through this array and returns all of the items that are the same type,
        or derive from the desired type. */
    public static IEnumerable<T> ofType<T>(this Array array)
    {
      if (array != null) {
        for (int i = 0, len = array.Length; i < len; i++) {
          var item = array.GetValue(i);
          if (item is T) {
            yield return (T) item;
          }
        }
      }
    }

    /** Descends through the IEnumerable of items needing sorting according to the provided key selector and
        the default comparer and returns the items in order. */
    public static IEnumerable<T> orderBy<T,K>(this IEnumerable<T> enumerable, Func<T,K> selectKey)
    {
      return orderBy(enumerable, selectKey, comparerFor<K>("orderBy"));
    }

    /** Descends through the IEnumerable of items needing sorting according to the provided key selector and
        comparer and returns the items in order; items with equal keys keep their original order.
      */
    public static IEnumerable<T> orderBy<T,K>(this IEnumerable<T> enumerable, Func<T,K> selectKey, IComparer<K> comparer) {
      validate("orderBy", comparer);
      if (areNotNull(enumerable, selectKey)) {
        var coll = enumerable as ICollection<T>;
        // Sized from the collection count when the input is an ICollection<T>, otherwise it starts
        // at 32 and doubles in the foreach branch below. The array and IList branches index
        // triples directly, so they rely on the collection count matching the number of items
        // enumerated.
        var triples = new Triple<K,int,T>[coll != null ? coll.Count : 32];

        var length = 0;
        var arr = enumerable as T[];
        if (arr != null) {
          length = arr.Length;
          for (var i = 0; i < length; i++) {
            var each = arr[i];
            // The original position is stored in b so that OrderByComparer can break ties by it.
            triples[i].a = selectKey(each);
            triples[i].b = i;
            triples[i].c = each;
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            length = list.Count;
            for (var i = 0; i < length; i++) {
              var each = list[i];
              triples[i].a = selectKey(each);
              triples[i].b = i;
              triples[i].c = each;
            }
          } else {
            foreach (var each in enumerable) {
              if (triples.Length == length) {
                var temp = new Triple<K,int,T>[2*length];
                Array.Copy(triples, 0, temp, 0, length);
                triples = temp;
              }
              triples[length].a = selectKey(each);
              triples[length].b = length;
              triples[length].c = each;
              length = length + 1;
            }
          }
        }
        // A single item, or none, needs no sorting.
        if (length > 1) {
          // The sort is done on the first MoveNext, not on the orderBy call itself, since this is
          // an iterator method.
          quicksort(triples, 0, length - 1, new OrderByComparer<K,T>(comparer));
        }
        for (var i = 0; i < length; i++) {
          yield return triples[i].c;
        }
      }
    }

    /** Returns the integers from 0 up to the non-inclusive upper end */
    public static IEnumerable<int> range(this int exclusiveUpperEnd)
    {
      for (int i = 0; i < exclusiveUpperEnd; i++) {
        yield return i;
      }
    }

    /** Returns the integers from the inclusive lower start up to the non-inclusive upper end */
    public static IEnumerable<int> range(int inclusiveLowerStart, int exclusiveUpperEnd)
    {
      for (int i = inclusiveLowerStart; i < exclusiveUpperEnd; i++) {
        yield return i;
      }
    }

    /** Remove */
    public static bool remove<T>(this IList<T> list, T item, IEqualityComparer<T> comparer)
    {
      if (areNotNull(list, comparer)) {
        for (int i = 0, len = list.Count; i < len; i++) {
          if (comparer.Equals(item, list[i])) {
            // Removes only the first equal item and stops there, before the indices shift.
            list.RemoveAt(i);
            return true;
          }
        }
      }
      return false;
    }


    /** Remove */
    public static bool remove<T>(this ICollection<T> collection, T item)
    {
      if (collection != null) {
        var list = collection as IList<T>;
        if (list != null) {
          var comparer = equalityFor<T>("remove");
          for (int i = 0, len = list.Count; i < len; i++) {
            if (comparer.Equals(item, list[i])) {
              // Only the first equal item is removed. Collections that are not lists fall back to
              // their own Remove and its own equality rules.
              list.RemoveAt(i);
              return true;
            }
          }
        } else {
          return collection.Remove(item);
        }
      }
      return false;
    }

    /** Remove the first item from this list that matches */
    public static bool removeFirst<T>(this IList<T> list, Func<T, bool> matches)
    {
      if (areNotNull(list, matches)) {
        for (int i = 0, len = list.Count; i < len; i++) {
          if (matches(list[i])) {
            list.RemoveAt(i);
            return true;
          }
        }
      }
      return false;
    }

    /** This method wraps the function in an enumerable to be lazily run */
    public static IEnumerable<T> repeat<T>(Func<T> func)
    {
      // This never ends, so callers must bound it, for example with take.
      while (true) {
        yield return func();
      }
    }

    /** This method returns an enumerable of the same object repeatedly */
    public static IEnumerable<T> repeat<T>(this T obj)
    {
      // This never ends, so callers must bound it, for example with take.
      while (true) {
        yield return obj;
      }
    }

    /** This method returns an enumerable of the same object repeatedly until the number of counts have been returned */
    public static IEnumerable<T> repeat<T>(this T obj, int count)
    {
      for (int i = 0; i < count; i++) {
        yield return obj;
      }
    }
    /** In at least one case descending through the enumerable, returning a reversed list of
        same items the enumerable contains */
    public static IEnumerable<T> reverse<T>(this IEnumerable<T> enumerable)
    {
      if (enumerable != null) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = arr.Length - 1; i >= 0; i--) {
            yield return arr[i];
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = list.Count - 1; i >= 0; i--) {
              yield return list[i];
            }
          } else {
            // A sequence without random access is first copied into a Buffer so it can be walked
            // backwards. Only the first buffer.count slots of items hold data.
            var buffer = toBuffer(enumerable);
            var items = buffer.items;
            for (int i = buffer.count - 1; i >= 0; i--) {
              yield return items[i];
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, converting each item from the enumerable to
        returned instances of the target type. */
    public static IEnumerable<R> select<T,R>(this IEnumerable<T> enumerable, Func<T,R> convert)
    {
      if (areNotNull(enumerable, convert)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            yield return convert(arr[i]);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              yield return convert(list[i]);
            }
          } else {
            foreach (var each in enumerable) {
              yield return convert(each);
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, converting each item and its index from the enumerable to
        returned instances of the target type. */
    public static IEnumerable<R> select<T,R>(this IEnumerable<T> enumerable, Func<T,int,R> convert)
    {
      if (areNotNull(enumerable, convert)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            yield return convert(arr[i], i);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              yield return convert(list[i], i);
            }
          } else {
            var i = 0;
            foreach (var each in enumerable) {
              yield return convert(each, i);
              i = i + 1;
            }
          }
        }
      }
    }

    /**
    Simply enumerates and concatenates the results
    */
    public static IEnumerable<R> selectMany<T,R>(this IEnumerable<T> enumerable, Func<T,IEnumerable<R>> convert)
    {
      if (areNotNull(enumerable, convert)) {
        var outerList = enumerable as IList<T>;
        if (outerList != null) {
          var outerLength = outerList.Count;
          for (var k = 0; k < outerLength; k++) {
            // A null inner result is skipped rather than treated as an error.
            var converted = convert(outerList[k]);
            var list = converted as IList<R>;
            if (list != null) {
              var length = list.Count;
              for (var i = 0; i < length; i++) {
                yield return list[i];
              }
            } else if (converted != null) {
              foreach (var each in converted) {
                yield return each;
              }
            }
          }
        } else {
          foreach (var element in enumerable) {
            var converted = convert(element);
            var list = converted as IList<R>;
            if (list != null) {
              var length = list.Count;
              for (var i = 0; i < length; i++) {
                yield return list[i];
              }
            } else if (converted != null) {
              foreach (var each in converted) {
                yield return each;
              }
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, skipping the specified number of items */
    public static IEnumerable<T> skip<T>(this IEnumerable<T> enumerable, int count)
    {
      if (enumerable != null) {
        var array = enumerable as T[];
        if (array != null) {
          // A negative count skips nothing.
          var start = count < 0 ? 0 : count;
          var length = array.Length;
          for (var i = start; i < length; i++) {
            yield return array[i];
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            var start = count < 0 ? 0 : count;
            var length = list.Count;
            for (var i = start; i < length; i++) {
              yield return list[i];
            }
          } else {
            using (var enumerator = enumerable.GetEnumerator()) {
              // If the sequence ends before count items are skipped, count stays positive and
              // nothing is yielded.
              while (count > 0 && enumerator.MoveNext()) {
                count = count - 1;
              }
              if (count <= 0) {
                while (enumerator.MoveNext()) {
                  yield return enumerator.Current;
                }
              }
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, skipping items while they match */
    public static IEnumerable<T> skipWhile<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var array = enumerable as T[];
        if (array != null) {
          var length = array.Length;
          var i = 0;
          while (i < length) {
            if (!matches(array[i])) {
              break;
            }
            i = i + 1;
          }
          while (i < length) {
            yield return array[i];
            i = i + 1;
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            var length = list.Count;
            var i = 0;
            while (i < length) {
              if (!matches(list[i])) {
                break;
              }
              i = i + 1;
            }
            while (i < length) {
              yield return list[i];
              i = i + 1;
            }
          } else {
            using (var enumerator = enumerable.GetEnumerator()) {
              var yielding = false;
              while (enumerator.MoveNext()) {
                if (!matches(enumerator.Current)) {
                  yielding = true;
                  break;
                }
              }
              if (yielding) {
                // The item that first failed the test is yielded before the remaining items.
                do {
                  yield return enumerator.Current;
                } while (enumerator.MoveNext());
              }
            }
          }
        }
      }
    }

    /** Sorts the provided IList<> instance in place using the default comparer functor and returns it.

        @param list IList<> instance of items needing sorting
    */
    public static IList<T> sort<T>(this IList<T> list)
    {
      return sort(list, comparerFor<T>("sort"));
    }
    /** Sorts the provided IList<> instance in place using the specified comparer functor and returns it.

        @param list IList<> instance of items needing sorting
        @param comparer comparer functor
    */
    public static IList<T> sort<T>(this IList<T> list, IComparer<T> comparer)
    {
      // A null list returns a new empty list rather than null, so chained calls keep working.
      return list != null ? sort(list, 0, list.Count, comparer) : new List<T>();
    }
    /** Sorts the given range of the provided IList<> instance in place using the provided comparer functor and returns it.

        @param list IList<> instance of items needing sorting
        @param index range start to sort
        @param length range length to sort
        @param comparer comparer functor
    */
    public static IList<T> sort<T>(this IList<T> list, int index, int length, IComparer<T> comparer) {
      validate("sort", comparer);
      if (list == null) {
        return new List<T>();
      }
      // Ranges that are shorter than two items, start below zero or run past the end are left
      // unsorted and returned as they are, without throwing. For example, Count 5 with index 3 and
      // length 3 is skipped, since 5 - 3 < 3.
      if (index >= 0 && length > 1 && list.Count - length >= index) {
        // An array seen through IList<T> is routed to the array quicksort, which indexes the array
        // directly.
        var array = list as T[];
        if (array != null) {
          quicksort(array, index, index + (length- 1), comparer);
        } else {
          quicksort(list, index, index + (length- 1), comparer);
        }
      }
      return list;
    }

    /** Sorts the provided IList<> instance in place using the provided comparer lambda and returns it.

        @param list IList<> instance of items needing sorting
        @param comparer comparer lambda
    */
    public static IList<T> sort<T>(this IList<T> list, Func<T,T,int> comparer)
    {
      return list != null ? sort(list, 0, list.Count, comparer) : new List<T>();
    }
    /** Sorts the given range of the provided IList<> instance in place using the provided comparer lambda and returns it.

        @param list IList<> instance of items needing sorting
        @param index range start to sort
        @param length range length to sort
        @param comparer comparer lambda
    */
    public static IList<T> sort<T>(this IList<T> list, int index, int length, Func<T,T,int> comparer) {
      validate("sort", comparer);
      if (list == null) {
        return new List<T>();
      }
      if (index >= 0 && length > 1 && list.Count - length >= index) {
        quicksort(list, index, index + (length- 1), comparer);
      }
      return list;
    }

    /** Sorts the provided IList<> instance in place using the provided compare relationship lambda and returns it.

        @param list IList<> instance of items needing sorting
        @param comparer compare relationship lambda
    */
    public static IList<T> sort<T>(this IList<T> list, Func<T,T,double> comparer)
    {
      return list != null ? sort(list, 0, list.Count, comparer) : new List<T>();
    }
    /** Sorts the given range of the provided IList<> instance in place using the provided compare relationship lambda and returns it.

        @param list IList<> instance of items needing sorting
        @param index range start to sort
        @param length range length to sort
        @param comparer compare relationship lambda
    */
    public static IList<T> sort<T>(this IList<T> list, int index, int length, Func<T,T,double> comparer) {
      validate("sort", comparer);
      if (list == null) {
        return new List<T>();
      }
      if (index >= 0 && length > 1 && list.Count - length >= index) {
        quicksort(list, index, index + (length- 1), comparer);
      }
      return list;
    }

    /** Sorts the provided array in place using the default comparer functor and returns it. */
    public static T[] sort<T>(this T[] array)
    {
      return sort(array, comparerFor<T>("sort"));
    }
    /** Sorts the provided array in place using the specified comparer functor and returns it. */
    public static T[] sort<T>(this T[] array, IComparer<T> comparer)
    {
      // A null array returns a new empty array.
      return array != null ? sort(array, 0, array.Length, comparer) : new T[0];
    }
    /** Sorts the given range of the provided array in place using the specified comparer functor and returns it. */
    public static T[] sort<T>(this T[] array, int index, int length, IComparer<T> comparer) {
      validate("sort", comparer);
      if (array == null) {
        return new T[0];
      }
      if (index >= 0 && length > 1 && array.Length - length >= index) {
        quicksort(array, index, index + (length- 1), comparer);
      }
      return array;
    }
    /** Sorts the provided array in place using the specified comparer functor and returns it. */
    public static T[] sort<T>(this T[] array, RefComparer<T> comparer)
    {
      return array != null ? sort(array, 0, array.Length, comparer) : new T[0];
    }
    /** Sorts the given range of the provided array in place using the specified comparer functor and returns it. */
    public static T[] sort<T>(this T[] array, int index, int length, RefComparer<T> comparer) {
      validate("sort", comparer);
      if (array == null) {
        return new T[0];
      }
      if (index >= 0 && length > 1 && array.Length - length >= index) {
        quicksort(array, index, index + (length- 1), comparer);
      }
      return array;
    }

    /// <summary>
    /// This is an in-place quicksort over the inclusive range from left to right, and callers only
    /// pass ranges of two or more items. It recurses into the smaller partition and loops on the
    /// larger one, so recursion depth stays around log2 of the range length even on bad inputs.
    /// </summary>
    private static void quicksort<T,K>(this Triple<K,int,T>[] triples, int left, int right, IComparer<Triple<K,int,T>> comparer) {
      do {
        var lower = left;
        var upper = right;
        // The midpoint is written as lower plus half the gap rather than (lower + upper) / 2, so
        // the sum cannot overflow on large indices. For example, lower 4 and upper 9 give 4 + (5
        // >> 1) = 6.
        var id = lower + ((upper - lower) >> 1);
        // These three compare-and-swap steps leave the first, middle and last items ordered. That
        // is a median-of-three pivot, and the end items then stop both scans below without extra
        // bounds checks.
        swapItemsIfGreater(triples, comparer, lower, id);
        swapItemsIfGreater(triples, comparer, lower, upper);
        swapItemsIfGreater(triples, comparer, id, upper);
        // The pivot value is copied out before partitioning, because swaps can move the item that
        // was sitting at index id.
        var val = triples[id];
        do {
          while (comparer.Compare(triples[lower], val) < 0) { lower = lower + 1; }
          while (comparer.Compare(val, triples[upper]) < 0) { upper = upper - 1; }
          // Once the scans have crossed, the range is split; upper ends up below lower and marks
          // the end of the left partition.
          if (lower > upper) {
            break;
          }
          // When lower equals upper both point at an item equal to the pivot, so no swap is
          // needed, but the indices still step past it.
          if (lower < upper) {
            var temp = triples[lower];
            triples[lower] = triples[upper];
            triples[upper] = temp;
          }
          lower = lower + 1;
          upper = upper - 1;
        } while (lower <= upper);
        // Recurse into the smaller side and keep looping on the larger one. The left side runs
        // from left to upper, the right side from lower to right.
        if (upper - left <= right - lower) {
          if (left < upper) {
            quicksort(triples, left, upper, comparer);
          }
          left = lower;
        } else {
          if (lower < right) {
            quicksort(triples, lower, right, comparer);
          }
          right = upper;
        }
      } while (left < right);
    }

    /// <summary>
    /// This is the same median-of-three, smaller-side-recursion quicksort, applied to an
    /// IList&lt;T&gt; with an IComparer&lt;T&gt;. Its ordering rules are the same as the triples
    /// version above.
    /// </summary>
    private static void quicksort<T>(this IList<T> list, int left, int right, IComparer<T> comparer) {
      do {
        var lower = left;
        var upper = right;
        var id = lower + ((upper - lower) >> 1);
        swapItemsIfGreater(list, comparer, lower, id);
        swapItemsIfGreater(list, comparer, lower, upper);
        swapItemsIfGreater(list, comparer, id, upper);
        var val = list[id];
        do {
          while (comparer.Compare(list[lower], val) < 0) { lower = lower + 1; }
          while (comparer.Compare(val, list[upper]) < 0) { upper = upper - 1; }
          if (lower > upper) {
            break;
          }
          if (lower < upper) {
            var temp = list[lower];
            list[lower] = list[upper];
            list[upper] = temp;
          }
          lower = lower + 1;
          upper = upper - 1;
        } while (lower <= upper);
        if (upper - left <= right - lower) {
          if (left < upper) {
            quicksort(list, left, upper, comparer);
          }
          left = lower;
        } else {
          if (lower < right) {
            quicksort(list, lower, right, comparer);
          }
          right = upper;
        }
      } while (left < right);
    }

    /// <summary>
    /// This is the same quicksort driven by a Func returning double. Only the sign of the result
    /// matters, and a result of exactly zero means the two items are equal.
    /// </summary>
    private static void quicksort<T>(this IList<T> list, int left, int right, Func<T,T,double> comparer) {
      do {
        var lower = left;
        var upper = right;
        var id = lower + ((upper - lower) >> 1);
        swapItemsIfGreater(list, comparer, lower, id);
        swapItemsIfGreater(list, comparer, lower, upper);
        swapItemsIfGreater(list, comparer, id, upper);
        var val = list[id];
        do {
          // A NaN result is neither below nor above zero, so it stops both scans just as equality
          // would.
          while (comparer(list[lower], val) < 0) { lower = lower + 1; }
          while (comparer(val, list[upper]) < 0) { upper = upper - 1; }
          if (lower > upper) {
            break;
          }
          if (lower < upper) {
            var temp = list[lower];
            list[lower] = list[upper];
            list[upper] = temp;
          }
          lower = lower + 1;
          upper = upper - 1;
        } while (lower <= upper);
        if (upper - left <= right - lower) {
          if (left < upper) {
            quicksort(list, left, upper, comparer);
          }
          left = lower;
        } else {
          if (lower < right) {
            quicksort(list, lower, right, comparer);
          }
          right = upper;
        }
      } while (left < right);
    }

    /// <summary>
    /// This is the same quicksort driven by a Func returning int.
    /// </summary>
    private static void quicksort<T>(this IList<T> list, int left, int right, Func<T,T,int> comparer) {
      do {
        var lower = left;
        var upper = right;
        var id = lower + ((upper - lower) >> 1);
        swapItemsIfGreater(list, comparer, lower, id);
        swapItemsIfGreater(list, comparer, lower, upper);
        swapItemsIfGreater(list, comparer, id, upper);
        var val = list[id];
        do {
          while (comparer(list[lower], val) < 0) { lower = lower + 1; }
          while (comparer(val, list[upper]) < 0) { upper = upper - 1; }
          if (lower > upper) {
            break;
          }
          if (lower < upper) {
            var temp = list[lower];
            list[lower] = list[upper];
            list[upper] = temp;
          }
          lower = lower + 1;
          upper = upper - 1;
        } while (lower <= upper);
        if (upper - left <= right - lower) {
          if (left < upper) {
            quicksort(list, left, upper, comparer);
          }
          left = lower;
        } else {
          if (lower < right) {
            quicksort(list, lower, right, comparer);
          }
          right = upper;
        }
      } while (left < right);
    }

    /// <summary>
    /// This array overload is chosen over the IList one whenever the caller holds a T[], so
    /// elements are read by direct array indexing.
    /// </summary>
    private static void quicksort<T>(this T[] array, int left, int right, IComparer<T> comparer) {
      do {
        var lower = left;
        var upper = right;
        var id = lower + ((upper - lower) >> 1);
        swapItemsIfGreater(array, comparer, lower, id);
        swapItemsIfGreater(array, comparer, lower, upper);
        swapItemsIfGreater(array, comparer, id, upper);
        var val = array[id];
        do {
          while (comparer.Compare(array[lower], val) < 0) { lower = lower + 1; }
          while (comparer.Compare(val, array[upper]) < 0) { upper = upper - 1; }
          if (lower > upper) {
            break;
          }
          if (lower < upper) {
            var temp = array[lower];
            array[lower] = array[upper];
            array[upper] = temp;
          }
          lower = lower + 1;
          upper = upper - 1;
        } while (lower <= upper);
        if (upper - left <= right - lower) {
          if (left < upper) {
            quicksort(array, left, upper, comparer);
          }
          left = lower;
        } else {
          if (lower < right) {
            quicksort(array, lower, right, comparer);
          }
          right = upper;
        }
      } while (left < right);
    }

    /// <summary>
    /// The RefComparer version reads array elements by reference, which avoids copying large struct
    /// elements for each comparison. The pivot is still a local copy, passed by ref.
    /// </summary>
    private static void quicksort<T>(this T[] array, int left, int right, RefComparer<T> comparer) {
      do {
        var lower = left;
        var upper = right;
        var id = lower + ((upper - lower) >> 1);
        swapItemsIfGreater(array, comparer, lower, id);
        swapItemsIfGreater(array, comparer, lower, upper);
        swapItemsIfGreater(array, comparer, id, upper);
        var val = array[id];
        do {
          while (comparer(ref array[lower], ref val) < 0) { lower = lower + 1; }
          while (comparer(ref val, ref array[upper]) < 0) { upper = upper - 1; }
          if (lower > upper) {
            break;
          }
          if (lower < upper) {
            var temp = array[lower];
            array[lower] = array[upper];
            array[upper] = temp;
          }
          lower = lower + 1;
          upper = upper - 1;
        } while (lower <= upper);
        if (upper - left <= right - lower) {
          if (left < upper) {
            quicksort(array, left, upper, comparer);
          }
          left = lower;
        } else {
          if (lower < right) {
            quicksort(array, lower, right, comparer);
          }
          right = upper;
        }
      } while (left < right);
    }

    /// <summary>
    /// Swaps two entries only when the lower index compares greater. Equal entries are left where
    /// they are, so the pivot pre-sort never reorders equal items.
    /// </summary>
    private static void swapItemsIfGreater<T,K>(this Triple<K,int,T>[] triples, IComparer<Triple<K,int,T>> comparer, int low, int high) {
      // Skipping the case where low equals high saves a needless comparison when a two-item range
      // makes id equal to lower.
      if (low != high) {
        var l = triples[low];
        var h = triples[high];
        if (comparer.Compare(l, h) > 0) {
          triples[low] = h;
          triples[high] = l;
        }
      }
    }

    private static void swapItemsIfGreater<T>(this IList<T> list, IComparer<T> comparer, int low, int high) {
      if (low != high) {
        var l = list[low];
        var h = list[high];
        if (comparer.Compare(l, h) > 0) {
          list[low] = h;
          list[high] = l;
        }
      }
    }

    private static void swapItemsIfGreater<T>(this IList<T> list, Func<T,T,double> comparer, int low, int high) {
      if (low != high) {
        var l = list[low];
        var h = list[high];
        if (comparer(l, h) > 0) {
          list[low] = h;
          list[high] = l;
        }
      }
    }

    private static void swapItemsIfGreater<T>(this IList<T> list, Func<T,T,int> comparer, int low, int high) {
      if (low != high) {
        var l = list[low];
        var h = list[high];
        if (comparer(l, h) > 0) {
          list[low] = h;
          list[high] = l;
        }
      }
    }

    /// <summary>
    /// Compares local copies passed by ref, so the comparer cannot change the array elements
    /// through these references.
    /// </summary>
    private static void swapItemsIfGreater<T>(this T[] array, RefComparer<T> comparer, int low, int high) {
      if (low != high) {
        var l = array[low];
        var h = array[high];
        if (comparer(ref l, ref h) > 0) {
          array[low] = h;
          array[high] = l;
        }
      }
    }

    private static void swapItemsIfGreater<T>(this T[] array, IComparer<T> comparer, int low, int high) {
      if (low != high) {
        var l = array[low];
        var h = array[high];
        if (comparer.Compare(l, h) > 0) {
          array[low] = h;
          array[high] = l;
        }
      }
    }

    /** In at least one case descending through the enumerable, returning the sum of
        items which need to be combined */
    public static int sum(this IEnumerable<int> enumerable)
    {
      // Adds in unchecked int, so a total past int.MaxValue wraps around to a negative number.
      var sum = 0;
      if (enumerable != null) {
        var arr = enumerable as int[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            sum = sum + arr[i];
          }
        } else {
          var list = enumerable as IList<int>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              sum = sum + list[i];
            }
          } else {
            foreach (var each in enumerable) {
              sum = sum + each;
            }
          }
        }
      }
      return sum;
    }

    /** In at least one case descending through the enumerable, returning the sum of
        items which need to be combined */
    public static float sum(this IEnumerable<float> enumerable)
    {
      // Accumulates in double to reduce float rounding error, then casts the total to float once
      // at the end.
      var sum = 0d;
      if (enumerable != null) {
        var arr = enumerable as float[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            sum = sum + arr[i];
          }
        } else {
          var list = enumerable as IList<float>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              sum = sum + list[i];
            }
          } else {
            foreach (var each in enumerable) {
              sum = sum + each;
            }
          }
        }
      }
      return (float)sum;
    }

    /** In at least one case descending through the enumerable, returning the sum of
        items which need to be combined */
    public static double sum(this IEnumerable<double> enumerable)
    {
      var sum = 0d;
      if (enumerable != null) {
        var arr = enumerable as double[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            sum = sum + arr[i];
          }
        } else {
          var list = enumerable as IList<double>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              sum = sum + list[i];
            }
          } else {
            foreach (var each in enumerable) {
              sum = sum + each;
            }
          }
        }
      }
      return sum;
    }

    /** Transforms each item in the enumerable into a number and sums those numbers */
    public static int sum<T>(this IEnumerable<T> enumerable, Func<T,int> convert)
    {
      var sum = 0;
      if (areNotNull(enumerable, convert)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            sum = sum + convert(arr[i]);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              sum = sum + convert(list[i]);
            }
          } else {
            foreach (var each in enumerable) {
              sum = sum + convert(each);
            }
          }
        }
      }
      return sum;
    }

    /** Transforms each item in the enumerable into a number and sums those numbers */
    public static float sum<T>(this IEnumerable<T> enumerable, Func<T,float> convert)
    {
      var sum = 0d;
      if (areNotNull(enumerable, convert)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            sum = sum + convert(arr[i]);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              sum = sum + convert(list[i]);
            }
          } else {
            foreach (var each in enumerable) {
              sum = sum + convert(each);
            }
          }
        }
      }
      return (float)sum;
    }

    /** Transforms each item in the enumerable into a number and sums those numbers */
    public static double sum<T>(this IEnumerable<T> enumerable, Func<T,double> convert)
    {
      var sum = 0d;
      if (areNotNull(enumerable, convert)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            sum = sum + convert(arr[i]);
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              sum = sum + convert(list[i]);
            }
          } else {
            foreach (var each in enumerable) {
              sum = sum + convert(each);
            }
          }
        }
      }
      return sum;
    }

    /** In at least one case descending through the enumerable, returning the specified number of enumerable items */
    public static IEnumerable<T> take<T>(this IEnumerable<T> enumerable, int count)
    {
      if (enumerable != null) {
        var arr = enumerable as T[];
        if (arr != null) {
          var len = arr.Length;
          // A count of zero or less gives an end of zero or below, so nothing is yielded.
          var end = count < len ? count : len;
          for (var i = 0; i < end; i++) {
            yield return arr[i];
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            var len = list.Count;
            var end = count < len ? count : len;
            for (var i = 0; i < end; i++) {
              yield return list[i];
            }
          } else if (count > 0) {
            var i = 0;
            foreach (var each in enumerable) {
              yield return each;
              i = i + 1;
              if (i >= count) {
                break;
              }
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, returning matches until a negative is returned */
    public static IEnumerable<T> takeWhile<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          var len = arr.Length;
          for (var i = 0; i < len; i++) {
            var each = arr[i];
            if (matches(each)) {
              yield return each;
            } else
              break;
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            var len = list.Count;
            for (var i = 0; i < len; i++) {
              var each = list[i];
              if (matches(each)) {
                yield return each;
              } else
                break;
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                yield return each;
              } else
                break;
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, returning a list with no
        repeated items */
    public static IEnumerable<T> union<T>(this IEnumerable<T> first, IEnumerable<T> second)
    {
      return union(first, second, equalityFor<T>("union"));
    }

    /** In at least one case descending through the enumerable, returning a list with no
        repeated items */
    public static IEnumerable<T> union<T>(this IEnumerable<T> first, IEnumerable<T> second, IEqualityComparer<T> comparer) {
      validate("union", comparer);
      // A single set is shared across both inputs, so the result keeps first-seen order and never
      // repeats an item.
      var found = new HashSet<T>(comparer);
      if (first != null) {
        if (first is T[]) {
          var arr = (T[])first;
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (found.Add(each)) {
              yield return each;
            }
          }
        } else {
          var list = first as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (found.Add(each)) {
                yield return each;
              }
            }
          } else {
            foreach (var each in first) {
              if (found.Add(each)) {
                yield return each;
              }
            }
          }
        }
      }
      if (second != null) {
        if (second is T[]) {
          var arr = (T[])second;
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (found.Add(each)) {
              yield return each;
            }
          }
        } else {
          var list = second as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (found.Add(each)) {
                yield return each;
              }
            }
          } else {
            foreach (var each in second) {
              if (found.Add(each)) {
                yield return each;
              }
            }
          }
        }
      }
    }

    /** In at least one case descending through the enumerable, returning a list of
        items that match the desired conditions */
    public static IEnumerable<T> where<T>(this IEnumerable<T> enumerable, Func<T, bool> matches)
    {
      if (areNotNull(enumerable, matches)) {
        var arr = enumerable as T[];
        if (arr != null) {
          for (int i = 0, len = arr.Length; i < len; i++) {
            var each = arr[i];
            if (matches(each)) {
              yield return each;
            }
          }
        } else {
          var list = enumerable as IList<T>;
          if (list != null) {
            for (int i = 0, len = list.Count; i < len; i++) {
              var each = list[i];
              if (matches(each)) {
                yield return each;
              }
            }
          } else {
            foreach (var each in enumerable) {
              if (matches(each)) {
                yield return each;
              }
            }
          }
        }
      }
    }

    /** Combines
    */
    public static IEnumerable<R> zip<A,B,R>(IEnumerable<A> first, IEnumerable<B> second, Func<A,B,R> select)
    {
      if (areNotNull(first, second, select)) {
        var listA = first as IList<A>;
        var listB = second as IList<B>;
        if (areNotNull(listA, listB)) {
          // Stops at the shorter of the two lists, so extra items in the longer one are ignored.
          var length = Math.Min(listA.Count,listB.Count);
          for (var i = 0; i < length; i++) {
            yield return select(listA[i], listB[i]);
          }
        } else {
          using (var firstEnumerator = first.GetEnumerator()) {
            using (var secondEnumerator = second.GetEnumerator()) {
              while (firstEnumerator.MoveNext() && secondEnumerator.MoveNext()) {
                yield return select(firstEnumerator.Current, secondEnumerator.Current);
              }
            }
          }
        }
      }
    }



    private static bool canUseIndex(this object enumerable, int index) {
      return enumerable != null && index >= 0;
    }


    /// <summary>
    /// Uses the shared comparer registered for T when there is one. Otherwise it falls back to a
    /// new FallbackComparer&lt;T&gt;.
    /// </summary>
    private static IEqualityComparer<T> equalityFor<T>(string funcName) {
      var type = typeof(T);
      var comparer = Comparers.forType(type) as IEqualityComparer<T>;
      if (comparer != null) {
        return comparer;
      }
      warnFallback(funcName, type);
      return new FallbackComparer<T>();
    }

    private static IComparer<T> comparerFor<T>(string funcName) {
      var type = typeof(T);
      var comparer = Comparers.forType(type) as IComparer<T>;
      if (comparer != null) {
        return comparer;
      }
      warnFallback(funcName, type);
      return new FallbackComparer<T>();
    }

    /// <summary>
    /// Always reports the parameter as "comparer", whichever argument was null. Callers only pass
    /// comparers here.
    /// </summary>
    private static void validate(string funcName, object obj) {
      if (obj == null) { throw new ArgumentNullException("comparer"); }
    }

    private static void warnFallback(string funcName, Type type) {
    }

    /// <summary>
    /// Most helpers treat a null input or delegate as empty and return their neutral result instead
    /// of throwing.
    /// </summary>
    private static bool areNotNull(object x, object y) {
      return x != null && y != null;
    }

    private static bool areNotNull(object x, object y, object z) {
      return x != null && y != null && z != null;
    }

    /// <summary>
    /// Orders Triple&lt;K,int,T&gt; entries by key, then by the original position stored in b. This
    /// tie-break is what lets orderBy keep items with equal keys in input order, even though
    /// quicksort on its own is not stable.
    /// </summary>
    private class OrderByComparer<K,T> : IComparer<Triple<K,int,T>> {
      private readonly IComparer<K> mKeyComparer;

      internal OrderByComparer(IComparer<K> keyComparer) { mKeyComparer = keyComparer; }

      public int Compare(Triple<K,int,T> x, Triple<K,int,T> y) {
        var comparison = mKeyComparer.Compare(x.a, y.a);
        // Positions are non-negative indices smaller than the input length, so this subtraction
        // cannot overflow. For example, positions 3 and 7 give -4, which puts the earlier item
        // first.
        return comparison != 0 ? comparison : x.b - y.b;
      }
    }
    #endregion
  }
}
