using System;

namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Controller.
	/// </summary>
	/// <remarks>
	///     In PureMVC, an
	///     IController
	///     implementor follows the 'Command and Controller' strategy and assumes these responsibilities:
	///     <list type="">
	///         <item>
	///             Remembering which
	///             ICommand
	///             Om are intended to handle which
	///             INotification
	///             Om.
	///         </item>
	///
	///         <item>
	///             Registering itself as an
	///             IObserver
	///             With
	///             IView
	///             for each
	///             ICommand
	///             for
	///             INotification
	///             it is to handle.
	///         </item>
	///
	///         <item>
	///             Creating a new instance of the proper
	///             ICommand
	///             to handle a given
	///             INotification
	///             when notified by
	///             IView
	///             .
	///         </item>
	///
	///         <item>
	///             Calling the
	///             ICommand
	///             's
	///             execute
	///             Method,
	///             passing in
	///             INotification
	///             .
	///         </item>
	///     </list>
	///     <P>
	///         Your application must register
	///         ICommand
	///         </p>
	//          Controller
	///         .
	///     </P>
	///     <P>The simplest way is to subclass
	///         Facade
	///         ,
	///         and use its
	///         initializeController
	///         Method to
	///         add your registrations.
	///     </P>
	/// </remarks>
	/// <seealso cref="PureMVC.Core.Controller" />
	/// <seealso cref="PureMVC.Patterns.SimpleCommand" />
	/// <seealso cref="PureMVC.Patterns.MacroCommand" />
	public interface IController
	{
		/// <summary>
		///     Register a particular
		///     ICommand
		///     with the
		///     IController
		///     .
		///     </summary>
		///     <remarks>
		///         If an
		///         ICommand
		///         has previously been registered
		///         to handle a the given
		///         notification,
		///         this reference will be replaced.
		///     </remarks>
		///
		/// <param name="notificationName">
		///     The name of the
		///     INotification
		///     to associate the
		///     ICommand
		///     with
		///     </param>
		///
		/// <param name="commandType">
		///     Type of
		///     The
		///     ICommand
		///     Om to register
		///     </param>
		void registerCommand(string notificationName, Type commandType);

		/// <summary>
		///     Execute the
		///     ICommand
		///     Om previously registered as a handler for
		///     <c>
		///         notificationName
		///     </c>
		///     .
		///     </summary>
		///
		/// <param name="notification">
		///     The
		///     notification
		///     to execute the associated
		///     ICommand
		///     with
		///     </param>
		void executeCommand(INotification notification);

		/// <summary>
		///     Remove a previously registered
		///     notificationName
		///     ICommand
		///     O.
		///     </summary>
		///
		/// <param name="notificationName">
		///     The name of the
		///     INotification
		///     to remove the
		///     ICommand
		///     mapping for
		///     </param>
		void removeCommand(string notificationName);

		/// <summary>
		///     Check if a command is registered for a given
		///     notification
		///     </summary>
		///
		/// <param name="notificationName">
		///     whether a
		///     ICommand
		///     Om is currently registered for the given<c>notificationName</c>.
		///     </param>
		///
		/// <returns>
		///     TRUE/FALSE depending of it's existence
		///     </returns>
		bool hasCommand(string notificationName);
	}
}
