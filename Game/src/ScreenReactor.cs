/*
 * Waits for Globals.finishedStartup, then sends ADD_HUD with its guiLoader as the body, and
 * handles the event only once.
 */
using UnityEngine;
             
using PureMVC.Patterns;

using RalroTix;
using RalroTix.Logging;

public class ScreenReactor : PureMVCBehaviour
{
	private bool mEventsAdded;
	
	public GUILoader guiLoader;

	public void Awake()
	{
		ensureEventHandlersAreAdded();
	}
	
	public void OnDestroy()
	{
		ensureEventHandlersAreRemoved();
	}
	
	public void ensureEventHandlersAreAdded()
	{
		// The flag stops the handler from being added twice and is cleared on removal.
		// onFinishedStartup unsubscribes itself before sending, and OnDestroy then does nothing.
		if (!mEventsAdded)
		{
			Globals.finishedStartup += onFinishedStartup;
			mEventsAdded = true;
		}
	}
	
	private void ensureEventHandlersAreRemoved()
	{
		if (mEventsAdded)
		{
			Globals.finishedStartup -= onFinishedStartup;
			mEventsAdded = false;
		}
	}
	
	private void onFinishedStartup()
	{
		Log.xwarn(AOT.Tags.SCRIPT, " *************** Screenreactor.onFinishedStartup");
		ensureEventHandlersAreRemoved();
		
		// generate an ADD_HUD notification to which HudMediator reacts.
		sendNotification("ADD_HUD",guiLoader);
	}	
}
