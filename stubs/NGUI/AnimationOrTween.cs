// Stand-in for NGUI's AnimationOrTween: the directions and triggers a tween is played with.
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum Trigger
	{
		OnClick,
		OnPress,
	}
}
