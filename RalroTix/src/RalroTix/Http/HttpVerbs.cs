/*
 * Extension methods on HttpVerb that give a verb's request-line prefix or its name, and build
 * HttpRequest objects. Every request built through makeRequest is given the shared static
 * webProxy, read at the moment the request is created.
 */
using System;

namespace RalroTix.Http {
	public static class HttpVerbs {
		/// <summary>
		/// A shared proxy for all requests built by makeRequest; null means that requests get no
		/// proxy.
		/// </summary>
		public static HttpProxy webProxy;

		/// <summary>
		/// The trailing space lets the writer put the request target right after the verb, as in
		/// "GET /path".
		/// </summary>
		private static readonly byte[] GET_BYTES  = new byte[] { (byte)'G', (byte)'E', (byte)'T',  (byte)' ' };
		private static readonly byte[] POST_BYTES = new byte[] { (byte)'P', (byte)'O', (byte)'S',  (byte)'T', (byte)' ' };
		private static readonly byte[] PUT_BYTES  = new byte[] { (byte)'P', (byte)'U', (byte)'T',  (byte)' ' };

		/// <summary>
		/// The returned arrays are shared static instances, so callers must not change them; a verb
		/// outside GET, POST and PUT throws.
		/// </summary>
		public static byte[] toByteArray(this HttpVerb verb) {
			switch (verb) {
			case HttpVerb.GET  : return GET_BYTES;
			case HttpVerb.POST : return POST_BYTES;
			case HttpVerb.PUT  : return PUT_BYTES;
			default            : throw new ArgumentOutOfRangeException("verb");
			}
		}

		public static string toString(this HttpVerb verb) {
			switch (verb) {
			case HttpVerb.GET  : return "GET";
			case HttpVerb.POST : return "POST";
			case HttpVerb.PUT  : return "PUT";
			default            : throw new ArgumentOutOfRangeException("verb");
			}
		}

		/// <summary>
		/// All four overloads differ only in how the body is given, and each passes through
		/// proxify.
		/// </summary>
		public static HttpRequest makeRequest(this HttpVerb verb, string url) {
			return new HttpRequest(verb, url).proxify();
		}

		public static HttpRequest makeRequest(this HttpVerb verb, string url, string text) {
			return new HttpRequest(verb, url, text).proxify();
		}

		public static HttpRequest makeRequest(this HttpVerb verb, string url, byte[] bytes) {
			return new HttpRequest(verb, url, bytes).proxify();
		}

		public static HttpRequest makeRequest(this HttpVerb verb, string url, Buffer<byte> buffer) {
			return new HttpRequest(verb, url, buffer).proxify();
		}

		private static HttpRequest proxify(this HttpRequest request) {
			request.setProxy(webProxy);
			return request;
		}
	}
}
