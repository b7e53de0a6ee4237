/*
 * Stores a fixed-size grid of T in one flat array laid out row by row, and runs caller-supplied
 * delegates that receive each cell by ref so they can overwrite it in place. Width and height are
 * fixed at construction and clamped at zero, and every coordinate-based method finds a cell's
 * index as y*width + x from them. Whole-grid walks either run straight through the array or go row
 * by row, handing each cell its coordinates. Range walks first clamp a half-open rectangle to the
 * grid. The Array2dRange overloads only unpack their bounds into the int overloads, and one
 * variant skips clamping.
 */
using System;


namespace RalroTix
{
    /**
        2次元配列ラッパー。
        ・ジェネリック型
        ・サイズ固定
        ・非サポート：多次元配列、ジャグ配列。
        内部的には1次元配列を利用している。
    */
    public class Array2D<T>
    {
#region public

        /** 幅(横数) */
        public readonly int width;

        /** 高さ(縦数) */
        public readonly int height;

        /** アイテム配列 */
        public readonly T[] items;

        /**
            パラメータで初期化。
        */
        public Array2D( int w, int h )
        {
            // Negative sizes clamp to zero, giving an empty grid whose bulk and range calls do
            // nothing.
            width = Math.Max( w,0 );
            // Width and height clamp independently, so a 0x5 grid has no items but still has
            // height 5, and the coordinate walks below loop over five rows that each hold no
            // cells.
            height = Math.Max( h,0 );
            // Row-major storage: cell (x, y) lives at y*width + x, so in a 4x3 grid cell (2,1) is
            // items[6].
            items = new T[ width*height ];
        }

        /// <summary>
        /// No bounds check per axis; an x of width or more silently reads the next row, and only an
        /// index past the whole array throws.
        /// </summary>
        public void get( int x, int y, out T target )
        {
            // On a 4x3 grid, get(5,0) computes 0*4+5 = 5 and returns cell (1,1), and get(-1,1)
            // computes 4-1 = 3 and returns cell (3,0).
            target = items[ y*width + x ];
        }

        /// <summary>
        /// Visits every cell in storage order and writes back through the ref; a null action is a
        /// no-op.
        /// </summary>
        public void applyToAll( RefAction<T> action )
        {
            // The check runs once, before the loop; with a null action no cell is touched.
            if( null == action ) return;

            // The bound comes from items.Length, which equals width*height, so this walk visits
            // the same cells in the same order as the row-by-row overloads without computing x and
            // y.
            for( var i = 0; i < items.Length; ++i )
            {
                // The action gets a reference to the array slot itself, so assigning to it stores
                // the new value; for a value-type T, a change made to a copy would be lost after
                // the call.
                action( ref items[ i ] );
            }
        }

        /// <summary>
        /// The extra value is read once from the argument and handed unchanged to each cell's call,
        /// so a delegate that holds no state of its own can still receive per-call data.
        /// </summary>
        public void applyToAll<T2>( RefAction<T,T2> action, T2 value )
        {
            if( null == action ) return;

            for( var i = 0; i < items.Length; ++i )
            {
                action( ref items[ i ], value );
            }
        }

        /// <summary>
        /// Extra values reach the action after the cell reference, in the order given, and are the
        /// same for every cell.
        /// </summary>
        public void applyToAll<T2,T3>( RefAction<T,T2,T3> action, T2 v1, T3 v2 )
        {
            if( null == action ) return;

            for( var i = 0; i < items.Length; ++i )
            {
                action( ref items[ i ], v1, v2 );
            }
        }

        public void applyToAll<T2,T3,T4>( RefAction<T,T2,T3,T4> action, T2 v1, T3 v2, T4 v3 )
        {
            if( null == action ) return;

            for( var i = 0; i < items.Length; ++i )
            {
                action( ref items[ i ], v1, v2, v3 );
            }
        }

