/*
 * Declares generic delegate shapes in three families: RefAction with one leading argument by
 * reference, RefRefAction with two, and RefActionResult, which also returns a value. Within each
 * family the overloads differ only in how many by-value arguments follow.
 */
namespace RalroTix
{
    // Delegates whose first argument (or first two, for RefRef) is passed by reference, so a
    // callback can change an array element or struct in place without copying it.
    public delegate void RefAction<T>(ref T a);
    /// <summary>
    /// The second and later arguments are passed by value, so a struct there is a copy and only the
    /// first argument can be changed for the caller.
    /// </summary>
    public delegate void RefAction<T, T2>(ref T a, T2 a2);
    public delegate void RefAction<T, T2, T3>(ref T a, T2 a2, T3 a3);
    public delegate void RefAction<T, T2, T3, T4>(ref T a, T2 a2, T3 a3, T4 a4);
    public delegate void RefAction<T, T2, T3, T4, T5>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5);
    public delegate void RefAction<T, T2, T3, T4, T5, T6>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9, T10>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10, T11 a11);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10, T11 a11, T12 a12);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10, T11 a11, T12 a12, T13 a13);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10, T11 a11, T12 a12, T13 a13, T14 a14);
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10, T11 a11, T12 a12, T13 a13, T14 a14, T15 a15);
    /// <summary>
    /// Sixteen type parameters is the largest RefAction arity declared.
    /// </summary>
    public delegate void RefAction<T, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10, T11 a11, T12 a12, T13 a13, T14 a14, T15 a15, T16 a16);

    /// <summary>
    /// Both a and a2 are passed by reference, so a callback can, for example, swap two array
    /// elements by assigning through each parameter.
    /// </summary>
    public delegate void RefRefAction<T, T2>(ref T a, ref T2 a2);
    public delegate void RefRefAction<T, T2, T3>(ref T a, ref T2 a2, T3 a3);
    public delegate void RefRefAction<T, T2, T3, T4>(ref T a, ref T2 a2, T3 a3, T4 a4);
    public delegate void RefRefAction<T, T2, T3, T4, T5>(ref T a, ref T2 a2, T3 a3, T4 a4, T5 a5);
    public delegate void RefRefAction<T, T2, T3, T4, T5, T6>(ref T a, ref T2 a2, T3 a3, T4 a4, T5 a5, T6 a6);
    public delegate void RefRefAction<T, T2, T3, T4, T5, T6, T7>(ref T a, ref T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7);
    public delegate void RefRefAction<T, T2, T3, T4, T5, T6, T7, T8>(ref T a, ref T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8);

    /// <summary>
    /// The result type R is the first type parameter, before T, unlike Func where it comes last.
    /// Render's ColorTransform uses RefActionResult&lt;bool, Tile, int, ulong, int&gt; so that a
    /// method can work on a Tile in place and return whether it wrote a pixel.
    /// </summary>
    public delegate R RefActionResult<R, T>(ref T a);
    public delegate R RefActionResult<R, T, T2>(ref T a, T2 a2);
    public delegate R RefActionResult<R, T, T2, T3>(ref T a, T2 a2, T3 a3);
    public delegate R RefActionResult<R, T, T2, T3, T4>(ref T a, T2 a2, T3 a3, T4 a4);
    public delegate R RefActionResult<R, T, T2, T3, T4, T5>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5);
    public delegate R RefActionResult<R, T, T2, T3, T4, T5, T6>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6);
    public delegate R RefActionResult<R, T, T2, T3, T4, T5, T6, T7>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7);
    public delegate R RefActionResult<R, T, T2, T3, T4, T5, T6, T7, T8>(ref T a, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8);

    /// <summary>
    /// Compares two values read by reference, which spares copying large structs; negative, zero
    /// or positive like IComparer.Compare.
    /// </summary>
    public delegate int RefComparer<T>(ref T x, ref T y);
}
