namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Observer.
	/// </summary>
	/// <remarks>
	///     In PureMVC, implementors of IObserver assume these responsibilities:
	///     <list type="">
	///         <item>
	///             Encapsulate the notification (callback) method of the interested object.
	///         </item>
	///
	///         <item>
	///             Encapsulate the notification context (this) of the interested object.
	///         </item>
	///
	///         <item>
	///             Provide methods for setting the interested object notification method and context.
	///         </item>
	///
	///         <item>
	///             Provide a method for notifying the interested object.
	///         </item>
	///     </list>
	/// </remarks>
	/// <seealso cref="PureMVC.Patterns.Observer" />
	/// <seealso cref="PureMVC.Interfaces.INotification" />
	public interface IObserver
	{
		/// <summary>
		///     Notify the interested object.
		/// </summary>
		///
		/// <param name="notification">
		///     The
		///     INotification
		///     to pass to the interested
		///     object's notification method.
		///     </param>
		void notify(INotification notification);

		/// <summary>
		///     Determine if the object has the notification context.
		/// </summary>
		///
		/// <param name="obj">
		///     The object to check
		///     </param>
		///
		/// <returns>
		///     whether the object given matches the stored notification context
		///     </returns>
		bool hasNotifyContext(object obj);
	}
}
