/*
 * Signals SUCCESS when Internet.available is set; otherwise it signals FAIL with a NO_INTERNET
 * error.
 */
using RalroTix.FSM;
using RalroTix.Error;
using RalroTix.Network;

namespace AOT.Commands
{
	public class CheckInternet : GcState, IState
	{
		public void enter(IFSM fsm, object obj)
		{
			if (Internet.available) {
				fsm.signal(TransitionSignal.SUCCESS);
			} else {
				fsm.signal(TransitionSignal.FAIL, new ErrorMsg(ErrorCode.NO_INTERNET, null));
			}
		}

		public string name() { return "CheckInternet"; }
	}
}
