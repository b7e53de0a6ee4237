using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Encapsulates the logic of an animation which is animating a value (or number) from it's start value to it's end value.
/// </summary>
public class NumberProgressAnimator : MonoBehaviour {
	/// <summary>
	/// Configuration for an animation.
	/// </summary>
	[Serializable]
	public class Settings {
		/// <summary>
		/// Duration of animation in seconds.
		/// </summary>
		public float duration = 1;

		/// <summary>
		/// Update rate for animation in seconds.
		/// </summary>
		public float updateDelay = 0.025f;
	}

	/// <summary>
	/// Contains the animation clip pool.
	/// </summary>
	private readonly List<NumberProgressAnimationClip> mAnimationPool = new List<NumberProgressAnimationClip>();

	/// <summary>
	/// The default animation settings for this animator.
	/// </summary>
	public Settings defaultSettings = new Settings();

	/// <summary>
	/// Maximum allowed value for duration in seconds.
	/// </summary>
	public float maxDuration = 60f;

	/// <summary>
	/// Minimum allowed value for delay in seconds.
	/// </summary>
	public float minUpdateDelay = 0.025f;

	/// <summary>
	/// A static number progress animator which should be accessable from everywhere without an instance.
	/// <para>Enabling <see cref="allowStaticAccess"/> will cause this animator to apply itself to this slot.</para>
	/// </summary>
	private static NumberProgressAnimator sInstance;

	/// <summary>
	/// Specifys whether this animator is allowed to be accessed statically.
	/// </summary>
	public bool allowStaticAccess = false;

	/// <summary>
	/// The maximum size of the animation pool.
	/// </summary>
	public int animationPoolSize = 10;

	public void OnEnable() {
		if (this.allowStaticAccess && sInstance == null)
			sInstance = this;
	}

	public void OnDisable() {
		if (sInstance == this)
			sInstance = null;
	}

	/// <summary>
	/// Starts a new animation which interpolates the <see cref="start"/> and <see cref="end"/> values.
	/// <para>
	///		An animation already known for the same <paramref name="owner"/> is reused (the owner is compared by reference);
	///		otherwise a finished animation from the pool is taken. If the values are equal or the pool is full,
	///		the end value is applied immediately.
	/// </para>
	/// </summary>
	/// <param name="start">The start value to animate from.</param>
	/// <param name="end">The end value to animate to.</param>
	/// <param name="onUpdate">A callback to be called whenever the animation updates. The current value is passed into the callback.</param>
	/// <param name="onFinish">A callback to be called when the animation finishes. Can be safely <c>null</c>.</param>
	/// <param name="owner">Optional animation owner.</param>
	public void start(double start, double end, Action<double> onUpdate, Action onFinish, object owner, Settings settings = null) {
		// A running clip for the same owner is restarted from the new start value rather than
		// running a second animation in parallel.
		var reusableAnimation = this.getAnimationByOwner(owner);

		if (reusableAnimation == null) {
			// Values closer than Single.Epsilon count as equal, so no clip is spent on them.
			var startEqualsEnd = Math.Abs(start - end) < Single.Epsilon;

			// dont use another animation if theres no animation diff, reduce memory usage
			if (!startEqualsEnd) {
				reusableAnimation = this.getFirstFreeAnimation();
			}

			// no free animation or no animation at all
			if (startEqualsEnd || reusableAnimation == null) {
				// onUpdate is invoked here without a null check, so callers must pass one.
				doSkipAnimation(end, onUpdate, onFinish);
				return;
			}
		}

		var settingsToUse = settings ?? this.defaultSettings;

		// A negative duration becomes 0 and anything above maxDuration is capped.
		var clampedDuration = Mathf.Clamp(settingsToUse.duration, 0, this.maxDuration);
		// The delay is bounded above by the clamped duration, so at least one tick fits in the
		// animation. If minUpdateDelay exceeds the duration, Mathf.Clamp returns the upper bound.
		var clampedUpdateDelay = Mathf.Clamp(settingsToUse.updateDelay, this.minUpdateDelay, clampedDuration);

		reusableAnimation.setValues(start, end, clampedDuration, clampedUpdateDelay, onUpdate, onFinish, owner);
		reusableAnimation.start();
	}

	private static void doSkipAnimation(double end, Action<double> onUpdate, Action onFinish) {
		onUpdate(end);

		if (onFinish != null)
			onFinish();
	}

