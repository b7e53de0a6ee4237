using AOT.Account;
using AOT.Gui;
using AOT.Views.Util;
using RalroTix;
using RalroTix.Util;
using System;

public class ServerSelectionScreenView : UiViewBehaviour
{
	/// <summary>
	/// Server list view
	/// </summary>
	public ExpanderCollapser expander;

	public UITable serverListTable;

	public ServerListItemHolder servers;



	/// <summary>
	/// Server list item holder
	/// </summary>
	[Serializable]
	public class ServerListItemHolder : ItemHolder<ServerListItemView, SocialFriendsServerMapping>
	{
	}

	/// <summary>
	/// Shows the popup.
	/// </summary>
	public override void show()
	{
		expander.expand();
	}

	/// <summary>
	/// Hides the popup.
	/// </summary>
	public override void hide()
	{
		expander.collapse();
		// Clearing every pointer on hide means a later confirm sends no server unless one is
		// picked again.
		servers.itemViews.applyToAll(v => v.resourcesPointer.deactivate());
	}

	public void onConfirmPressed()
	{
		// The first item with an active pointer is taken as the selection; with none active, no
		// switch is sent, but the popup still hides.
		foreach( var serverView in servers.itemViews) {
			if(serverView.resourcesPointer.activeSelf) {
				sendNotification("SWITCH_SERVER", serverView.socialFriendsServerMapping);
				break;
			}
		}
		viewDescription.requestHide(null);
	}
}
