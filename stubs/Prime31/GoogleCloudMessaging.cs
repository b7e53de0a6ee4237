// Stand-in for the Prime31 Google Cloud Messaging plug-in (GoogleCloudMessaging, GoogleCloudMessagingManager): push registration.
using System;

public static class GoogleCloudMessagingManager
{
	public static event Action<string> registrationSucceededEvent;
	public static event Action<string> registrationFailedEvent;

	internal static void raiseRegistrationFailed(string error) { if (registrationFailedEvent != null) registrationFailedEvent(error); }
}

/// <summary>
/// No push service is reachable from this machine: every registration fails, during the call.
/// </summary>
public static class GoogleCloudMessaging
{
	public static void register(string gcmSenderId)
	{
		Console.WriteLine("[GoogleCloudMessaging stand-in] register(" + gcmSenderId + "): SERVICE_NOT_AVAILABLE");
		GoogleCloudMessagingManager.raiseRegistrationFailed("SERVICE_NOT_AVAILABLE");
	}
}
