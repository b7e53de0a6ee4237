/*
 * Mediator named MiscGameplayMediator; it gives BaseMediator an empty notification list and does
 * nothing in handleNotification.
 */
using PureMVC.Interfaces;
using AOT.Mediators;

public class MiscGameplayMediator : BaseMediator
{
	public new const string NAME = "MiscGameplayMediator";

	public MiscGameplayMediator() :
		base(new string[]{
	})
	{
	}

	//Notifications
	override public void handleNotification (INotification n)
	{

	}
}
