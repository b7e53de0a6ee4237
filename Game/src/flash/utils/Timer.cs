using System.Collections.Generic;
using flash.events;

namespace flash.utils {
	/// <summary>
	/// Sends TimerEvent.TIMER every delay milliseconds while running, and TIMER_COMPLETE after
	/// the repeatCount-th tick (0 repeats forever). Time does not pass by itself: the game loop
	/// calls advanceAllTimers with each frame's milliseconds, and every running timer ticks as
	/// often as the time passed covers its delay.
	/// </summary>
	public class Timer : EventDispatcher {
		private static readonly List<Timer> sRunning = new List<Timer>();

		public double delay;
		public int repeatCount;
		private int mCurrentCount;
		private double mElapsed;
		private bool mRunning;

		public Timer(double delay, int repeatCount = 0) {
			this.delay = delay;
			this.repeatCount = repeatCount;
		}

		public bool running {
			get { return mRunning; }
		}

		/// <summary>
		/// Starts counting from the time already passed since the last tick; does nothing when
		/// running.
		/// </summary>
		public void start() {
			if (mRunning) {
				return;
			}
			mRunning = true;
			sRunning.Add(this);
		}
		/// <summary>
		/// Stops without clearing currentCount; the time towards the next tick is dropped.
		/// </summary>
		public void stop() {
			if (!mRunning) {
				return;
			}
			mRunning = false;
			mElapsed = 0;
			sRunning.Remove(this);
		}
		public void reset() {
			stop();
			mCurrentCount = 0;
		}

		/// <summary>
		/// Moves every running timer forward by milliseconds. A timer started or stopped by a
		/// listener during this call takes part from the next call.
		/// </summary>
		public static void advanceAllTimers(double milliseconds) {
			if (sRunning.Count == 0) {
				return;
			}
			foreach (Timer timer in sRunning.ToArray()) {
				timer.advance(milliseconds);
			}
		}
		/// <summary>
		/// Stops every timer, for a restart of the game.
		/// </summary>
		public static void clearAll() {
			foreach (Timer timer in sRunning.ToArray()) {
				timer.stop();
			}
		}

		private void advance(double milliseconds) {
			if (!mRunning) {
				return;
			}
			mElapsed += milliseconds;
			// A delay of 0 or less ticks once per call rather than without end.
			double step = delay > 0 ? delay : mElapsed;
			while (mRunning && mElapsed >= step) {
				mElapsed -= step;
				++mCurrentCount;
				dispatchEvent(new TimerEvent(TimerEvent.TIMER));
				if (repeatCount > 0 && mCurrentCount >= repeatCount) {
					stop();
					dispatchEvent(new TimerEvent(TimerEvent.TIMER_COMPLETE));
				}
				if (delay <= 0) {
					break;
				}
			}
		}
	}
}
