/*
 * Shows one recipient of a message being written. Tapping it sends a notification and removes the
 * recipient from the owning MessagingView.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using UnityEngine;

public class MessageRecipientItemView : MonoBehaviour, IItemView<string>
{
    public ItemController itemController { get; set; }
	
	public UILabel recipientLabel;
	private string mRecipient;
	
	public void setup()
	{
	}
	
	public void update(string aRecipient)
	{
		// The game object is renamed after the recipient, so a recipient named "guild" gives
		// "I_guild".
		gameObject.name = string.Format("I_{0}", aRecipient);
		mRecipient = aRecipient;
		recipientLabel.text = aRecipient;
	}

	public void onTapped ()
	{
		// The notification is sent before the removal, and it carries this game object.
		ApplicationFacade.sendNotification("NGUI_RECIPIENT_PRESSED_IN_MESSAGES", gameObject, null);

		MonoBehaviour parent = itemController.getParent<MonoBehaviour> ();
		MessagingView messaging = parent as MessagingView;
		if (messaging != null)
		{
			// Removal works by the stored recipient string, not by the label text.
			messaging.removeRecipient(mRecipient);
		}
	}
}
