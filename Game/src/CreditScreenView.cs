/*
 * Shows the credits panel and scrolls it upward every frame at `scrollSpeed`. When the scroll
 * constraint offset turns negative, it schedules the view's hide after `timeUntilClose` seconds.
 * The panel's initial clip range is captured on the first `show`, and both `show` and `hide`
 * restore it.
 */
using RalroTix;
using RalroTix.Gui;

using AOT.Gui;
using RalroTix.Util;

using System.Collections;
using UnityEngine;

public class CreditScreenView : UiAnchorViewBehaviour {
	public ExpanderCollapser expander;
	public float scrollSpeed;
	public float timeUntilClose;
	public Transform creditsPanel;
	public UIDraggablePanel creditsDragPanel;

	private bool mIsVisible;
	private Vector4 mClipRange;

	public override void show()
	{
		expander.expand();
		// The clip range is captured only while the cached vector is still all zero, which means
		// on the first show, before any scrolling has shifted it.
		if (mClipRange.sqrMagnitude.Equals(0f)) {
			mClipRange = creditsDragPanel.panel.clipRange;
		}
		resetPosition();
		mIsVisible = true;
	}


	public override void hide()
	{
		mIsVisible = false;
		resetPosition();
		expander.collapse();
	}

	public void Update() {
		if (mIsVisible) {
			// Disables the drag panel's spring each frame, so it cannot pull the content back
			// against the automatic scroll.
			creditsDragPanel.DisableSpring();

			var constraint = creditsDragPanel.panel.CalculateConstrainOffset(creditsDragPanel.bounds.min, creditsDragPanel.bounds.max);

			if (constraint.y >= 0) {
				var oldPos = creditsPanel.localPosition;
				var newPos = oldPos + new Vector3(0, scrollSpeed * Time.smoothDeltaTime, 0);
				creditsPanel.localPosition = newPos;
				var translatedBy = newPos - oldPos;
				var updatedVisibleZone = creditsDragPanel.panel.clipRange;
				// The clip region is shifted opposite to the panel's movement, so the visible
				// window stays in place on screen while the content slides through it.
				updatedVisibleZone.y -= translatedBy.y;
				creditsDragPanel.panel.clipRange = updatedVisibleZone;
			} else {
				// Visibility is cleared right away so the close is scheduled only once.
				E.startCoroutine(closeCredits());
				mIsVisible = false;
			}
		}
	}

	private void resetPosition() {
		creditsPanel.localPosition = Vector3.zero;
		creditsDragPanel.currentMomentum = new Vector3(0,0,0);
		creditsDragPanel.panel.clipRange = mClipRange;
	}

	private IEnumerator closeCredits() {
		yield return new WaitForSeconds(timeUntilClose);
		viewDescription.requestHide(null);
	}
}
