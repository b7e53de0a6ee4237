using com.alvoria.anno.go.sets;
using com.alvoria.anno.nlib;

namespace com.alvoria.anno.map
{
	/// <summary>
	/// An animated object set shown at a street grid cell (pixelPos is that cell's position).
	/// </summary>
	public class GoSetListAnimationItem : flash.Object
	{
		public int gridPos;
		public PosInt pixelPos;
		public GOSet gOSet;

		public GoSetListAnimationItem()
		{
		}
	}
}
