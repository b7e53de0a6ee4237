/*
 * Hands out the next array from one static ArrayPool created with a pool size of 300 and an array
 * length of 8192.
 */
namespace RalroTix.Http {
	public static class HttpArrayPool {
		const int POOL_SIZE    =  300 ;
		const int ARRAY_LENGTH = 8192 ;
		
		static readonly ArrayPool<byte> POOL = new ArrayPool<byte>( POOL_SIZE, ARRAY_LENGTH );

		public static  byte[] getNextArray() {
			return POOL.getNextArray();
		}
	}
}
