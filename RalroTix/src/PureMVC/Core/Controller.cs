using System;
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core {
	/// <summary>
	/// A Singleton IController
	/// </summary>
	/// <remarks>
	/// In PureMVC, the <c>Controller</c> class follows the
	/// 'Command and Controller' strategy, and assumes these responsibilities:
	/// <list type="number">
	/// <item>Remembering which <c>ICommand</c>s
	/// are intended to handle which <c>INotifications</c>.</item>
	/// <item>Registering itself as an <c>IObserver</c> with
	/// the <c>View</c> for each <c>INotification</c>
	/// that it has an <c>ICommand</c> mapping for.</item>
	/// <item>Creating a new instance of the proper <c>ICommand</c> to handle a given <c>INotification</c>
	/// when notified by the <c>View</c>.</item>
	/// <item>Calling the <c>ICommand</c>'s <c>execute</c>
	/// method, passing in the <c>INotification</c>.</item>
	/// </list>
	/// 
	/// Your application must register <c>ICommands</c> with the
	/// Controller.
	/// 
	/// The simplest way is to subclass <c>Facade</c>,
	/// and use its <c>initializeController</c>
	/// method to add your registrations.
	/// </remarks>
	/// <see cref="PureMVC.Core.View"/>
	/// <see cref="PureMVC.Core.Facade"/>
	/// <see cref="PureMVC.Patterns.Observer"/>
	/// <see cref="PureMVC.Patterns.Command"/>
	/// <see cref="PureMVC.Interfaces.INotification"/>
	public class Controller : IController {
		private readonly Dictionary<string, Type> mCommandTypes = RalroTix.F.makeStringDict<Type>();
		/// <summary>
		/// The <c>IView</c> reference.
		/// </summary>
		protected IView mView;
		private readonly string mMultitonKey;

		/// <summary>
		/// Constructor.
		/// </summary>
		protected Controller()
			: this("PureMVC") {
		}

		private const string MVC = LogCategory.MVC;
		private const string COMMAND = LogCategory.COMMAND;

		/// <summary>
		/// Constructs a Controller instance.
		/// </summary>
		/// <remarks>
		/// <para>This <c>IController</c> implementation is a Multiton, so
		/// you should not call the constructor
		/// directly, but instead call the static Multiton
		/// Factory method <c>getInstance(multitonKey)</c>
		/// </para>
		/// </remarks>
		/// <param name="key">Multiton key for this instance of Controller</param>
		/// <exception>
		/// <item>
		/// Throws Exception if Multiton key for this Controller instance has already been registered.
		/// </item>
		/// <item>
		/// Throws Exception if the <c>IController</c> instance is already
		/// constructed for the Multiton key.
		/// </item>
		/// </exception>
		protected Controller(string key) {
			// Set before initializeController, which looks up the View under this same key.
			mMultitonKey = key;

			// Ensure that we don't create two instances with
			// the same Multiton key
			lock (INSTANCES) {
				// Only one Controller may exist per key. A second construction throws, even from a
				// subclass.
				if (INSTANCES.ContainsKey(key)) {
					throw new Exception("Controller instance for this Multiton key already constructed!");
				}
				INSTANCES[key] = this;
			}

			// This is a virtual call from the constructor, so an override runs before a subclass
			// constructor body. An override that skips the base call leaves mView null.
			initializeController();
		}

		private static readonly Dictionary<string, IController> INSTANCES = RalroTix.F.makeStringDict<IController>();

		/// <summary>
		/// Uses the same key as the parameterless constructor, so a subclass built that way is what
		/// this returns.
		/// </summary>
		public static IController instance { get { return getInstance("PureMVC"); } }

		/// <summary>
		/// <c>Controller</c> Multiton Factory method.
		/// </summary>
		/// <param name="key">
		/// <c>Controller</c> multiton key
		/// </param>
		/// <returns>
		/// the <c>Controller</c> instance for the given key
		/// </returns>
		public static IController getInstance(string key) {
			IController controller;
			lock (INSTANCES) {
				if (INSTANCES.TryGetValue(key, out controller)) {
					return controller;
				}
				// The constructor adds itself to INSTANCES under the lock this thread already
				// holds. C# locks are re-entrant, so this does not deadlock.
				controller = new Controller(key);
				INSTANCES[key] = controller;
			}
			return controller;
		}

		/// <summary>
		/// Remove an <c>IController</c> instance.
		/// </summary>
		/// <param name="key">
		/// multiton key of <c>IController</c> instance to remove
		/// </param>
		public static void remove(string key) {
			PureMVCExtensions.lockedRemove(INSTANCES, key);
		}

		/// <summary>
		/// Initialize the multiton Controller instance.
		/// </summary>
		/// <remarks>
		/// <para>Called automatically by the constructor, this
		/// is your opportunity to initialize the Multiton
		/// instance in your subclass without overriding the
		/// constructor.
		/// </para>
		/// </remarks>
		protected virtual void initializeController() {
			// The Controller and the View share a key, so commands and observers stay within one
			// multiton.
			mView = View.getInstance(mMultitonKey);
		}

		/// <summary>
		/// If an <c>IOberver</c> has been registered
		/// for this notification, then it will
		/// be executed.
		/// </summary>
		/// <param name="notification">
		/// an <c>INotification</c> to execute the associated <c>ICommand</c>s 
		/// </param>
		public void executeCommand(INotification notification) {
			Type commandType = PureMVCExtensions.lockedGetValue(mCommandTypes, notification.name);
			// A name with no mapped command is ignored.
			if (commandType != null) {
				PureMVCExtensions.buildAndExecuteCommand(commandType, mMultitonKey, notification);
			}
		}

		/// <summary>
		/// Register a particular <c>ICommand</c> class as the handler
		/// for a particular <c>INotification</c>.
		/// </summary>
		/// <remarks>
		/// If an <c>ICommand</c> has previously been registered
		/// to handle <c>INotification</c>s with this name, it
		/// is no longer used, the new <c>ICommand</c> is used instead.
		/// <para>
		/// The Observer for the new ICommand is only created if this the
		/// first time an ICommand has been regisered for this Notification name.
		/// </para>
		/// </remarks>
		/// <param name="notificationName">
		/// the name of the <c>INotification</c>
		/// </param>
		/// <param name="commandType">
		/// the <c>System.Type</c> of the <c>ICommand</c>
		/// </param>
		public void registerCommand(string notificationName, Type commandType) {
			lock (mCommandTypes) {
				// Only the first mapping for a name adds an observer. Re-registering swaps the
				// type, so each notification still runs one command.
				if (!mCommandTypes.ContainsKey(notificationName)) {
					// This throws a NullReferenceException if mView was never set.
					mView.registerObserver(notificationName, Observer.forCommand(this));
				}
				mCommandTypes[notificationName] = commandType;
			}
		}

		/// <summary>
		/// Check if a Command is registered for a given Notification
		/// </summary>
		/// <param name="notificationName">
		/// whether a Command is currently registered for the given <c>notificationName</c> .
		/// </param>
		/// <returns>
		/// whether a Command is currently registered for the given <c>notificationName</c> .
		/// </returns>
		public bool hasCommand(string notificationName) {
			return PureMVCExtensions.lockedContainsKey(mCommandTypes, notificationName);
		}

		/// <summary>
		/// Remove a previously registered <c>ICommand</c> to <c>INotification</c> mapping.
		/// </summary>
		/// <param name="notificationName">
		/// the name of the <c>INotification</c> to remove
		/// </param>
		/// <seealso cref="PureMVC.Patterns.Observer"/>
		/// <seealso cref="PureMVC.Interfaces.INotification"/>
		public void removeCommand(string notificationName) {
			// The observer is removed only when a mapping existed, which matches the single
			// observer added at registration.
			lock (mCommandTypes) {
				// if the Command is registered...
				if (mCommandTypes.Remove(notificationName)) {
					// remove the observer
					mView.removeObserver(notificationName, this);
				}
			}
		}
		
		public override string ToString() {
			// The key "PureMVC" gives "PureMVC-Controller".
			return string.Format("{0}-Controller", mMultitonKey);
		}
	}
}
