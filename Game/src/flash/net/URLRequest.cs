namespace flash.net
{
	/// <summary>
	/// What a URLLoader loads: the address, GET or POST, and the data sent (URLVariables or
	/// text).
	/// </summary>
	public class URLRequest : Object
	{
		public string url;
		public string method = URLRequestMethod.GET;
		public object data;

		public URLRequest(string url = null)
		{
			this.url = url;
		}
	}
}
