/*
 * Message contract with a body, client id, destination, message id, and long timestamp and time to
 * live, plus a header dictionary that can also be reached through the get, set and exists methods.
 */
using System;
using System.Collections.Generic;

namespace flex.messaging.messages
{
	public interface Message
	{
		object body
		{
			get;
			set;
		}
		object clientId
		{
			get;
			set;
		}
		string destination
		{
			get;
			set;
		}
		object GetHeader(string name);
		void SetHeader(string name, object value);

		IDictionary<String,Object> headers
		{
			get;
			set;
		}
		string messageId
		{
			get;
			set;
		}
		long timestamp
		{
			get;
			set;
		}
		long timeToLive
		{
			get;
			set;
		}
		bool HeaderExists(string name);
	}
}
