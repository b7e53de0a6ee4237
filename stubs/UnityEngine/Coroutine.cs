// Stand-in for the engine (Unity): coroutines and the things they can wait for.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal bool mDone;
		internal object mWaitFor;
		internal int mYieldFrame;
		internal float mResumeTime;
		internal bool mAtEndOfFrame;
		internal Coroutine mNested;
		internal Coroutine mWaitingParent;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// Only isDone is here; Unity's AsyncOperation also has progress, priority and
	/// allowSceneActivation.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool mIsDone;

		public bool isDone { get { return mIsDone; } }
	}
}
