using System;

using RalroTix.FSM;

namespace AOT.Commands
{
	/// <summary>
	/// A state that runs its action on entering and then moves on at once with SUCCESS.
	/// </summary>
	public class AnonymousAutoTransitState : IState
	{
		private readonly string mName;
		private readonly Action<IFSM> mOnEnter;

		public AnonymousAutoTransitState(string name, Action<IFSM> onEnter)
		{
			mName = name;
			mOnEnter = onEnter;
		}

		public void enter(IFSM fsm, object obj)
		{
			if (mOnEnter != null)
			{
				mOnEnter(fsm);
			}
			fsm.signal(TransitionSignal.SUCCESS);
		}

		public void exit()
		{
		}

		public string name()
		{
			return mName;
		}
	}
}
