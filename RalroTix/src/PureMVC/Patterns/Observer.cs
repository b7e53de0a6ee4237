using System;

using PureMVC.Interfaces;

namespace PureMVC.Patterns {
	/// <summary>
	/// A base IObserver implementation: a method to call with each notification, and the object
	/// (the context) it belongs to, by which the observer is found again for removal.
	/// </summary>
	public class Observer : IObserver {
		private readonly Action<INotification> mNotifyMethod;
		private readonly object mNotifyContext;

		public Observer(Action<INotification> notifyMethod, object notifyContext) {
			mNotifyMethod = notifyMethod;
			mNotifyContext = notifyContext;
		}

		/// <summary>
		/// An observer that runs the controller's command for each notification.
		/// </summary>
		public static IObserver forCommand(IController controller) {
			return new Observer(controller.executeCommand, controller);
		}

		/// <summary>
		/// An observer that hands each notification to the mediator.
		/// </summary>
		public static IObserver forMediator(IMediator mediator) {
			return new Observer(mediator.handleNotification, mediator);
		}

		public void notify(INotification notification) {
			mNotifyMethod(notification);
		}

		/// <summary>
		/// Compares by reference, so an equal but different object does not match.
		/// </summary>
		public bool hasNotifyContext(object obj) {
			return ReferenceEquals(obj, mNotifyContext);
		}
	}
}
