/*
 * Requests and caches the layout of the currently visible island. getLayout clears the cached
 * value and sends a GET_LAYOUT inspect command for that island. The reply arrives later as a
 * ZoneLayout notification whose StringVO value becomes islandLayout, so hasIslandLayout stays
 * false between request and reply.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.alvoria.anno;
using com.alvoria.anno.cheat;
using com.alvoria.anno.communication;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.integration;
using com.alvoria.anno.trade;
using RalroTix;

namespace AOT.Mediators {
public class CheatMediator : BaseMediator {

    #region Constructor

    public CheatMediator() : base(new [] { "ZoneLayout" }) {
        name = NAME;
    }

    #endregion

    #region Subject NAME

    public const string NAME = "CheatMediator";

    #endregion

    #region Properties

    public string islandLayout { get; private set; }
    public bool hasIslandLayout { get { return !E.isNullOrEmpty(islandLayout); } }

    #endregion

    #region Notifications

    public override void handleNotification(INotification n) {
        switch (n.name) {
        case "ZoneLayout":
            var layout = n.body as StringVO;
            // Bodies that are not a StringVO leave the previous layout in place.
            if (layout != null) {
                islandLayout = layout.value;
            }
            break;
        }
    }

    #endregion

    #region Interface

    public void getLayout() {
        islandLayout = null;
        // With no UI, no message channel or no visible island (negative id), nothing is sent and
        // the layout stays null.
        if (@global.ui == null) return;
        if (@global.ui.mClientMessages == null) return;
        if (@global.ui.mVisibleIslandId < 0) return;
        @global.ui.mClientMessages.sendMessage(COMMAND.INSPECT_MESSAGE, new InspectEvent(InspectCommands.GET_LAYOUT, @global.ui.mVisibleIslandId, string.Empty));
    }

    #endregion

}
}
