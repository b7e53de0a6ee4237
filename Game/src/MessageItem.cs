/*
 * A list item wrapper for mail views that keeps the highlight state itself, so the state survives
 * when its view is replaced or refreshed. updateView applies the stored state to each new view.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;
using UnityEngine;

public class MessageItem<TMessageView> : Item<TMessageView, MailGVO>, IMessageItem
    where TMessageView : Component, IItemView<MailGVO>, IMessageItem
{
	private bool mColorHighlight = false;

	public MailGVO getMail ()
	{
		return getDescription ();
	}

	public void focus ()
	{
		// Forcing an instance and making the entry visible lets the view exist for it to be
		// focused. If no view exists yet, nothing is focused by this call.
		forceInstance 			= 	true;
		tableEntry.isVisible 	= 	true;

		if (view != null)
		{
			view.focus();
		}
	}
	
	public void setColors (bool b)
	{
		mColorHighlight = b;
		
		// Removing the highlight also ends the forced instance that focus started, which lets the
		// view be released again.
		if (forceInstance && !b)
		{
			forceInstance = false;
		}

		if (view != null)
		{
			view.setColors(b);
		}
	}

	protected override void updateView ()
	{
		base.updateView ();
		updateViewState (view);
	}

	private void updateViewState (IMessageItem itemView)
	{
		if (itemView == null)
		{
			return;
		}
		
		itemView.setColors (mColorHighlight);
	}
}
