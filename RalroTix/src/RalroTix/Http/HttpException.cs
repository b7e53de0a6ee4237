/*
 * Exception type for the HTTP code that carries only a message.
 */
using System;

namespace RalroTix.Http {
	public class HttpException : Exception {
		public HttpException(string message) : base(message) {
		}
	}
}