        /// <summary>
        /// No coordinates are passed in these flat overloads, so any per-cell variation must come
        /// from the cell's own value.
        /// </summary>
        public void applyToAll<T2,T3,T4,T5>( RefAction<T,T2,T3,T4,T5> action, T2 v1, T3 v2, T4 v3, T5 v4 )
        {
            if( null == action ) return;

            for( var i = 0; i < items.Length; ++i )
            {
                action( ref items[ i ], v1, v2, v3, v4 );
            }
        }

        /// <summary>
        /// On an empty grid, where width or height is zero, the action is still checked for null
        /// but is called zero times.
        /// </summary>
        public void applyToAll<T2,T3,T4,T5,T6,T7>( RefAction<T,T2,T3,T4,T5,T6,T7> action, T2 v1, T3 v2, T4 v3, T5 v4, T6 v5, T7 v6  )
        {
            if( null == action ) return;

            for( var i = 0; i < items.Length; ++i )
            {
                action( ref items[ i ], v1, v2, v3, v4, v5, v6 );
            }
        }

        /// <summary>
        /// Walks rows top to bottom and passes each cell's own x and y, which the flat loops above
        /// cannot supply.
        /// </summary>
        public void applyToAll( RefAction<T,int,int> action )
        {
            // Null is rejected before any row is visited, as in the flat overloads.
            if( null == action ) return;

            // Rows form the outer loop, so on a 3x2 grid the calls go (0,0), (1,0), (2,0), (0,1),
            // (1,1), (2,1), touching items 0 to 5 in order, the same order as the flat walk.
            for( var y = 0; y < height; ++y )
            {
                // Row start computed once per row rather than per cell.
                var offset = y*width;
                for( var x = 0; x < width; ++x )
                {
                    // offset + x equals y*width + x, the same row-major index that get uses.
                    action( ref items[ offset + x ], x, y );
                }
            }
        }

        /// <summary>
        /// Same row-by-row walk, with one fixed extra value passed to every cell.
        /// </summary>
        public void applyToAll<P2>( RefAction<T,int,int,P2> action, P2 p2 )
        {
            if( null == action ) return;

            for( var y = 0; y < height; ++y )
            {
                var offset = y*width;
                for( var x = 0; x < width; ++x )
                {
                    // p2 comes after x and y, so the delegate's parameters are the cell, x, y,
                    // then p2.
                    action( ref items[ offset + x ], x, y, p2 );
                }
            }
        }


