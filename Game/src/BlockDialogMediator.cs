/*
 * Keeps the player's block list in sync with the authentication server and the block dialog. After
 * player data is initialized it fetches the list, and sendBlockListUpdate sends an edited list.
 * Both run handleServerBlockList as a coroutine, which schedules the HTTP request through
 * URLEnvironment, waits for it, parses the reply and calls triggerChangedBlockList. That callback
 * strips the player's own name, stores the list, refreshes the view and forwards the names to
 * chat.
 */
using System.Collections;
using System.Collections.Generic;
using com.alvoria.anno;
using AOT.Account;
using AOT.SaveSystem;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Resources;
using com.alvoria.anno.gui;
using PureMVC.Interfaces;

public class BlockDialogMediator : AOT.Mediators.UiMediator
{
    public const string NAME = "BlockDialogMediator";
    private readonly BlockList mBlockList = new BlockList();

    public BlockDialogMediator() : 
            base(NAME, new List<string>()
                                {               
                                "GlobalPlayerDataInitialized"
                                }) {}

    private BlockDialogView view
    {
        get { return ((BlockDialogView)viewComponent); }
    }
    
    private SaveSystemProxy mSaveSystemProxy {
        get {
            return (SaveSystemProxy)retrieveProxy("SaveSystemProxy");
        }
    }
    
    public override void handleNotification(INotification n)
    {
        base.handleNotification(n);
        switch (n.name)
        {
            case "GlobalPlayerDataInitialized":
                requestBlockList();
                break;
            default:
                break;
        }
    }
    
    private void requestBlockList()
    {
        E.startCoroutine(handleServerBlockList(triggerChangedBlockList));
    }
    
    private void triggerChangedBlockList(List<string> userList)
    {
        checkBlockList(userList);
        mBlockList.setUserList(userList);
        view.updateBlockedPlayers(mBlockList.userList);
        
        sendNotification("CHAT_BLOCK_PLAYERS_REQUEST", userList);
    }
    
    public void sendBlockListUpdate(List<string> userList)
    {
        // The player's own name is removed before the list is stored and sent.
        checkBlockList(userList);
        mBlockList.setUserList(userList);
        E.startCoroutine(handleServerBlockList(triggerChangedBlockList, mBlockList));
    }

    private void checkBlockList (List<string> userList)
    {
		// The name comes from the global player data, falling back to the saved avatar name; if
		// both are empty the list is left unchanged.
		string playerName = @global.ui.mPlayerVO.name;
		if (E.isNullOrEmpty (playerName))
		{	
	        playerName = mSaveSystemProxy.description.avatarname;
	        if (E.isNullOrEmpty (playerName))
	        {
	            return;
	        }
	    }
        for(int i = 0; i < userList.Count; i++)
        {
            // Case is ignored, e.g. Name and NAME both match. i is decremented after RemoveAt so
            // the element shifted into slot i is checked too, which removes every copy.
            if (userList[i].Equals(playerName, System.StringComparison.OrdinalIgnoreCase))
            {
                userList.RemoveAt(i);
                i--;
            }
        }        
    }
    
    private static IEnumerator handleServerBlockList(System.Action<List<string>> onChangedBlockList, BlockList blockList = null)
    {
        Definitions def = Definitions.instance;
        // Only the mobile-auth method uses this server; otherwise the coroutine ends and no
        // callback runs.
        if (def.annoAuthMethod != AuthenticationMethod.USE_MOBILE_AUTH)
        {
            yield break;
        }
        
        string authUrl = def.annoAuthUrl;	
	    string token = mx.core.FlexGlobals.topLevelApplication.parameters.gisToken;
        
        RalroTix.Http.HttpRequest request = null;
        flash.net.URLEnvironment.scheduleRequest(delegate()
        {
            // A BlockList argument selects an update carrying that list; null selects a plain
            // fetch.
            if (null != blockList)
            {
                request = blockList.sendUpdateBlockListRequest(authUrl, token);
            }
            else
            {
                request = BlockList.sendGetBlockListRequest(authUrl, token);
            }
        });
        
        // The request is created inside the scheduled delegate, so the coroutine yields each frame
        // until it has been assigned.
        while(request == null) {yield return null;}
	    
	    // An empty response body ends the coroutine without callback or alert.
	    if (request.response.byteCount > 0)
        {
            var result = XmlReader.readXml<BlockListResponse>(request.response);
            if (result != null)
	        {
	            var list = XmlReader.readXml<BlockListResponse>(request.response);
                onChangedBlockList(list.userList);
	        }
	        else
	        {
    	        // A body that does not parse as a block list is read as a validation response; its
    	        // error is shown in an OK alert, or MOBILE_AUTH_INVALID_RESPONSE when it has none.
    	        var response = XmlReader.readXml<MobileAuthSimpleValidationResponse>(request.response);
                AlertScreenOkData data;
                if (response != null && null != response.error)
                {
                    data = new AlertScreenOkData(new ErrorMsg(response.error), null);
                }
                else
                {
                    data = new AlertScreenOkData(ErrorCode.MOBILE_AUTH_INVALID_RESPONSE, null);
                }
                AOT.Gui.UiViewExtensions.requestShow(UiView.ALERTSCREENOK, data);
            }
	    }
        
    }
    
    protected override void handleUiNotification(AOT.Gui.UiNotification n)
    {
        switch (n.type)
        {
            case AOT.Gui.UiNotification.Type.SHOW :
                // Zoom input is off while the dialog is open and back on when it hides.
                InputGameInterface.enableZoom = false;
                view.show ();
                // Optional data: a non-empty string is placed in the dialog as the user name.
                string userName = n.data as string;
                if (E.hasChars (userName))
                {
                    view.setUserName (userName);
                }
                break;
            case AOT.Gui.UiNotification.Type.HIDE :
                InputGameInterface.enableZoom = true;
                view.hide ();
                break;
            default:
                break;
        }
    }
}
