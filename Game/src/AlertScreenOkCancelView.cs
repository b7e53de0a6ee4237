/*
 * Sets up a two-button confirmation alert. setupAlert attaches the caller's OK and cancel
 * delegates as one-time click handlers, writes the title, message and button captions, toggles the
 * Google Play logo and relays out the table. Show and hide switch loadingRoot. OnDestroy
 * deregisters the AlertScreenOkCancelMediator only while that mediator's view is this instance.
 */
using PureMVC.Interfaces;
using AOT.Mediators;
using UnityEngine;


/// <summary>
/// implementation of MonoBehaviour-class for AlertScreen.
/// </summary>
public class AlertScreenOkCancelView : UiViewBehaviour
{
	public GameObject googlePlayLogo;
    public GameObject alertOkButton;
    public GameObject alertCancelButton;
    public ButtonCallCallback alertOkButtonCallback;
    public ButtonCallCallback alertCancelButtonCallback;
    public UILabel alertTitle;
	public UILabel alertText;
    public UILabel alertButtonOkText;
    public UILabel alertButtonCancelText;
    public UITable alertTable;

    #region public functions

    public void setupAlert(string title, string message, string buttonOkText, string buttonCancelText,
                           System.Action<string, GameObject> clickHandlerOk, System.Action<string, GameObject> clickHandlerCancel, 
                           bool showGooglePlayLogo = false)
    {
		alertOkButtonCallback.attachOneTimeClickHandler(clickHandlerOk, buttonOkText, alertOkButton);
		alertCancelButtonCallback.attachOneTimeClickHandler(clickHandlerCancel, buttonCancelText, alertCancelButton);
			
		alertTitle.text = title;
		alertText.text = message;
        alertButtonOkText.text = buttonOkText;
        alertButtonCancelText.text = buttonCancelText;
		
		// The logo is set explicitly in both branches, so a reused view does not keep the logo
		// state from an earlier call.
		if(showGooglePlayLogo)
		{
			googlePlayLogo.SetActive(true);
		}
		else
		{
			googlePlayLogo.SetActive(false);
		}
		// Setting repositionNow and then calling Reposition lays the table out at once for the new
		// texts.
		alertTable.repositionNow = true;
		
		alertTable.Reposition();
    }

    #endregion

    #region switch views

    public override void show()
    {
        loadingRoot.SetActive(true);
    }

    public override void hide()
    {
        loadingRoot.SetActive(false);
    }

    #endregion

    public override void OnDestroy()
    {
        var mediator = facade.retrieveMediator(AlertScreenOkCancelMediator.NAME) as AlertScreenOkCancelMediator;
        if (mediator != null && object.ReferenceEquals(mediator.viewComponent, this)) {
            facade.removeMediator(AlertScreenOkCancelMediator.NAME);
        }
    }
}
