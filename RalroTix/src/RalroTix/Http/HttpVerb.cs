namespace RalroTix.Http {
	/// <summary>
	/// The request methods HttpRequest sends; HttpVerbs turns them into request lines.
	/// </summary>
	public enum HttpVerb {
		GET,
		POST,
		PUT
	}
}
