// Stand-in for the Flurry analytics plug-in for Android (FlurryAndroid): sessions are accepted and logged, nothing is sent.
using System;

public static class FlurryAndroid
{
	private static string sApiKey;
	private static int sSessions;

	public static bool isSessionActive
	{
		get { return sApiKey != null; }
	}

	/// <summary>
	/// The number of sessions started in this process.
	/// </summary>
	public static int sessionCount
	{
		get { return sSessions; }
	}

	/// <summary>
	/// Starts a session for apiKey; a start while a session runs continues it.
	/// </summary>
	public static void onStartSession(string apiKey)
	{
		if (sApiKey != null)
			return;
		sApiKey = apiKey ?? string.Empty;
		sSessions++;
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
