namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Proxy.
	/// </summary>
	/// <remarks>
	///     In PureMVC, implementors of IProxy assume these responsibilities:
	///     <list type="">
	///         <item>
	///             Implement a common method which returns the name of the Proxy.
	///         </item>
	///
	///         <item>
	///             Provide methods for setting and getting the data object.
	///         </item>
	///
	///         <item>
	///             Generally, a Proxy should manage its own state exclusively.
	///         </item>
	///     </list>
	/// </remarks>
	/// <seealso cref="PureMVC.Patterns.Proxy" />
	public interface IProxy : INotifier
	{
		/// <summary>
		///     Gets the proxy name.
		///     </summary>
		///
		/// <value>
		///     IProxy name property.
		///     </value>
		string name { get; }

		/// <summary>
			///     Gets or sets the data object.
			///     </summary>
			///
			/// <value>
			///     Object used for register and return the data.
			///     </value>
			object data { get; set; }

		/// <summary>
		///     Called by the
		///     IModel
		///     when the Proxy is registered.
		///     </summary>
		void onRegister();

		/// <summary>
		///     Called by the
		///     IModel
		///     when the Proxy is removed.
		///     </summary>
		void onRemove();
	}
}
