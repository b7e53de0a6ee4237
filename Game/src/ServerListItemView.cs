using AOT.Account;
using AOT.Views;
using RalroTix;
using RalroTix.Util;
using UnityEngine;

/// <summary>
/// Server list item view.
/// </summary>
public class ServerListItemView : MonoBehaviour, IItemView<SocialFriendsServerMapping>
{
	/// <summary>
	/// Controller
	/// </summary>
	public AOT.Views.Util.ItemController itemController { get; set; }

	/// <summary>
	/// Server item view
	/// </summary>
	public UILabel serverName;

	/// <summary>
	/// Facebook friends count
	/// </summary>
	public UILabel facebookFriendsCount;

	/// <summary>
	/// Other friends count
	/// </summary>
	public UILabel otherFriendsCount;

	/// <summary>
	/// Pointer for resources item
	/// </summary>
	public GameObject resourcesPointer;

	/// <summary>
	/// Kept so the selection screen can send the chosen mapping when confirming.
	/// </summary>
	internal SocialFriendsServerMapping socialFriendsServerMapping;

	/// <summary>
	/// Initializer for each item view.
	/// </summary>
	public void setup()
	{
	}

	/// <summary>
	/// Method that will be invoked when a given AccountMapping is rotated to this button.
	/// Screen will be ready.
	/// </summary>
	/// <param name="item">Server mapping.</param>
	public void update(SocialFriendsServerMapping item)
	{
		socialFriendsServerMapping = item;
		serverName.text = item.worldName;
		// Both counts show the number of friends on this server, not their names.
		facebookFriendsCount.text = item.facebookFriends.count().toString();
		otherFriendsCount.text = item.localFriends.count().toString();
	}

	/// <summary>
	/// Toggles item detail.
	/// </summary>
	public void toggleItemDetail()
	{
		com.alvoria.anno.gui.ApplicationFacade.sendNotification("TOOGLE_SERVER_ITEM_POPUP", this);
	}
}
