/*
 * Unity behaviour that shows one line of the chat conversation and, for some lines, an underline
 * under the sender's name. update sets the text and colour, then sizes the underline by stretching
 * a single underscore glyph to the name's printed width and placing it after the timestamp. The
 * underline shows only for interactive lines from a valid sender who is neither the local player
 * nor a friend. Dragging a line closes an open chat popup, and the chat screen view is found
 * lazily through its mediator.
 */
using System;
using UnityEngine;
using com.alvoria.anno.gui;
using AOT.Views;
using AOT.Chat;
using AOT.Mediators;
using AOT.Views.Util;


/**
 * View Implementation of single item rows that create a the chat conversation
 * Used as a Template for item generation in the Scrolllist
 */
public class ChatLineItemView : PureMVCBehaviour, IItemView<ChatLine>
{
    public UILabel label;
    public UILabel underScoreLabel;
    public UITable containerTable;
    public ButtonDragPanelContentFocus focus;

    private ChatLine mChatLine;
    public BoxCollider itemCollider;
    public int maxLineWidth = 1250;

    private ChatScreenView mChatScreenView;
    /// <summary>
    /// OVERFLOWSIZE widens the underline past the name. UNDERSCOREOFFSET moves it down below the
    /// text baseline.
    /// </summary>
    private const float OVERFLOWSIZE = 12f;
    private const float UNDERSCOREOFFSET = -2f;

    public ItemController itemController 
    { 
        get; set;
    }

    /* this method will delete ant uipanel created by NGUI
     * the uipanel should just be used for the uicontainer / uiscrolllist / draglists aka buttondrajpanel
     */
    public void Start()
    {
        try {
            // Any exception from removing the panel is ignored, so Start never fails.
            removePanel();
        } catch (Exception) {}
    }

    private void OnDrag(Vector2 delta)
    {
        ChatScreenView view = chatScreenView;
        // Dragging a line collapses the chat screen's detail, but only while its popup is
        // expanded.
        if (view != null && view.isPopupExpanded()) view.hideDetail();
    }

    public void forceInputCancel()
    {
        var view = chatScreenView;
        if (view != null) view.forceInputCancel();
    }

    public Vector3 lineSize
    {
        // Only the height of the printed label is reported. x and z are always 0.
        get { return new Vector3(0, label.relativeSize.y, 0); }
    }

    private void removePanel()
    {
        Component panel = gameObject.GetComponent(typeof(UIPanel));
        // Casting to object checks the reference alone and skips Unity's overloaded equality.
        if ((object)panel == null) return;
        Destroy(panel);
    }

    public string friendName
    {
        get { return mChatLine.friendName; }
    }

    public string friendId
    {
        get { return mChatLine.friendId; }
    }

    public bool hasInvalidFriend()
    {
        return mChatLine.hasInvalidFriend();
    }

    public bool isInteractive()
    {
        return mChatLine.isInteractive;
    }

    public bool isFriend()
    {
        return mChatLine.isFriend();
    }

    public bool isMine()
    {
        return mChatLine.isMine();
    }

    public void setup() { }

    public void update(ChatLine line)
    {
        // The underline is hidden first and only turned back on after it has been resized for the
        // new line.
        underScoreLabel.gameObject.SetActive(false);
        // mChatLine must be set before shouldShowDetails runs below, since that method reads it.
        mChatLine = line;
        Vector2 printedSize = label.font.CalculatePrintedSize(line.friendName, label.supportEncoding, label.symbolStyle) * label.fontSize;
        Vector2 underscoreSize = label.font.CalculatePrintedSize("_", label.supportEncoding, label.symbolStyle) * label.fontSize;
        // The width ratio goes into the x scale despite its name. Example: name 100 wide and
        // underscore 8 wide gives (100 + 12) / 8 = 14, so the x scale becomes fontSize × 14.
        float yScale = (printedSize.x + OVERFLOWSIZE) / underscoreSize.x;
        Vector2 timeStampSize = label.font.CalculatePrintedSize(line.timeStamp, label.supportEncoding, label.symbolStyle) * label.fontSize; 
        underScoreLabel.transform.localScale = new Vector3(underScoreLabel.fontSize*yScale, underScoreLabel.transform.localScale.y, 1);
        // The underline starts at the printed timestamp width minus 6, so it sits under the text
        // that follows the timestamp.
        underScoreLabel.transform.localPosition = new Vector3(timeStampSize.x - 6, UNDERSCOREOFFSET, 0);
        underScoreLabel.gameObject.SetActive(shouldShowDetails());
        string completeMessage = line.entireMessage;
        // Text and colour are assigned only when they change, the same check as the underline
        // colour below.
        if (label.text != completeMessage) label.text = completeMessage;
        if (label.color != line.color) label.color = line.color;
        if (underScoreLabel.color != line.color) underScoreLabel.color = line.color; //Dirty check to stop texturecopiesbeing generated each frame
        if (containerTable != null) containerTable.repositionNow = true;
    }


    public bool shouldShowDetails()
    {
        // Own lines, lines from an invalid friend and non-interactive lines never get details. Of
        // the remaining lines, only those from non-friends do.
        if (isMine() || hasInvalidFriend() || !isInteractive()) return false;
        return !isFriend();
    }


    public void selectChatLineClicked()
    {
        // Sends the line view itself, so receivers can read its friend name, id and flags.
        sendNotification("SELECT_CHAT_LINE_REQUEST", this);
    }

    public override string ToString()
    {
        return mChatLine.ToString();
    }

    private ChatScreenMediator chatScreenMediator
    {
        get { return (ChatScreenMediator)facade.retrieveMediator("ChatScreenMediator"); }
    }

    private ChatScreenView chatScreenView
    {
        get
        {
            // Cached after the first successful lookup. The mediator is queried again while it is
            // missing or its view component is not a ChatScreenView.
            if (mChatScreenView == null) {
                ChatScreenMediator mediator = chatScreenMediator;
                if (mediator != null) mChatScreenView = mediator.viewComponent as ChatScreenView;
            }
            return mChatScreenView;
        }
    }

}