	/// <summary>
	/// Gets an animation from the pool which is being used by the specified <paramref name="owner"/>.
	/// </summary>
	/// <param name="owner">The owner to map on an animation.</param>
	/// <returns>An <see cref="NumberProgressAnimationClip"/> which is using the specified <c>owner</c>; <c>null</c> if there is no mapping for the <c>owner</c>.</returns>
	private NumberProgressAnimationClip getAnimationByOwner(object owner) {
		if (owner == null)
			return null;

		// Owners are compared by reference, not with Equals.
		foreach (var anim in mAnimationPool)
			if (anim.owner == owner)
				return anim;

		return null;
	}
	
	/// <summary>
	/// Gets the first free animation of the animation pool.
	/// </summary>
	/// <returns>A free <see cref="NumberProgressAnimationClip"/>; <c>null</c> if animation pool is currently full.</returns>
	private NumberProgressAnimationClip getFirstFreeAnimation() {
		// The pool can only exceed the limit if animationPoolSize was lowered at runtime; cleanup
		// then trims finished clips first.
		if (mAnimationPool.Count > this.animationPoolSize)
			this.cleanupPool();

		foreach (var anim in mAnimationPool) {
			if (anim.finished) 
				return anim;
		}

		// no clip is free, try to add new one
		if (mAnimationPool.Count < this.animationPoolSize) {
			var newClip = new NumberProgressAnimationClip();
			this.mAnimationPool.Add(newClip);
			return newClip;
		}

		// no free clip
		return null;
	}

	/// <summary>
	/// Reduces the size of the animation pool to not exceed <see cref="animationPoolSize"/>.
	/// <para>This method executed only at allocating a new animation if pool size exceeds <see cref="animationPoolSize"/> and at least one free animation exists.</para>
	/// </summary>
	private void cleanupPool() {
		if (mAnimationPool.Count <= this.animationPoolSize)
			return;

		var toRemove = new List<NumberProgressAnimationClip>();

		foreach (var anim in mAnimationPool) {
			// Stops once enough clips are marked, so running clips are never removed and the pool
			// may stay above the limit.
			if (this.mAnimationPool.Count - toRemove.Count <= this.animationPoolSize)
				break;

			if (!anim.finished)
				continue;

			toRemove.Add(anim);
		}

		foreach (var anim in toRemove) {
			this.mAnimationPool.Remove(anim);
		}
	}

	/// <summary>
	/// Cancels a running animation.
	/// <para>You have to specify a valid animation owner, because only known animations can be cancelled (see parameter <c>owner</c> of the <see cref="start"/> method).</para>
	/// </summary>
	/// <param name="owner">The owner of an animation to cancel.</param>
	public void cancel(object owner) {
		if (owner == null)
			return;

		var reusableAnimation = this.getAnimationByOwner(owner);
		if (reusableAnimation == null)
			return;

		// The owner link is cleared and the clip is taken out of the pool, so it is no longer
		// updated and its callbacks stop firing.
		freeAnimationReference(reusableAnimation);
		this.mAnimationPool.Remove(reusableAnimation);
	}

	/// <summary>
	/// Invokes an update cycle of the animator.
	/// </summary>
	public void Update() {
		for (var i = 0; i < mAnimationPool.Count; i++) {
			var animation = mAnimationPool[i];

			if (!animation.finished) {
				// smoothDeltaTime damps frame-time spikes, so one long frame does not jump the
				// displayed number.
				animation.update(Time.smoothDeltaTime);

				// Once finished, the owner is released so the clip can be taken by any caller.
				if (animation.finished)
					freeAnimationReference(animation);
			}
		}
	}
	
	private void freeAnimationReference(NumberProgressAnimationClip progressAnimation) {
		progressAnimation.owner = null;
	}

	/// <summary>
	/// Starts a new animation which interpolates the <see cref="start"/> and <see cref="end"/> values using the <see cref="sInstance"/>.
	/// </summary>
	/// <param name="start">The start value to animate from.</param>
	/// <param name="end">The end value to animate to.</param>
	/// <param name="onUpdate">A callback to be called whenever the animation updates. The current value is passed into the callback.</param>
	/// <param name="onFinish">A callback to be called when the animation finishes. Can be safely <c>null</c>.</param>
	/// <param name="owner">Optional animation owner.</param>
	public static void startAnimation(double start, double end, Action<double> onUpdate, Action onFinish, object owner, Settings settings = null) {
		if (sInstance == null) {
			// Without a registered static animator, the end value is applied immediately instead
			// of animating.
			NumberProgressAnimator.doSkipAnimation(end, onUpdate, onFinish);
			return;
		}

		sInstance.start(start, end, onUpdate, onFinish, owner, settings);
	}

	/// <summary>
	/// Cancels an animation which is owned by <paramref name="owner"/>.
	/// </summary>
	public static void cancelAnimation(object owner) {
		if (owner == null || sInstance == null)
			return;

		sInstance.cancel(owner);
	}
}
