namespace PureMVC.Interfaces
{
	/// <summary>
	///     The interface definition for a PureMVC Notification
	/// </summary>
	/// <seealso cref="PureMVC.Patterns.Notification" />
	public interface INotification
	{
		/// <summary>
		///     Gets the name of the
		///     INotification
		///     instance
		///     </summary>
		///     <remarks>
		///         . No setter, should be set by ctor only
		///     </remarks>
		///
			/// <value>
			///     Name of the
			///         <c>
			///         INotification
		//  </c>
			///
			///     instance.
		//      </value>
			string name { get; }

			/// <summary>
			///     Gets the object representing the body of this
			///     INotification
			///     .
			///     </summary>
			///
			/// <value>
			///     object:
			///     Returned as object value representing the body of the description
			///
		//  </value>
			object body { get; }

			object getBody();

			/// <summary>
			/// intBody, stringBody, floatBody and doubleBody read body as a fixed type, sparing
			/// casts at call sites. The result for a body of another type depends on the
			/// implementation.
			/// </summary>
			int intBody { get; }

			string stringBody { get; }

			float floatBody { get; }

			double doubleBody { get; }

			/// <summary>
			///     Gets the text type of the
			///     INotification
			///     instance.
			///     </summary>
			string type { get; }
	}
}
