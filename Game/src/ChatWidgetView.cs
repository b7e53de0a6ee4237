/*
 * Shows the latest chat messages in a fixed set of labels and keeps separate global and help
 * histories, each capped at the label count. Incoming lines go into their channel's history but
 * reach the screen only while that channel is active. Switching channels clears the labels and
 * replays the other history. The widget also moves between spring positions, where index 0 counts
 * as minimized and 1 as normal, and announces those switches as notifications.
 */
using System;
using System.Collections.Generic;
using AOT.Chat;
using AOT.Gui;
using AOT.Mediators;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Ui;

public class ChatWidgetView : UiAnchorViewBehaviour, IUiHighlight {
    public ExpanderCollapser expander;
    public UILabel[] lines;
    public UITable table;
    public UnityEngine.Color selfColor;
    public UnityEngine.Color friendColor;
    public UnityEngine.Color noFriendColor;
    public TweenPosition tweenPosition;
    public SpringPositionTrigger springPositionTrigger;
    public DragSnap dragSnap;
    public RalroTix.Ui.UiHighlight highlight;

    /// <summary>
    /// Subtracted from the adjusted screen height when show places spring position 2, e.g. height
    /// 1080 at adjustment 1 gives 1080 - 220 = 860.
    /// </summary>
    public float springTopOfScreenOffset = 220;

    /// <summary>
    /// Histories replayed by refreshDisplayLines; trimAdd keeps each at no more than lines.Length
    /// entries, so a replay fits in the labels.
    /// </summary>
    readonly List<ChatWidgetLine> mGlobalLines = new List<ChatWidgetLine>();
    readonly List<ChatWidgetLine> mHelpLines = new List<ChatWidgetLine>();

    /// <summary>
    /// True puts the help history on screen, false the global one.
    /// </summary>
    bool mHelpChannelActive;

    /// <summary>
    /// Buffered entry whose type only picks the label color through ChatMessage.selectColor.
    /// </summary>
    public class ChatWidgetLine {
        public string type;
        public string text;

        public ChatWidgetLine(string chatType, string chatText) {
            type = chatType;
            text = chatText;
        }
    }

    static readonly Action<UILabel> CLEAR_LABEL = label => { label.text = string.Empty; };
    /// <summary>
    /// A label counts as a free slot when its text is null or empty.
    /// </summary>
    static readonly Func<UILabel, bool> IS_EMPTY = label => label.text.isNullOrEmpty();

    public RalroTix.Ui.UiHighlight uiHighlight {
        get { return highlight; }
    }

    public override void Awake() {
        // Empties every label first so addLineToScreen finds all slots free.
        lines.applyToAll(CLEAR_LABEL);
        base.Awake();
    }

    public void addGlobalLine(string chatType, string text) {
        addLine(mGlobalLines, new ChatWidgetLine(chatType, text), !mHelpChannelActive);
    }

    public void addHelpLine(string chatType, string text) {
        addLine(mHelpLines, new ChatWidgetLine(chatType, text), mHelpChannelActive);
    }

    /// <summary>
    /// The line is recorded even for the inactive channel, so it can be shown after a switch.
    /// </summary>
    void addLine(List<ChatWidgetLine> chatLines, ChatWidgetLine newLine, bool display) {
        trimAdd(chatLines, newLine);
        if (display) {
            addLineToScreen(newLine);
        }
    }

    void addLineToScreen(ChatWidgetLine line) {
        // First empty label from the top, or -1 when all are filled.
        var freeIndex = lines.indexOfFirst(IS_EMPTY);
        if (freeIndex < 0) {
            // Example with 4 full labels: texts and colors shift 1→0, 2→1, 3→2, then updateLine
            // overwrites label 3 with the new line.
            moveUpOneLine();
        }
        updateLine(freeIndex, line.type, line.text);
        // Asks the table to lay out its rows again after the text changed.
        table.repositionNow = true;
    }

    void moveUpOneLine() {
        // Stops one short of the end, so the last label keeps its old content until updateLine
        // replaces it.
        for (int count = lines.Length - 1, i = 0; i < count; ++i) {
            var currentLine = lines[i];
            var nextLine = lines[i + 1];
            currentLine.text = nextLine.text;
            currentLine.color = nextLine.color;
        }
    }

