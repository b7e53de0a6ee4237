/*
 * Shows one inbox mail's date, sender and subject, and switches between normal and highlight
 * colors. The normal colors are read from the labels in setup, so setup must come before
 * setColors. Tapping the row either selects the mail in the owning MessagingView or, if the mail
 * is already selected, hides its item popups.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using UnityEngine;

public class MessageInboxItemView : MonoBehaviour, IItemView<MailGVO>, IMessageItem
{
    public ItemController 					itemController				{ get; set; }

	public UILabel 							date;
	public UILabel							sender;
	public UILabel							subject;
	public UISpriteBase						background;
	public Color							highlightBackgroundColor;
	public Color 							highlightSenderColor;
	public Color 							highlightSubjectColor;

	public ButtonDragPanelContentFocus 		dragPanelFocus;
	public UIDragPanelContents				dragPanelContents;
	
	private MailGVO							mDescription;
	/// <summary>
	/// These hold the colors the labels had at setup, so setNormalColors can restore them after a
	/// highlight.
	/// </summary>
	private Color 							mNormalBackgroundColor;
	private Color 							mNormalSenderColor;
	private Color 							mNormalSubjectColor;

	public MailGVO getMail()
	{
		return mDescription;
	}

	public void setup()
	{
		mNormalBackgroundColor = background.color;
		mNormalSenderColor = sender.color;
		mNormalSubjectColor = subject.color;
	}

	public void update(MailGVO description)
	{
		mDescription = description;
		
		date.setLocalizedDate (description.date);
		sender.text 	= description.sender;
		subject.text 	= description.subject;

		// Each update starts unhighlighted. The wrapping MessageItem then applies its own stored
		// highlight state again.
		setColors (false);
	}
	
	public void onTapped()
	{
		MonoBehaviour parent = itemController.getParent<MonoBehaviour> ();
		MessagingView messaging = parent as MessagingView;
		if (messaging != null)
		{
			// The mail objects are compared by reference, so tapping the mail that is already
			// selected only hides its popups.
			if (messaging.mCurrentSelectedMessage == mDescription)
			{
				messaging.inboxView.hideItemPopups();
			}
			else
			{
				// Popups are reset before the new mail is selected, so those of the old mail do
				// not stay open.
				messaging.inboxView.resetItemPopups();
				messaging.selectInboxMessage(mDescription);
			}
		}
	}

	#region IMessageItem implementation

	public void setColors (bool hightlight)
	{
		if (hightlight)
		{
			setHighlightColors();
		}
		else
		{
			setNormalColors();
		}
	}

	public void focus ()
	{
		// The drag panel is focused only when it exists and scrolls vertically.
		if (dragPanelContents.draggablePanel != null && dragPanelContents.draggablePanel.shouldMoveVertically)
		{
			dragPanelFocus.trigger();
		}
	}

	private void setHighlightColors()
	{
		background.color 	= highlightBackgroundColor;
		sender.color		= highlightSenderColor;
		subject.color 		= highlightSubjectColor;
		// The date has no color of its own. It takes the subject color here and in
		// setNormalColors.
		date.color 			= highlightSubjectColor;
	}

	private void setNormalColors()
	{
		background.color 	= mNormalBackgroundColor;
		sender.color 		= mNormalSenderColor;
		subject.color 		= mNormalSubjectColor;
		date.color 			= mNormalSubjectColor;
	}

	#endregion
}
