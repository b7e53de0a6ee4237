// Stand-in for the Flurry analytics plug-in for Android (FlurryAndroid): sessions are accepted and logged, nothing is sent.
using System;

public static class FlurryAndroid
{
	private static string sApiKey;

	/// <summary>
	/// Starts a session for apiKey; a start while a session runs continues it.
	/// </summary>
	public static void onStartSession(string apiKey)
	{
		if (sApiKey != null)
			return;
		sApiKey = apiKey ?? string.Empty;
		Console.WriteLine("[Flurry stand-in] onStartSession(" + sApiKey + ")");
	}

	public static void onEndSession()
	{
		if (sApiKey == null)
			return;
		Console.WriteLine("[Flurry stand-in] onEndSession(" + sApiKey + ")");
		sApiKey = null;
	}
}
