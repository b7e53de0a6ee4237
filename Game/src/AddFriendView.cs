/*
 * Drives the slide-in dialog for entering a friend's name. Showing it clears the input and resets
 * the submit guard, and each input change switches between the active and inactive add button. A
 * submit sends ADD_REQUEST_FRIEND with the typed text once and asks the ADD_FRIEND view to hide.
 * Hiding may first send HIGHLIGHT_RESTART while the named highlight chain is still active.
 */
using RalroTix;
using RalroTix.Gui;
using AOT.Gui;
using UnityEngine;


public class AddFriendView : UiAnchorViewBehaviour
{
    public ExpanderCollapser expander;
    public UIInput inputField;
    public GameObject addButton;
    public GameObject addButtonInactive;

    /// <summary>
    /// Set by the first valid submit and cleared on show, so repeated presses before the dialog
    /// closes send only one request; hide also reads it.
    /// </summary>
    private bool mOnSubmitPressed;


    public override void Start()
    {
        base.Start();
        inputField.defaultText = ViewBehaviour.locaManager.getText("USI", "youTypeHere", null);
    }

    #region UISlideAnchorViewBehaviour interface

    public override void show()
    {
        inputField.text = string.Empty;
        mOnSubmitPressed = false;
        expander.expand();
        checkAddButtonVisibillity();
    }

    public override void hide()
    {
        if (shallRestartHighlightChainForAddNorthburghAsFriend()) {
            sendNotification("HIGHLIGHT_RESTART");
        }
        expander.collapse();
    }

    #endregion

    public void onInputChanged()
    {
        checkAddButtonVisibillity();
    }

    public void onSubmitPressed()
    {
        if (!E.isNullOrEmpty(inputField.text) && !mOnSubmitPressed) {
            mOnSubmitPressed = true;
            sendNotification("ADD_REQUEST_FRIEND", inputField.text);
            UiView.ADD_FRIEND.requestHide(null);
        }
    }

    private bool shallRestartHighlightChainForAddNorthburghAsFriend()
    {
        // True only while the chain is active and the dialog closes without "Northburgh" having
        // been submitted. For example, cancelling, or submitting any other name, restarts the
        // chain.
        return HighlightLookup.isActiveChainNamed("addNorthburghAsFriend") && (!mOnSubmitPressed || inputField.text != "Northburgh");
    }

    private void checkAddButtonVisibillity()
    {
        bool hasInput = E.hasChars(inputField.text);
        addButton.SetActive(hasInput);
        addButtonInactive.SetActive(!hasInput);
    }
}
