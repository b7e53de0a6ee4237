/*
 * Throwable error classes in which each subclass forwards its message and id unchanged to Error,
 * which keeps the id in the read-only errorID beside the Exception message.
 */
using System;

namespace flash {
	/// <summary>
	/// ActionScript Error: a message and a numeric error id.
	/// </summary>
	public class Error : Exception {
		public readonly int errorID;

		/// <summary>
		/// Both parameters are optional, so a call with no arguments leaves errorID at 0.
		/// </summary>
		public Error(string message = "", int id = 0) : base(message) {
			errorID = id;
		}
	}

	public class ArgumentError : Error {
		public ArgumentError(string message = "", int id = 0) : base(message, id) {
		}
	}

	public class RangeError : Error {
		public RangeError(string message = "", int id = 0) : base(message, id) {
		}
	}

	public class ReferenceError : Error {
		public ReferenceError(string message = "", int id = 0) : base(message, id) {
		}
	}
}
