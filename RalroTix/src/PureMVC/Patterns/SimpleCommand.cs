using PureMVC.Interfaces;

namespace PureMVC.Patterns {
	/// <summary>
	/// A base ICommand implementation; a new instance is built for each notification it handles.
	/// </summary>
	public class SimpleCommand : Notifier, ICommand {
		/// <summary>
		/// Does nothing; subclasses put the command's work here.
		/// </summary>
		public virtual void execute(INotification notification) {
		}
	}
}
