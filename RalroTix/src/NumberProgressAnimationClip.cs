using System;
using UnityEngine;

/// <summary>
/// An animation which is describing the animated progression of an animated value
/// from one to another value.
/// </summary>
public class NumberProgressAnimationClip {
	/// <summary>
	/// Describes whether the animation has finished.
	/// </summary>
	public bool finished { get; private set; }

	/// <summary>
	/// The owner of this animation, used to identify animations later on.
	/// </summary>
	public object owner;
	
	/// <summary>
	/// Duration of the animation in seconds.
	/// </summary>
	private float mDuration = 1;

	/// <summary>
	/// Update rate of the animation in seconds.
	/// </summary>
	private float mUpdateDelay = 0.025f;

	/// <summary>
	/// The start value of the animation.
	/// </summary>
	private double mStart;

	/// <summary>
	/// The end value of the animation.
	/// </summary>
	private double mEnd;

	/// <summary>
	/// Called whever the animation has updated it's value.
	/// </summary>
	private Action<double> mOnUpdate;

	/// <summary>
	/// Called whenver the animation has finished.
	/// </summary>
	private Action mOnFinish;

	/// <summary>
	/// The current animation time in seconds.
	/// </summary>
	private float mCurrentTime = 0;

	/// <summary>
	/// The current update time in seconds.
	/// </summary>
	private float mLastUpdate = 0;

	/// <summary>
	/// Sets the value to animate from and to.
	/// </summary>
	/// <param name="start">The start value of the animation.</param>
	/// <param name="end">The end value of the animation.</param>
	/// <param name="onUpdate">The callback which is called when the animation updates.</param>
	/// <param name="onFinish">The callback which is called when the animation finishes.</param>
	public void setValues(double start, double end, float duration, float updateDelay, Action<double> onUpdate, Action onFinish, object newOwner) {
		this.mStart = start;
		this.mEnd = end;

		this.mDuration = duration;
		this.mUpdateDelay = updateDelay;

		this.mOnUpdate = onUpdate;
		this.mOnFinish = onFinish;

		this.owner = newOwner;
	}

	/// <summary>
	/// Updates the progress of the animation by it's specified time slice.
	/// </summary>
	/// <param name="deltaTime"></param>
	public void update(float deltaTime) {
		// Both timers advance every frame; mCurrentTime drives progress while mLastUpdate
		// throttles how often callbacks fire.
		mCurrentTime += deltaTime;
		mLastUpdate += deltaTime;

		// A negative mLastUpdate means the next tick is not yet due. For example, with a delay of
		// 0.025 and a frame of 0.016, the first frame fires and the next one waits.
		if (mLastUpdate < 0)
			return;

		// Subtracts whole delays until the timer is negative again, so a long frame fires once
		// rather than once per missed tick. The delay > 0 guard stops an endless loop.
		while (mLastUpdate >= 0 && mUpdateDelay > 0)
			mLastUpdate -= mUpdateDelay;

		// A zero duration yields infinity (or NaN at time zero), which updateProgress clamps;
		// infinity also meets the finish check.
		var progress = mCurrentTime / mDuration;
		updateProgress(progress);

		if (progress >= 1)
			finish();
	}

	/// <summary>
	/// Starts the animation from its beginning.
	/// </summary>
	public void start() {
		// reset animation
		this.finished = false;
		// Zeroing mLastUpdate makes the first update call fire immediately.
		this.mLastUpdate = 0;
		this.mCurrentTime = 0;

		updateProgress(0);
	}

	/// <summary>
	/// Finishes the animation and does notify the animtor.
	/// </summary>
	private void finish() {
		this.finished = true;

		if (mOnFinish != null)
			mOnFinish();
	}

	/// <summary>
	/// Updates the progress from it's start to it's end value of the animation.
	/// </summary>
	/// <param name="progress">Progress between 0f and 1f</param>
	private void updateProgress(float progress) {
		if (mOnUpdate == null)
			return;

		// Clamping keeps overshooting frames from passing mEnd. For example, a start of 10, an end
		// of 20 and progress 1.3 report 20.
		progress = Mathf.Clamp01(progress);

		var diff = mEnd - mStart;
		diff *= progress;
		mOnUpdate(diff + mStart);
	}
}
