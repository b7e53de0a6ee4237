/*
 * Struct of integer x and y plus sbyte subType and frame, each sbyte holding -128 to 127.
 */
namespace com.alvoria.anno.nlib
{
	public struct CachedRenderDirectCall
	{
		public int x;

		public int y;

		public sbyte subType;

		public sbyte frame;
	}
}
