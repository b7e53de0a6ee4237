namespace com.alvoria.anno.map.animation
{
	/// <summary>
	/// The frame shared by every animation running at one speed, so they stay in step: it advances
	/// by the speed times the game ticks of each frame.
	/// </summary>
	public class AnimationFrameCounter
	{
		public readonly double animationSpeed;
		public int animationFrame;

		private double mFrame;

		public AnimationFrameCounter(double _animationSpeed)
		{
			animationSpeed = _animationSpeed;
		}

		public void animate(double _ticks)
		{
			mFrame += _ticks * animationSpeed;
			// Kept within int range; sprites take the frame modulo their frame count.
			if (mFrame >= int.MaxValue)
			{
				mFrame = 0;
			}
			animationFrame = (int)mFrame;
		}
	}
}
