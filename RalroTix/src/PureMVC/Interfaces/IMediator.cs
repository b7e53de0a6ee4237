using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Mediator.
	/// </summary>
	/// <remarks>
	///     In PureMVC, Objects implementing the IMediator interface assume these responsibilities:
	///     <list type="">
	///         <item>
	///             Implement a common method which returns a list of all
	///             Notification
	///             names the IMediator has interest in.
	///         </item>
	///
	///         <item>
	///             Implement a notification callback method.
	///         </item>
	///
	///         <item>
	///             Implement methods that are called when the
	///             IMediator
	///             is registered or removed from the
	///             IView
	///             .
	///         </item>
	///     </list>
	///     <P>The Mediator has some knowledge about the view it mediates.</P>
	/// </remarks>
	/// <seealso cref="PureMVC.Core.View" />
	/// <seealso cref="PureMVC.Patterns.Mediator" />
	public interface IMediator : INotifier
	{
		/// <summary>
		///     Gets or sets the name of the
		///     IMediator
		///     </summary>
		///
		/// <value>
		///     IMediators
		///     name property.
		///     </value>
		string name { get; set; }

		/// <summary>
		///     Get or Set the
		///     Mediator
		///     's view component.
		///     </summary>
		///     <remarks>
		///         This is a way to allow for some encapsulation of a view and help
		///         enforce MVC principles by ensuring that
		///         Mediators
		///         have the
		///         flexibility to accept views of various shapes.
		///     </remarks>
		///
		/// <value>
		///     IMediators
		///     view component property
		///     </value>
		object viewComponent { get; set; }

		/// <summary>
		///     List the
		///     INotifications
		///     this
		///     Mediator
		///     is interested in being notified of.
		///     </summary>
		///
		/// <value>
		///     listNotificationInterests
		///     IList<string>
		///     of notification names
		///         Notification
		///         names.
		///     </value>
		IList<string> listNotificationInterests { get; }

		/// <summary>
		///     Handle Notifications.
		///     </summary>
		///
		/// <param name="notification">
		///     The notification sent
		///     </param>
		void handleNotification(INotification notification);

		/// <summary>
		///     Called by the
		///     IView
		///     when the
		///     Mediator
		///     OBJECT is registered.
		///     </summary>
		void onRegister();

		/// <summary>
		///     Called by the
		///     IView
		///     when the
		///     Mediator
		///     is removed.
		///     </summary>
		void onRemove();
	}
}
