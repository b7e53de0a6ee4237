// Stand-in for NGUI's AnimationOrTween: the directions a tween is played in.
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