    void updateLine(int freeIndex, string chatType, string text) {
        // -1 means the labels were just shifted up, so the newest line goes into the last label.
        var updateLine = freeIndex >= 0 ? lines[freeIndex] : lines.last();
        updateLine.color = ChatMessage.selectColor(chatType, selfColor, friendColor, noFriendColor);
        updateLine.text = text;
    }

    public void setHelpChannelActive(bool isActive) {
        // Repeating the current state does nothing and leaves the labels untouched.
        if (mHelpChannelActive == isActive) {
            return;
        }
        mHelpChannelActive = isActive;
        refreshDisplayLines();
    }


    void refreshDisplayLines() {
        setDisplayLines(mHelpChannelActive ? mHelpLines : mGlobalLines);
    }

    void setDisplayLines(IEnumerable<ChatWidgetLine> chatLines) {
        // Clears first so lines from the other channel don't remain on screen.
        lines.applyToAll(CLEAR_LABEL);
        foreach (var line in chatLines) {
            addLineToScreen(line);
        }
    }

    public override void show() {
        expander.expand();

        // Only adjusts the third position when at least three positions exist.
        if (springPositionTrigger.springPositions != null && springPositionTrigger.springPositions.Length > 2) {
            springPositionTrigger.springPositions[2].target.y = UnityEngine.Screen.height * UIRoot.GetPixelSizeAdjustment(gameObject) - springTopOfScreenOffset;    
        }        
    }

    public override void hide() {
        expander.collapse();
    }

    public void onDragSnapPress() {
        // While the advisor is expanded, position 0 (minimized) is disabled and 1 becomes the
        // default; otherwise -1 is passed for both.
        if (dynamicAdvisorMediator.isAdvisorExpanded()) {
            disableDragToSpringPosition(0, 1);
        } else {
            disableDragToSpringPosition(-1, -1);
        }
    }

    public void switchToMinimize() {
        moveToSpringPosition(0);
        sendNotification("CHAT_WIDGED_SWITCHED_TO_MINIMIZED");
    }

    public void switchToNormal() {
        moveToSpringPosition(1);
        sendNotification("CHAT_WIDGED_SWITCHED_TO_NORMAL");
    }

    public void switchToChatScreen() {
        UiViewExtensions.requestShow(UiView.CHAT, this);
    }

    /// <summary>
    /// Uses the nearest spring position rather than the tween target.
    /// </summary>
    public bool isMinimized() {
        return dragSnap.getNearestSpringPositionIndex() == 0;
    }

    public void disableDragToSpringPosition(int disableIndex, int disableDefault) {
        // Does nothing when no DragSnap is assigned.
        if (dragSnap != null) {
            dragSnap.disableSpringPositionAtIndex = disableIndex;
            dragSnap.defaultSpringPositionIndex = disableDefault;
        }
    }

    public void springToNormal() {
        dragSnap.snapTo(1);
    }

    public void springToMinimized() {
        dragSnap.snapTo(0);
    }

    /// <summary>
    /// Only sets the tween's destination y; the tween is not started here.
    /// </summary>
    void moveToSpringPosition(int springPositionIndex) {
        var target = springPositionTrigger.springPositions[springPositionIndex];

        tweenPosition.to.y = target.target.y;
    }

    void trimAdd(List<ChatWidgetLine> chatLines, ChatWidgetLine newLine) {
        // Trims before adding, so with 5 labels a full history of 5 drops its oldest entry and is
        // back to 5 after the add.
        chatLines.trimStart(lines.Length);
        chatLines.Add(newLine);
    }

    static DynamicAdvisorMediator dynamicAdvisorMediator {
        // Looked up by name from the facade on every access.
        get { return (DynamicAdvisorMediator) facade.retrieveMediator("DynamicAdvisorMediator"); }
    }

}


/** Extensions method for manipulate the list of chat lines */
public static class ChatWidgetLineExtensions {

    /// <summary>
    /// Removes the oldest entries until the count is below maxChatLines, leaving room for one more;
    /// a maxChatLines of zero or less leaves the list unchanged.
    /// </summary>
    public static List<ChatWidgetView.ChatWidgetLine> trimStart(this List<ChatWidgetView.ChatWidgetLine> lines, int maxChatLines) {
        while (lines.Count >= maxChatLines && maxChatLines > 0) {
            lines.RemoveAt(0);
        }
        return lines;
    }
}
