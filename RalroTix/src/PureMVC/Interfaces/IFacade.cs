using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Facade.
	/// </summary>
	/// <remarks>
	///     The Facade is the single entry point to the Model, View and Controller of one multiton
	///     key: it registers and retrieves proxies, mediators and commands, and sends
	///     notifications.
	/// </remarks>
	/// <seealso cref="PureMVC.Patterns.Facade" />
	public interface IFacade : INotifier
	{
		void registerProxy(IProxy proxy);

		IProxy retrieveProxy(string proxyName);

		IProxy removeProxy(string proxyName);

		bool hasProxy(string proxyName);

		void registerCommand(string notificationName, System.Type commandType);

		void removeCommand(string notificationName);

		bool hasCommand(string notificationName);

		void registerMediator(IMediator mediator);

		IMediator retrieveMediator(string mediatorName);

		IEnumerable<IMediator> retrieveAllMediators();

		IMediator removeMediator(string mediatorName);

		bool hasMediator(string mediatorName);

		/// <summary>
		///     Lets a mediator hear one more notification name besides those it lists.
		/// </summary>
		void registerObserver(string notificationName, IMediator mediator);

		void removeObserver(string notificationName, object notifyContext);

		void notifyObservers(INotification notification);
	}
}
