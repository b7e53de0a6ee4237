namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a
	///     PureMVC
	///     Notifier
	///     </summary>
	/// <remarks>
	///     <P>
	///         PureMVC does not define a base
	///         Notifier
	///         class,
	///         instead you will find variations on notifier
	///         as a
	///         Facade,
	///         Mediator
	///         or
	///         Command
	///         .</P>
	/// </remarks>
	public interface INotifier
	{
		/// <summary>
		///     The multiton key of the Mediator and Facade
		///     instance
		///                 </summary>
		//      <returns>
		///     Tag used in handle the instances
		///     </returns>
		string multitonKey { get; }

		/// <summary>
		///     Initialize the Notifier instance.
		///     This is how a Proxy, Mediator or Command gets access to it's
		///     Facade.
		/// </summary>
		///
		/// <param name="key">
		///     Facade
		///     multiton key
		///     </param>
		void initializeNotifier(string key);

		/// <summary>
		///     Create and send an
		///     INotification
		///     .
		///     </summary>
		///     <remarks>
		///         Keeps us from having to construct new
		///         INotification instances in our implementation code.
		///     </remarks>
		///
		/// <param name="notificationName">
		///     The name of the notificiation to send
		///     </param>
		void sendNotification(string notificationName);

		/// <summary>
		///     Create and send an
		///     INotification
		///     .
		///     </summary>
		///     <remarks>
		///         Keeps us from having to construct new
		///         INotification
		///         instances in our implementation code.
		///     </remarks>
		///
		/// <param name="notificationName">
		///     The name of the notificiation to send
		///     </param>
		///     <param name="body">
		///         The notification body
		///     </param>
		void sendNotification(string notificationName, object body);

		/// <summary>
		///     Create and send an
		///     INotification
		///     .
		///     </summary>
		///     <remarks>
		///         Keeps us from having to construct new
		///         INotification
		///         instances in our implementation code.
		///     </remarks>
		///
		/// <param name="notificationName">
		///     The name of the notification to send
		///     </param>
		///     <param name="body">
		///         The notification body
		///     </param>
		///     <param name="type">
		///         The type of the notification
		///     </param>
		void sendNotification(string notificationName, object body, string type);
	}
}
