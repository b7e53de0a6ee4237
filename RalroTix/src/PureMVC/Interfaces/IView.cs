using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC IView.
	/// </summary>
	/// <remarks>
	///     <para>
	///         In PureMVC, the <c>IView</c> class assumes these responsibilities:
	///     </para>
	///     <list type="bullet">
	///         <item>
	///             Maintain a cache of <c>IMediator</c> instances.
	///         </item>
	///
	///         <item>
	///             Provide methods for registering, retrieving, and removing <c>IMediators</c>.
	///         </item>
	///
	///         <item>
	///             Notifying <c>IMediators</c> when they are registered or removed.
	///         </item>
	///
	///         <item>
	///             Managing the observer lists for each <c>INotification</c> in the application.
	///         </item>
	///
	///         <item>
	///             Providing a method for attaching <c>IObserver</c> to an <c>INotification</c>'s
	///             observer list.
	///         </item>
	///
	///         <item>
	///             Provide a method for broadcasting a <c>INotification</c>.
	///         </item>
	///
	///         <item>
	///             Notifying the <c>IObservers</c> of a given <c>INotification</c> when it broadcast.
	///         </item>
	///     </list>
	/// </remarks>
	/// <seealso cref="PureMVC.Core.View" />
	/// <seealso cref="PureMVC.Patterns.Mediator" />
	/// <seealso cref="PureMVC.Patterns.Observer" />
	/// <seealso cref="PureMVC.Patterns.Notification" />
	public interface IView
	{
		/// <summary>
		///     Register an
		///     IObserver
		///     to be notified of INotifications with a given name.
		///     </summary>
		///
		/// <param name="notificationName">
		///     The name of the INotifications to notify this
		///     IObserver
		///     of
		///     </param>
		///
		/// <param name="observer">
		///     The
		///     IObserver
		///     to [be] registered
		///     </param>
		void registerObserver(string notificationName, IObserver observer);

		/// <summary>
		///     Register an
		///     IObserver
		///     to be notified of INotifications with a given name.
		///     </summary>
		///
		/// <param name="notificationName">
		///     The name of the INotifications to notify this<see cref="PureMVC.Interfaces.IObserver" />
		///     of
		///     </param>
		///
		/// <param name="observer">
		///     The
		///     IObserver
		///     to be registered
		///     </param>
		void registerObserver(string notificationName, IMediator observer);

		/// <summary>
		///     Remove an IObserver from  the
		///     IView
		///     's observer list for a given
		///     INotification
		///     name.
		///     </summary>
		///
		/// <param name="notificationName">
		///     Which observer list to remove from.
		///     </param>
		///
		/// <param name="notifyContext">
		///     Remove the
		///     IObserver
		///     with and
		///     IObserver
		///     .notifyContext
		///     property matching this context object.
		///     </param>
		void removeObserver(string notificationName, object notifyContext);

		/// <summary>
		///     Notify the
		///     IObserver
		///     s for a particular
		///     INotification
		///     .
		///     </summary>
		///
		///     <param name="notification">
		///         The notification to notify the
		///         IObserver
		///         s of
		///     </param>
		void notifyObservers(INotification notification);

		/// <summary>
		///     Register the given Mediator with the view.
		///     </summary>
		///
		/// <param name="mediator">
		///     The
		///     IMediator
		///     to be registered.
		///     </param>
		void registerMediator(IMediator mediator);

		/// <summary>
		///     Retrieve an
		///     IMediator
		///     from the
		///     IView
		///     .
		///     </summary>
		///
		/// <param name="mediatorName">
		///     The name of the
		///     IMediator
		///     to retrieve.
		///     </param>
		IMediator retrieveMediator(string mediatorName);

		/// <summary>
		///     Retrieves all mediators.
		///     </summary>
		///
		/// <returns>
		///     IEnumerator<IMediator>
		///         All mediator in the IView
		///     .
		///     </returns>
		IEnumerable<IMediator> retrieveAllMediators();

		/// <summary>
		///     Remove a
		///     IMediator
		///     from the
		///     IView
		///     .
		///     </summary>
		///
		/// <param name="mediatorName">
		///     Name of the
		///     IMediator
		///     to be removed.
		///     </param>
		///
		/// <returns>
		///     The
		///     IMediator
		///     that was removed from the
		///     IView
		///     </returns>
		IMediator removeMediator(string mediatorName);

		/// <summary>
		///     Check if a Mediator is registered or not
		///     </summary>
		///
		/// <param name="mediatorName">
		///     mediatorName
		///     IMediator
		///     Name
		///     </param>
		///
		/// <returns>
		///     whether a
		///     IMediator
		///     is registered with the given
		///     <c>mediatorName</c>.
		///     </returns>
		bool hasMediator(string mediatorName);
	}
}
