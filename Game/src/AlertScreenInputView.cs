/*
 * Fills and runs an alert with a text input. setupAlert takes an AlertScreenInputData or its
 * with-cancel variant, attaches one-time button handlers, copies the texts and keyboard type onto
 * the labels and the input, and relays out both tables. Button presses pass the current input text
 * to the stored delegates. Show and hide toggle loadingRoot. OnDestroy removes the
 * AlertScreenInputMediator only if that mediator still holds this instance.
 */
using System;

using UnityEngine;

using RalroTix;
using RalroTix.Logging;

using PureMVC.Interfaces;

using AOT.Gui.Tree;
using AOT.Mediators;


/// <summary>
/// implementation of MonoBehaviour-class for AlertScreen.
/// </summary>
public class AlertScreenInputView : UiViewBehaviour
{
	public ButtonCallCallback alertOkButtonCallback;
	public ButtonCallCallback alertCancelButtonCallback;
    public UILabel alertTitle;
	public UILabel alertText;
    public UILabel alertButtonOkText;
    public UILabel alertButtonCancelText;
    public UIInput alertInput;
    public GameObject alertOkButton;
    public GameObject alertCancelButton;
    public UITable alertTable;
    public UITable alertButtonTable;

    private System.Action<string> mClickHandlerOk;
    private System.Action<string> mClickHandlerCancel;
    /// <summary>
    /// Maximum input length. Any value of zero or below, including the initial -1, turns the limit
    /// off in onInputChanged and updateOkButtonStatus.
    /// </summary>
    private int mMaxChar = -1;


	#region Ok Button...

    public void setOkButtonActive(bool visible)
    {
    	alertOkButton.SetActive(visible);
    	alertTable.Reposition();
    }
    
    public bool isOkButtonActive()
    {
    	return alertOkButton.activeSelf;
    }

    public void removeOkButton()
    {
        alertOkButton.SetActive(false);
		alertTable.Reposition();
    }

	#endregion

    #region public

    public void setupAlert(AlertScreenInputData data)
    {
		// Clicks go through okButtonPressed, so the delegate from data receives the input text
		// rather than the button name and object.
		alertOkButtonCallback.attachOneTimeClickHandler(okButtonPressed, data.buttonOkText, alertOkButton);
		// no cancel button
		
		mMaxChar = data.maxChar;
		mClickHandlerOk = data.clickHandlerOk;
			
		alertTitle.text = data.title;
		alertText.text = data.message;
		alertInput.defaultText = data.defaultInputText;
		alertInput.text = data.inputText;
		alertInput.type = data.keyboardType;
        alertButtonOkText.text = data.buttonOkText;
        alertCancelButton.SetActive(false);

        // repositionNow is set before each immediate Reposition call. The button table is laid out
        // first, then alertTable.
        alertButtonTable.repositionNow = true;
		alertButtonTable.Reposition();

        alertTable.repositionNow = true;
        alertTable.Reposition();
    }

    public void setupAlert(AlertScreenInputDataWithCancel data)
    {
		alertOkButtonCallback.attachOneTimeClickHandler(okButtonPressed, data.buttonOkText, alertOkButton);
		alertCancelButtonCallback.attachOneTimeClickHandler(cancelButtonPressed, data.buttonCancelText, alertCancelButton);

		mMaxChar = data.maxChar;
		mClickHandlerOk = data.clickHandlerOk;
		mClickHandlerCancel = data.clickHandlerCancel;
			
		alertTitle.text = data.title;
		alertText.text = data.message;
		alertInput.defaultText = data.defaultInputText;
		alertInput.text = data.inputText;
		alertInput.type = data.keyboardType;
        alertButtonOkText.text = data.buttonOkText;
        alertButtonCancelText.text = data.buttonCancelText;		
        alertCancelButton.SetActive(true);

        alertButtonTable.repositionNow = true;
        alertButtonTable.Reposition();

        alertTable.repositionNow = true;
        alertTable.Reposition();
	}

    #endregion

    #region SWITCH VIEWS

    public override void show()
    {
        loadingRoot.SetActive(true);
    }

    public override void hide()
    {
        loadingRoot.SetActive(false);
    }
    
    #endregion

	private void onInputChanged(string text)
	{		
		// Cuts the text down to the limit and then re-checks the OK button. For example, with
		// mMaxChar 10 a 14-character string keeps its first 10 characters.
		if(mMaxChar>0 && alertInput.text.Length > mMaxChar)
		{
			alertInput.text = alertInput.text.Substring(0,mMaxChar);
		}
		updateOkButtonStatus();
	}
	
	private void updateOkButtonStatus()
	{
		// The OK button shows only for non-empty text, and, when a positive limit is set, only
		// while the length fits within it.
		bool isStatusActive = alertInput.text.hasChars();
		if(mMaxChar > 0)
		{
			isStatusActive = isStatusActive && alertInput.text.Length <= mMaxChar;
		}
		
		alertOkButton.SetActive(isStatusActive);
	}

    void okButtonPressed(string buttonName, GameObject buttonGameObject)
    {
        mClickHandlerOk(alertInput.text);     
    }

    void cancelButtonPressed(string buttonName, GameObject buttonGameObject)
    {
        // The cancel delegate can be absent, so it is checked before the call; like OK, it
        // receives the input text.
        if (mClickHandlerCancel != null)
            mClickHandlerCancel(alertInput.text);
    }

    public override void OnDestroy()
    {
        var mediator = facade.retrieveMediator(AlertScreenInputMediator.NAME) as AlertScreenInputMediator;
        // The reference check stops a destroyed older view from removing a mediator that is now
        // registered for a different view instance.
        if (mediator != null && object.ReferenceEquals(mediator.viewComponent, this)) {
            facade.removeMediator(AlertScreenInputMediator.NAME);
        }
    }
}
