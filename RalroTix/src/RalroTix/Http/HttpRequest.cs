using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

using RalroTix.Logging;

namespace RalroTix.Http {
	/// <summary>
	/// One HTTP/1.1 request over its own connection: send connects, writes the request with
	/// HttpWriter and reads the answer into response. A failed attempt (no connection, or the
	/// connection broke) is repeated up to maximumRetryCount times; when every attempt failed,
	/// response is null, exception holds the last error and HttpRequestFailedCallback is raised.
	/// An answer with an error status is not a failure of send: check isResponseOk.
	/// </summary>
	public class HttpRequest {
		public delegate void HttpRequestFailedDelegate();

		/// <summary>
		/// Raised, on the thread that sent, whenever a request finally fails.
		/// </summary>
		public static event HttpRequestFailedDelegate HttpRequestFailedCallback;

		private static int sNextId;

		private readonly string mId;
		private readonly HttpVerb mVerb;
		private readonly Uri mUri;
		private readonly HttpHeaders mHeaders;
		private readonly Buffer<byte> mBody;
		private HttpProxy mProxy;
		private HttpResponse mResponse;
		private Exception mException;

		/// <summary>
		/// Further attempts after a failed one.
		/// </summary>
		public int maximumRetryCount;

		public HttpRequest(HttpVerb verb, string url)
			: this(verb, url, new Buffer<byte>()) {
		}

		public HttpRequest(HttpVerb verb, string url, string text)
			: this(verb, url, text == null ? new byte[0] : E.utf8Encoding.GetBytes(text)) {
		}

		public HttpRequest(HttpVerb verb, string url, byte[] bytes)
			: this(verb, url, new Buffer<byte>(bytes, bytes == null ? 0 : bytes.Length)) {
		}

		/// <summary>
		/// The url must be absolute. The body is sent as it is when the request is sent, so the
		/// caller must not change the buffer before.
		/// </summary>
		public HttpRequest(HttpVerb verb, string url, Buffer<byte> body) {
			mId = E.toString(Interlocked.Increment(ref sNextId));
			mVerb = verb;
			mUri = new Uri(url);
			mBody = body;
			mHeaders = new HttpHeaders(mId);
			// Each request has its own connection, closed after the answer.
			mHeaders.set("connection", "close");
		}

		public string id {
			get { return mId; }
		}

		public Uri uri {
			get { return mUri; }
		}

		public HttpResponse response {
			get { return mResponse; }
		}

		public Exception exception {
			get { return mException; }
		}

		public void setProxy(HttpProxy proxy) {
			mProxy = proxy;
		}

		public void addUrlEncodedHeader() {
			mHeaders.set("content-type", "application/x-www-form-urlencoded");
		}

		public void addAmfHeader() {
			mHeaders.set("content-type", "application/x-amf");
		}

		public void addTextXmlHeader() {
			mHeaders.set("content-type", "text/xml");
		}

		/// <summary>
		/// Sends the session cookie ("NAME=value"); nothing is sent for an empty one.
		/// </summary>
		public void setCookie(string cookie) {
			if (E.hasChars(cookie)) {
				mHeaders.set("cookie", cookie);
			}
		}

		public bool isResponseOk() {
			return mResponse != null && mResponse.isOk();
		}

		public bool wasSuccessful() {
			return mException == null && isResponseOk();
		}

		public void send() {
			send(-1);
		}

		/// <summary>
		/// Sends with a time limit for sending and for each read, and throws unless the answer
		/// has a success status (the send's error when there is no answer).
		/// </summary>
		public void scream(int timeoutMilliseconds) {
			send(timeoutMilliseconds);
			if (mException != null) {
				throw mException;
			}
			if (!isResponseOk()) {
				throw new HttpException(string.Format("[{0}] {1} {2}: status {3}", mId, mVerb.toString(), mUri, mResponse.statusCode));
			}
		}

		private void send(int timeoutMilliseconds) {
			mResponse = null;
			mException = null;
			for (int attempt = 1; ; attempt++) {
				try {
					mResponse = sendOnce(timeoutMilliseconds);
					log(HttpUtil.selectLogLevel(attempt), "send", mResponse.statusCode);
					return;
				} catch (Exception e) {
					mException = e;
					log(LogLevel.WARN, "send", e.Message);
					if (attempt > maximumRetryCount) {
						break;
					}
				}
			}
			var failed = HttpRequestFailedCallback;
			if (failed != null) {
				failed();
			}
		}

		private HttpResponse sendOnce(int timeoutMilliseconds) {
			using (TcpClient client = HttpClient.connect(mUri, mProxy, timeoutMilliseconds)) {
				if (timeoutMilliseconds > 0) {
					client.ReceiveTimeout = timeoutMilliseconds;
				}
				NetworkStream stream = client.GetStream();
				HttpWriter.write(mId, mUri, mVerb, mHeaders, mBody, mProxy, stream);
				return HttpResponse.read(mId, new BufferedStream(stream));
			}
		}

		private void log(LogLevel level, string funcname, object arg) {
			Log.xlog(level, "HTTP", "[{0}] HttpRequest.{1}({2} {3}): {4}", mId, funcname, mVerb.toString(), mUri, arg);
		}

		public override string ToString() {
			return string.Format("HttpRequest([{0}] {1} {2})", mId, mVerb.toString(), mUri);
		}
	}
}
