using System;
using System.IO;
using System.Threading.Tasks;
using flash.events;
using RalroTix;
using RalroTix.Http;
using RalroTix.Logging;

namespace flash.net
{
	/// <summary>
	/// Loads a URLRequest over HTTP off the game loop. The events come on the game loop in a
	/// later frame: HTTP_STATUS with the status (0 when no answer came), then COMPLETE with data
	/// set for a success status, or IO_ERROR otherwise. A malformed address gives
	/// SECURITY_ERROR.
	/// </summary>
	public class URLLoader : EventDispatcher
	{
		public string dataFormat = URLLoaderDataFormat.TEXT;
		/// <summary>
		/// The answer's text, once COMPLETE was sent.
		/// </summary>
		public object data;
		/// <summary>
		/// The loaded text; also set by code that loads through other means and hands this
		/// loader on as an event target.
		/// </summary>
		public string text;

		public URLLoader(URLRequest request = null)
		{
			if (request != null)
			{
				this.load(request);
			}
		}

		public void load(URLRequest request)
		{
			string url = request.url;
			bool post = request.method == URLRequestMethod.POST;
			string fields = request.data != null ? Object.String(request.data) : null;
			if (!post && !string.IsNullOrEmpty(fields))
			{
				url += (url.IndexOf('?') < 0 ? "?" : "&") + fields;
			}
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				E.execNextFrame(() => this.dispatchEvent(new SecurityErrorEvent(SecurityErrorEvent.SECURITY_ERROR, false, false, "Invalid URL: " + url)));
				return;
			}
			HttpRequest http = post ? HttpVerbs.makeRequest(HttpVerb.POST, url, fields ?? string.Empty) : HttpVerbs.makeRequest(HttpVerb.GET, url);
			if (post && request.data is URLVariables)
			{
				http.addUrlEncodedHeader();
			}
			Task sending = Task.Run(() =>
			{
				try
				{
					http.send();
				}
				catch (Exception ex)
				{
					Log.xwarn("HTTP", "URLLoader.load({0}): {1}", url, ex.Message);
				}
			});
			E.execAfterFailingPredicate(() => !sending.IsCompleted, () => this.finish(http));
		}

		/// <summary>
		/// The loaded text as UTF-8 bytes; empty before anything was loaded.
		/// </summary>
		public Stream getResponseStream()
		{
			return new MemoryStream(E.utf8Encoding.GetBytes(this.text ?? string.Empty), false);
		}

		private void finish(HttpRequest http)
		{
			HttpResponse response = http.response;
			this.dispatchEvent(new HTTPStatusEvent(HTTPStatusEvent.HTTP_STATUS, false, false, response != null ? response.statusCode : 0));
			if (!http.wasSuccessful())
			{
				string reason = http.exception != null ? http.exception.Message : "HTTP status " + response.statusCode;
				this.dispatchEvent(new IOErrorEvent(IOErrorEvent.IO_ERROR, false, false, reason));
				return;
			}
			this.text = response.text;
			this.data = this.text;
			this.dispatchEvent(new flash.events.Event(flash.events.Event.COMPLETE));
		}
	}
}
