/*
 * Map object that renders itself and reports integer coordinates through getMX and getMY.
 */
namespace com.alvoria.anno.go
{
	public interface MoveableMapObject
	{
		void renderMoveableMapObject();

		int getMX();

		int getMY();
	}
}
