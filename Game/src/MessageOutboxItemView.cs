/*
 * Shows one sent mail's date, recipient and subject, with normal and highlight colors that work as
 * in the inbox row. Tapping the row selects the mail in the owning MessagingView and then lays out
 * its recipient label table again. Unlike the inbox row, update leaves the colors as they are, so
 * the current highlight stays in place.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using UnityEngine;

public class MessageOutboxItemView : MonoBehaviour, IItemView<MailGVO>, IMessageItem
{
    public ItemController 					itemController				{ get; set; }

	public UILabel 							date;
	public UILabel							recipient;
	public UILabel							subject;
	public UISpriteBase						background;
	public Color							highlightBackgroundColor;
	public Color 							highlightSenderColor;
	public Color 							highlightSubjectColor;

	public ButtonDragPanelContentFocus 		dragPanelFocus;
	public UIDragPanelContents				dragPanelContents;
	
	private MailGVO							mDescription;
	/// <summary>
	/// These are taken from the labels in setup, so setup must run before setColors is called with
	/// false.
	/// </summary>
	private Color 							normalBackgroundColor;
	private Color 							normalReceipientColor;
	private Color 							normalSubjectColor;

	public MailGVO getMail()
	{
		return mDescription;
	}

	public void setup()
	{
		normalBackgroundColor = background.color;
		normalReceipientColor = recipient.color;
		normalSubjectColor = subject.color;
	}

	public void update(MailGVO description)
	{
		mDescription = description;
		
		date.setLocalizedDate (description.date);
		// The recipient is shown as a single label text.
		recipient.text 	= description.recipient;
		subject.text 	= description.subject;
	}
	
	public void onTapped()
	{
		MonoBehaviour parent = itemController.getParent<MonoBehaviour> ();
		MessagingView messaging = parent as MessagingView;
		if (messaging != null)
		{
			messaging.selectOutboxMessage(mDescription);
			// The recipient table is laid out again after the selection, so it matches the labels
			// of the newly selected mail.
			messaging.outboxRecipientLabelTable.Reposition();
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
		// The drag panel is focused only when it exists and its panel scrolls vertically.
		if (dragPanelContents.draggablePanel != null && dragPanelContents.draggablePanel.shouldMoveVertically)
		{
			dragPanelFocus.trigger();
		}
	}
	
	private void setHighlightColors()
	{
		background.color 	= highlightBackgroundColor;
		// The recipient label uses the highlight sender color, because there is no color field for
		// the recipient.
		recipient.color		= highlightSenderColor;
		subject.color 		= highlightSubjectColor;
		// The date has no color of its own and follows the subject color in both color states.
		date.color 			= highlightSubjectColor;
	}

	private void setNormalColors()
	{
		background.color 	= normalBackgroundColor;
		recipient.color 	= normalReceipientColor;
		subject.color 		= normalSubjectColor;
		date.color 			= normalSubjectColor;
	}
	
	#endregion
}
