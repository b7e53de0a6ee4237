namespace AOT.Commands
{
	/// <summary>
	/// The signals the start-up states give their state machine: done or failed. CONTINUE, which
	/// some states give when done, is the same signal as SUCCESS.
	/// </summary>
	public enum TransitionSignal
	{
		SUCCESS,
		FAIL,
		CONTINUE = SUCCESS
	}
}
