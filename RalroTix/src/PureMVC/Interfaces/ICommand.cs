namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Command
	/// </summary>
	/// <remarks>
	///     Command
	///     and
	///     MacroCommand
	///     maintain an list of
	///     ICommandOmand
	///     Objects
	///     <P>
	///         ICommands may optionally implement a
	///         CanUndo
	///         Property
	///         of type bool which will determine whether or not to the
	///         IView
	///         should add it to the undo stack when executed.</P>
	/// </remarks>
	/// <seealso cref="PureMVC.Patterns.SimpleCommand" />
	/// <seealso cref="PureMVC.Patterns.MacroCommand" />
	public interface ICommand : INotifier
	{
		/// <summary>
		///     Execute the
		///     ICommand
		///     </summary>
		///
		/// <param name="notification">
		///     The
		///     INotification
		///     to handle
		///     </param>
		void execute(INotification notification);
	}
}
