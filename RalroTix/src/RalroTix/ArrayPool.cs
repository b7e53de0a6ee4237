/*
 * Hands out preallocated arrays of one fixed length in round-robin order, so callers can reuse
 * memory instead of allocating each time. The constructor builds every array up front.
 * getNextArray advances one shared counter atomically, so concurrent callers get different slots
 * until the pool wraps around. poolSize must be at least 1: arrayLength reads slot 0, and
 * getNextArray divides by the pool length.
 */
using System.Threading;


namespace RalroTix
{
    /** 配列プール。
        要素数が固定で、配列生成をアロケーション回避するために利用できる。
        getNextArray()は、スレッドセーフに配列を返す。
    */
    public class ArrayPool<T>
    {
#region public

        /**
          プールサイズと配列サイズを指定して初期化。
          @param poolSize プールサイズ。配列の個数
          @param arrayLength 配列の長さ。
        */
        public ArrayPool( int poolSize, int arrayLength )
        {
            mPool = new T[ poolSize ][];
            for( int i = 0; i < poolSize; ++i )
            {
                mPool[ i ] = new T[ arrayLength ];
            }
        }

        /** プール配列個数 */
        public int poolSize { get { return mPool.Length; } }

        /** ひとつのプール配列のサイズ */
        public int arrayLength { get { return mPool[ 0 ].Length; }  }

        /** プール内の配列を順に返す。
            ※ 注意事項：返された配列は、プールを一巡したのち再利用され上書きされる可能性がある。
        */
        public T[] getNextArray()
        {
            return mPool[ getNextIndex() ];
        }


        public override string ToString()
        {
            return "ArrayPool";
        }
#endregion



#region private
        private int getNextIndex()
        {
            // Interlocked.Increment gives each caller its own counter value, and the remainder
            // picks the slot. With poolSize 3, successive calls return slots 0, 1, 2, 0 and so on.
            return (int)( Interlocked.Increment( ref mIndex ) % mPool.Length );
        }

        private readonly T[][] mPool;
        /// <summary>
        /// Starts at -1 so that the first increment yields 0 and the first call returns slot 0.
        /// </summary>
        private long mIndex = -1;

#endregion
    } 
}
