using System;
using System.Collections.Generic;

namespace flex.messaging.messages
{
	/// <summary>
	/// The fields every Flex message carries. Headers are kept by name; a missing header reads as
	/// null.
	/// </summary>
	public abstract class AbstractMessage : Message
	{
		private IDictionary<string, object> mHeaders = new Dictionary<string, object>();

		public object body { get; set; }

		public object clientId { get; set; }

		public string destination { get; set; }

		public string messageId { get; set; }

		/// <summary>
		/// Milliseconds since 1970 (UTC) when the message was made.
		/// </summary>
		public long timestamp { get; set; }

		/// <summary>
		/// Milliseconds the message stays valid; 0 means forever.
		/// </summary>
		public long timeToLive { get; set; }

		/// <summary>
		/// Setting null gives an empty header table.
		/// </summary>
		public IDictionary<string, object> headers
		{
			get { return mHeaders; }
			set { mHeaders = value ?? new Dictionary<string, object>(); }
		}

		protected AbstractMessage()
		{
			timestamp = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		}

		public object GetHeader(string name)
		{
			object value;
			return mHeaders.TryGetValue(name, out value) ? value : null;
		}

		public void SetHeader(string name, object value)
		{
			mHeaders[name] = value;
		}

		public bool HeaderExists(string name)
		{
			return mHeaders.ContainsKey(name);
		}

		public override string ToString()
		{
			return string.Format("{0}(messageId={1} destination={2} body={3})", GetType().Name, messageId, destination, body);
		}
	}
}
