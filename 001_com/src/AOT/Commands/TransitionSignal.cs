namespace AOT.Commands
{
	/// <summary>
	/// The signals the start-up states give their state machine: done, failed, or go on to the
	/// state that follows without having finished.
	/// </summary>
	public enum TransitionSignal
	{
		SUCCESS,
		FAIL,
		CONTINUE
	}
}
