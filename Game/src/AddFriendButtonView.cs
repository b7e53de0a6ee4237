using com.alvoria.anno.gui.view;
using RalroTix.Ui;
using PureMVC.Interfaces;
using AOT.Gui;
using AOT.Mediators;
using UnityEngine;


public class AddFriendButtonView : UiAnchorViewBehaviour, IUiHighlight
{
    public ExpanderCollapser expander;
    public RalroTix.Ui.UiHighlight highlight;
    public TweenPosition chatPosition; // positioned at chatboxes addFriendDialogButton
    public TweenPosition highlightPosition; // same position as highlight object, used as a knowledge base!

    private bool mChatPositionIsInitialized;
    private ChatScreenView mChatScreenView;


    #region IUiHighlight implementation

    public RalroTix.Ui.UiHighlight uiHighlight { get { return highlight; } }

    #endregion IUiHighlight implementation

    #region UISlideAnchorViewBehaviour interface

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }

    #endregion

    /// <summary>
    /// Executed once the chat ScreenView has been opend.
    /// </summary>
    public void onChatShow()
    {
        // Without a chat tween there is nothing to animate.
        if (chatPosition == null) {
            return;
        }

        // position needs to be initialized once the chatscreen is visible.
        if (mChatPositionIsInitialized == false && initializeChatPosition() == false) {
            return; // no way to initialize - we might not want to go on with the button anyways.
        }

        chatPosition.Play(true);
    }

    private bool initializeChatPosition()
    {
        if (chatScreenView == null || chatScreenView.addFriendDialogButtonPosition == null) {
            return false;
        }

        // do a bit magic: as we do not know where the highlight knows about the actual screenscaling, we have to calculate the offset along a predefined base
        Vector3 highlightOffset = highlightPosition.transform.localPosition - highlightPosition.to;
        Vector3 chatDialogButtonsPosition = chatScreenView.addFriendDialogButtonPosition.transform.position;
        Vector3 targetPosition = chatPosition.transform.InverseTransformPoint(chatDialogButtonsPosition) + highlightOffset;

        // Computed once; later changes to screen layout are not picked up.
        chatPosition.to = targetPosition;
        mChatPositionIsInitialized = true;
        return true;
    }

    /// <summary>
    /// Received when the chat has been hidden.
    /// </summary>
    public void onChatHide()
    {
        // there is nothing to do if we still do not know where to go to.
        if (chatPosition == null || mChatPositionIsInitialized == false) {
            return;
        }

        chatPosition.Play(false);
    }

    /// <summary>
    /// Call to restart the highlight chain or destroy the remaining one , if it was a add north as friend chain (e.g. highlight arrow).
    /// </summary>
    public void forceChatInputCancel()
    {
        if (chatScreenView != null) {
            chatScreenView.forceInputCancel();
        }
    }

    #region ChatScreenView

    private ChatScreenMediator chatScreenMediator { get { return (ChatScreenMediator)facade.retrieveMediator(ChatScreenMediator.NAME); } }

    private ChatScreenView chatScreenView {
        get {
            // Cached after the first successful lookup; stays null and retries while no chat
            // mediator is registered.
            if (mChatScreenView == null) {
                var mediator = chatScreenMediator;
                if (mediator != null) {
                    mChatScreenView = mediator.viewComponent as ChatScreenView;
                }
            }
            return mChatScreenView;
        }
    }

    #endregion
}
