namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Model.
	/// </summary>
	/// <remarks>
	///     In PureMVC, implementors of
	///     IModel
	///     assume these responsibilities:
	///     <list type="">
	///         <item>
	///             Maintain a cache of
	///             IProxy
	///             Om.
	///         </item>
	///
	///         <item>
	///             Provide methods for registering, retrieving, and removing
	///             IProxy
	///             Om.
	///         </item>
	///     </list>
	///     <P>
	///         Your application must register
	///         Om with the
	///         IModel
	///         .</p>
	///
	//          Typically, you use a subclass of
	///         Proxy
	///         to create proxy objects representing
	///         domain model
	///         entities
	///         and services.
	/// </remarks>
	/// <seealso cref="PureMVC.Patterns.Proxy" />
	public interface IModel
	{
		/// <summary>
		///     Register an
		///     IProxy
		///     </summary>
		///
		///     with
		///     the
		///     <c>IModel</c>
		///     .
		///     <param name="proxy">
		///         The
		///         IProxy
		///         to be registered with the
		///         IModel
		///         .
		///     </param>
		void registerProxy(IProxy proxy);

		/// <summary>
		///     Retrieve an
		///     IProxy
		///     from the
		///     IModel
		///     .
		///     </summary>
		///
		/// <param name="proxyName">
		///     The
		///     IProxy
		///     Om name to retrieve
		///     </param>
		IProxy retrieveProxy(string proxyName);

		/// <summary>
		///     Remove an
		///     IProxy
		///     from the
		///     IModel
		///     .
		///     </summary>
		///
		/// <param name="proxyName">
		///     The name of the
		///     IProxy
		///     Om to remove
		///     </param>
		IProxy removeProxy(string proxyName);

		/// <summary>
		///     Check if an
		///     IProxy
		///     is registered
		///     </summary>
		///
		///     <param name="proxyName">
		///         Name of the
		///         IProxy
		///         to be checked
		///     </param>
		///
		///     <returns>
		///         whether a
		///         IProxy
		///         is currently registered with the given
		///         <c>proxyName</c>.
		///     </returns>
		///
		bool hasProxy(string proxyName);
	}
}
