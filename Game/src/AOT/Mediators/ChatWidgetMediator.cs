/*
 * Mirrors global, server and help chat messages into the compact chat widget and switches its
 * help-channel display; whisper messages are not shown here. Each line gets a fresh timestamp
 * prefix built the same way as on the chat screen. expandToNormalIfMinimized restores a minimized
 * widget and leaves it unchanged otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using AOT.Chat;
using AOT.Gui;
using RalroTix.Xmpp;

namespace AOT.Mediators {
public class ChatWidgetMediator : UiMediator {

    #region Constructor

    public ChatWidgetMediator()
        : base(NAME, new List<string> { "UPDATE_MESSAGE_IN_CHAT_VIEWS",
                                        "CHAT_SHOUT_CHANNEL_STATE_CHANGED" }) {}

    #endregion

    #region Definitions

    public const string NAME = "ChatWidgetMediator";

    #endregion

    #region Properties

    ChatWidgetView view { get { return (ChatWidgetView)viewComponent; } }

    #endregion

    #region Notifications

    public override void handleNotification(INotification n) {
        base.handleNotification(n);
        switch (n.name) {
        case "UPDATE_MESSAGE_IN_CHAT_VIEWS":
            updateView(n);
            break;
        case "CHAT_SHOUT_CHANNEL_STATE_CHANGED":
            setChannel(n);
            break;
        }
    }

    #endregion

    #region Interface

    public void expandToNormalIfMinimized() {
        if (view.isMinimized()) {
            view.springToNormal();
        }
    }

    #endregion

    #region Subhandling

    /// <summary>
    /// Messages that are neither global, server nor help are skipped. Help lines go to the help
    /// list, and global and server lines both go to the global list, with the notification type
    /// passed along.
    /// </summary>
    void updateView(INotification n) {
        var msg = n.body as XmppMessage;
        bool isGlobal = ChatMessage.isGlobalMessage(msg);
        bool isServer = ChatMessage.isServerMessage(msg);
        bool isHelp = ChatMessage.isHelpMessage(msg);
        if (!isGlobal && !isServer && !isHelp) {
            return;
        }

        string dateString = ChatMessage.buildTimeStampString();
        string msgString = ChatMessage.toChatMessageBodyString(msg);
        string msgText = string.Format("{0}{1}", dateString, msgString);

        if (isHelp) {
            view.addHelpLine(n.type, msgText);
        } else {
            view.addGlobalLine(n.type, msgText);
        }
    }

    void setChannel(INotification n) {
        // Direct cast: the body of this notification must be a ChannelState.
        var channel = (ChannelState)n.body;
        // Channel states other than GLOBAL (the shout channel) and HELP leave the widget unchanged.
        if (channel != ChannelState.GLOBAL &&
            channel != ChannelState.HELP) {
            return;
        }
        // GLOBAL turns the help channel display off and HELP turns it on.
        view.setHelpChannelActive(channel == ChannelState.HELP);
    }

    #endregion
}
}
