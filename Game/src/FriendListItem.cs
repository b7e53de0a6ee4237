/*
 * Wraps a FriendVO as a list item and remembers whether its new-whisper badge should show, so that
 * state survives while no view is attached.
 */
using com.alvoria.anno.friend;

using AOT.Avatar;
using AOT.Views;
using AOT.Views.Util;


public class FriendListItem : Item<FriendListItemView, FriendVO>, IFriendHolder
{
	#region Fields

	bool mShowNewWhisperBadge;

	#endregion Fields
	

	#region Item

	public bool hasItem(FriendVO friend) => friend == getDescription();

	#endregion Item


	#region IFriendHolder impl.

	public bool hasFriendName(string friendName) {
		FriendVO friend = getDescription();
		return friend != null && friend.friendName == friendName;
	}
	
	public void showNewWhisperBadge() {
		mShowNewWhisperBadge = true;
		if (view != null) {
			view.showNewWhisperBadge();
		}
	}
	
	public void hideNewWhisperBadge() {
		mShowNewWhisperBadge = false;
		if (view != null) {
			view.hideNewWhisperBadge();
		}
	}
	#endregion
	public void show() {
		
	}
	
	public void hide() {
		
	}
	
	protected override void updateView()
	{
		base.updateView();
		if (view == null) {
			return;
		}
		
		// The remembered flag is reapplied on every view update, because a badge request may
		// arrive while view is null.
		if (mShowNewWhisperBadge) {
			view.showNewWhisperBadge();
		}
		else {
			view.hideNewWhisperBadge();
		}
	}
}