        /// <summary>
        /// Range is half-open: from is inclusive, to is exclusive, both clamped to the grid, so
        /// from (-2,1) to (10,3) on a 4x3 grid visits x 0..3, y 1..2.
        /// </summary>
        public void applyToRange( Coordinate from, Coordinate to, RefAction<T,int,int> action )
        {
            if( null == action ) return;

            // Clamping keeps every computed index inside items, so out-of-grid coordinates are
            // dropped instead of throwing.
            var beginX = Math.Max( from.x, 0 );
            // Only from is raised to zero and only to is lowered to the grid size; a from beyond
            // the grid, such as (9,0) on a 4x3 grid, leaves beginX 9 above endX 4, so nothing
            // runs.
            var beginY = Math.Max( from.y, 0 );
            var endX = Math.Min( to.x, width );
            var endY = Math.Min( to.y, height );

            // If from is not less than to after clamping, the loops run zero times.
            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Each call gets the cell's real grid coordinates, not offsets from the start
                    // of the range, so with from (1,1) the first call receives x=1, y=1.
                    action( ref items[ offset + x ], x, y );
                }
            }
        }

        /// <summary>
        /// Same half-open, clamped range as the Coordinate overload, taking raw ints.
        /// </summary>
        public void applyToRange( int fromX, int fromY, int toX, int toY, RefAction<T,int,int> action )
        {
            if( null == action ) return;

            // Clamped as in the Coordinate overload: a fromX of -3 becomes 0, and a toX of 100 on
            // a width-4 grid becomes 4.
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    action( ref items[ offset + x ], x, y );
                }
            }
        }

        /// <summary>
        /// The extra value comes before the action here, unlike the overloads further down that
        /// take it after.
        /// </summary>
        public void applyToRange<P2>( int fromX, int fromY, int toX, int toY, P2 p2, RefAction<T,int,int,P2> action )
        {
            // The null check comes before clamping, so a null action returns at once even when the
            // range is valid.
            if( null == action ) return;

            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    action( ref items[ offset + x ], x, y, p2 );
                }
            }
        }

        /// <summary>
        /// Neither coordinates nor extra values are passed; the action sees only the cell, so it
        /// fits changes that do not depend on position.
        /// </summary>
        public void applyToRange( int fromX, int fromY, int toX, int toY, RefAction<T> action )
        {
            if( null == action ) return;

            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    action( ref items[ offset + x ] );
                }
            }
        }

        /// <summary>
        /// Forwards the range's begin and end as the half-open bounds; passed by ref only to avoid
        /// copying the struct.
        /// </summary>
        public void applyToRange( ref Array2dRange range, RefAction<T> action )
        {
            // The int overload this calls checks for a null action, so a null passed here is
            // ignored.
            applyToRange( range.beginX, range.beginY, range.endX, range.endY, action );
        }

        public void applyToRange<P2>( ref Array2dRange range, RefAction<T,P2> action, P2 v1 )
        {
            // This resolves to the int overload taking RefAction<T,P2> and one value, which has no
            // null check, so unlike the overload above, a null action throws on a non-empty range.
            applyToRange( range.beginX, range.beginY, range.endX, range.endY, action, v1 );
        }

        public void applyToRange<P2,P3>( ref Array2dRange range, RefAction<T,P2,P3> action, P2 v1, P3 v2 )
        {
            // Range begin is inclusive and end is exclusive, so a range with beginX 1 and endX 3
            // visits columns 1 and 2.
            applyToRange( range.beginX, range.beginY, range.endX, range.endY, action, v1, v2 );
        }

        public void applyToRange<P2,P3,P4>( ref Array2dRange range, RefAction<T,P2,P3,P4> action, P2 v1, P3 v2, P4 v3 )
        {
            // This resolves to the plain three-value overload and not the bool-returning one,
            // because the delegate type here is RefAction, not RefActionResult.
            applyToRange( range.beginX, range.beginY, range.endX, range.endY, action, v1, v2, v3 );
        }

        /// <summary>
        /// Unlike the earlier overloads, this one and those below do not check for a null action,
        /// so a null delegate throws once the range is non-empty.
        /// </summary>
        public void applyToRange<P2>( int fromX, int fromY, int toX, int toY, RefAction<T,P2> action, P2 v1 )
        {
            // Clamping matches the null-checked overloads; only the null handling differs.
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // The one extra value follows the cell; no coordinates are given, so the
                    // action cannot tell which cell it is on.
                    action( ref items[ offset + x ], v1 );
                }
            }
        }

        public void applyToRange<P2,P3>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3> action, P2 v1, P3 v2 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // An empty grid, or a range whose from is at or past its to after clamping,
                    // makes both loops run zero times, so the action is never invoked and a null
                    // action does not throw.
                    action( ref items[ offset + x ], v1, v2 );
                }
            }
        }

        public void applyToRange<P2,P3,P4>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4> action, P2 v1, P3 v2, P4 v3 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // v1 to v3 are the same for every cell of the range.
                    action( ref items[ offset + x ], v1, v2, v3 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5> action, P2 v1, P3 v2, P4 v3, P5 v4 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // As in the smaller overloads, cells are visited row by row, left to right
                    // within each row.
                    action( ref items[ offset + x ], v1, v2, v3, v4 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // offset comes from the real y, not from beginY, so a range starting at row 2
                    // on a width-4 grid begins at items[8 + beginX].
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Extra values keep their declared order, v1 to v6, in the call.
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Only the count of extra values, here seven, differs from the smaller
                    // overloads; clamping and the unchecked call are the same.
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8,P9,P10>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8,P9,P10> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7, P9 v8, P10 v9 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Nine extra values follow the cell reference, and the delegate must accept
                    // them in this order.
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7, v8, v9 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8,P9,P10,P11>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8,P9,P10,P11> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7, P9 v8, P10 v9, P11 v10 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Ten extra values, each passed unchanged to every cell in the range.
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7, v8, v9, v10 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7, P9 v8, P10 v9, P11 v10, P12 v11 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Eleven extra values follow the cell; the range is still half-open and
                    // clamped.
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7, P9 v8, P10 v9, P11 v10, P12 v11, P13 v12 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13,P14>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13,P14> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7, P9 v8, P10 v9, P11 v10, P12 v11, P13 v12, P14 v13 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Thirteen extra values follow the cell reference.
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12, v13 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13,P14,P15>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13,P14,P15> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7, P9 v8, P10 v9, P11 v10, P12 v11, P13 v12, P14 v13, P15 v14 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12, v13, v14 );
                }
            }
        }

        public void applyToRange<P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13,P14,P15,P16>( int fromX, int fromY, int toX, int toY, RefAction<T,P2,P3,P4,P5,P6,P7,P8,P9,P10,P11,P12,P13,P14,P15,P16> action, P2 v1, P3 v2, P4 v3, P5 v4, P6 v5, P7 v6, P8 v7, P9 v8, P10 v9, P11 v10, P12 v11, P13 v12, P14 v13, P15 v14, P16 v15 )
        {
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Fifteen extra values follow the cell, the most that any overload here
                    // passes.
                    action( ref items[ offset + x ], v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12, v13, v14, v15 );
                }
            }
        }

        /// <summary>
        /// Calls the action on every cell of the range even after one returns true; the result is
        /// true if any call returned true and false for an empty range.
        /// </summary>
        public bool applyToRange<P2,P3,P4>( int fromX, int fromY, int toX, int toY, RefActionResult<bool,T,P2,P3,P4> action, P2 v1, P3 v2, P4 v3 )
        {
            // Starts false, so a range that is empty or clamped away returns false without calling
            // the action.
            var hasAttempt = false;
            var beginX = Math.Max( fromX, 0 );
            var beginY = Math.Max( fromY, 0 );
            var endX = Math.Min( toX, width );
            var endY = Math.Min( toY, height );

            for( var y = beginY; y < endY; ++y )
            {
                var offset = y*width;
                for( var x = beginX; x < endX; ++x )
                {
                    // Every cell's result is read, so on a three-cell range whose calls return
                    // false, true, false, all three run and the method returns true.
                    var attempt =action( ref items[ offset + x ], v1, v2, v3 );
                    // Action is called first so no cell is skipped by short-circuiting.
                    hasAttempt = hasAttempt || attempt;
                }
            }

            // True means at least one call in the range returned true; it does not say which cell
            // or how many.
            return hasAttempt;
        }
    

        /// <summary>
        /// No clamping or null check; the caller must keep 0 &lt;= from and to &lt;= width/height,
        /// or indices wrap into other rows or throw.
        /// </summary>
        public void applyToRangeUnsafe( int fromX, int fromY, int toX, int toY, RefAction<T,int,int> action )
        {
            // When the bounds already lie inside the grid, this visits the same cells with the
            // same coordinates as the clamped RefAction<T,int,int> overload.
            for( var y = fromY; y < toY; ++y )
            {
                var offset = y*width;
                for( var x = fromX; x < toX; ++x )
                {
                    // Coordinates are passed as computed, not as the cell actually reached: on a
                    // 4x3 grid, fromX 2 to toX 6 on row 0 reaches x=4, index 4, which is cell
                    // (0,1), yet the action is told x=4, y=0.
                    action( ref items[ offset + x ], x, y );
                }
            }
        }

#endregion
    }
}
