/*
 * Tracks which avatar parts have newly become unlocked, per gender and category, and drives
 * highlight animations on the part items and on the category tab buttons. checkForNewUnlockedParts
 * fills a per-category list of new part ids and one flag list per gender. setSelectedGender then
 * picks which flag list the other methods read, so it must run before updateElementHiglights or
 * the tab methods. While a category with new items is shown, Update runs a swappable delegate each
 * frame that records items scrolled into the panel's view as seen. removeNewStatusFromSeenElements
 * later drops those seen ids from the new lists.
 */
using UnityEngine;
using com.alvoria.anno.avatar;
using AOT.Avatar;
using RalroTix;
using System;
using System.Collections.Generic;

public class AvatarCreatorHighlights : MonoBehaviour {
	public UiHighlightMultiAnimator highlightElementsAnimator;
	public UiHighlightMultiAnimator highlightTabsAnimator;

	/// <summary>
	/// Called with a part id, the last player level and the new achievement names, and returns
	/// whether that part counts as newly unlocked; while it is null no part is ever flagged and
	/// every category flag is false.
	/// </summary>
	public Func<int, int, List<string>, bool> getNewUnlockStatusByPartId;
	/// <summary>
	/// Maps a category index to its tab button collider; when this delegate or its result is null,
	/// tab highlights are skipped.
	/// </summary>
	public Func<int, BoxCollider> getPanelButton;

	/// <summary>
	/// Per-frame action run by Update: either updateNothing or a closure over the shown category
	/// built by checkNewElementsVisibility.
	/// </summary>
	private Action mUpdate;
	/// <summary>
	/// Points at one of the two gender flag lists below, indexed by category; stays null until
	/// setSelectedGender gets a non-null gender.
	/// </summary>
	private List<bool> mCategoryNewStatus;
	/// <summary>
	/// Category index to part ids still counted as new, shared by both genders; keys 0 to the item
	/// list count minus one are added by checkForNewUnlockedParts, and the lookups in
	/// updateElementHiglights and removeNewStatusFromSeenElements rely on them existing.
	/// </summary>
	private readonly Dictionary<int, List<int>> mNewPartsPerCategory = new Dictionary<int, List<int>>();
	/// <summary>
	/// Part ids that became visible since the last checkForNewUnlockedParts call, which clears
	/// this.
	/// </summary>
	private readonly Dictionary<int, List<int>> mNewPartsPerCategorySeen = new Dictionary<int, List<int>>();
	private readonly List<bool> mCategoryNewStatusMale = new List<bool>();
	private readonly List<bool> mCategoryNewStatusFemale = new List<bool>();
	
	public void Start() {
		// Starts as a no-op so Update does nothing until a category with new items is shown.
		mUpdate = updateNothing;
	}

	public void setSelectedGender(AvatarGender selectedGender) {
		// A null gender keeps the previous selection.
		if (selectedGender == null) {
			return;
		}

		// Any gender other than MALE uses the female flags.
		mCategoryNewStatus = AvatarGender.MALE == selectedGender ? mCategoryNewStatusMale : mCategoryNewStatusFemale;
	}

	/// <summary>
	/// Items are paired by index, itemViews[j] with genderItems[j], so the holder needs at least
	/// genderItems.Count views. Returns true and starts visibility tracking when any shown part id
	/// is in the category's new list.
	/// </summary>
	public bool updateElementHiglights(AvatarCreatorView.AvatarCreatorItemHolder categoryItems, List<AvatarAssetCategoryDescription> genderItems, int serverCategoryIndex, UIPanel panel) {
		if (null == genderItems) {
			return false;
		}

		var hasNewElements = mCategoryNewStatus[serverCategoryIndex];

		var appearedNewElement = false;
		for (var j = 0; j < genderItems.Count; j++) {
			var item = categoryItems.itemViews[j];
			var isNewUnlocked = mNewPartsPerCategory[serverCategoryIndex].Contains(genderItems[j].partId);
			if (isNewUnlocked) {
				item.isNew = true;

				if (!appearedNewElement) {
					// First new appearance.
					E.execNextFrame(() => highlightElementsAnimator.start(item.gameObject, true));
				} else {
					// Later new items pass false, so only the first one started this call gets
					// true.
					E.execNextFrame(() => highlightElementsAnimator.start(item.gameObject, false));
				}

				appearedNewElement = true;
			}
		}

		// Start updating loop, that checks, if the new elements become visible.
		if (appearedNewElement) {
			checkNewElementsVisibility(categoryItems, genderItems, serverCategoryIndex, panel);
		}

		return appearedNewElement;
	}

	/// <summary>
	/// Flags come from the last checkForNewUnlockedParts run and are not changed when items are
	/// seen.
	/// </summary>
	public void setCreationStepsButtonNewHighlights() {
		if (null == mCategoryNewStatus) {
			return;
		}

		for (var i = 0; i < mCategoryNewStatus.Count; i++) {
			var isNew = mCategoryNewStatus[i];

			setHighlightOnPanel(isNew, i);
		}
	}

	public void removeCreationStepsButtonNewHighlights() {
		if (null == mCategoryNewStatus) {
			return;
		}

		for (var i = 0; i < mCategoryNewStatus.Count; i++) {
			setHighlightOnPanel(false, i);
		}
	}

	private void setHighlightOnPanel(bool activate, int category) {
		if (null == getPanelButton) {
			return;
		}

		var collider = getPanelButton(category);
		if (null == collider) {
			return;
		}

		if (activate) {
			highlightTabsAnimator.start(collider.gameObject, false);
		} else {
			highlightTabsAnimator.stop(collider.gameObject);
		}
	}

	/// <summary>
	/// Both genders write into the same dictionary, male first; a female part whose id the male
	/// pass already added at the same category index is then counted as already new.
	/// </summary>
	public void checkForNewUnlockedParts(int lastPlayerLevel, List<string> newAchievements, 
			List<AvatarAssetCategoryDescription>[] maleItemLists, List<AvatarAssetCategoryDescription>[] femaleItemLists) {
		mNewPartsPerCategorySeen.Clear();

		checkForNewUnlockedParts(lastPlayerLevel, newAchievements, maleItemLists, mNewPartsPerCategory, mCategoryNewStatusMale);
		checkForNewUnlockedParts(lastPlayerLevel, newAchievements, femaleItemLists, mNewPartsPerCategory, mCategoryNewStatusFemale);
	}

	private void checkForNewUnlockedParts(int lastPlayerLevel, List<string> newAchievements, List<AvatarAssetCategoryDescription>[] itemLists,
			Dictionary<int, List<int>> newPartsPerCategory, List<bool> categoryNewStatus) {
		// Flags are rebuilt in list order, so flag i always belongs to item list i.
		categoryNewStatus.Clear();
		for (var i = 0; i < itemLists.Length; i++) {
			if (!newPartsPerCategory.ContainsKey(i)) {
				newPartsPerCategory[i] = new List<int>();
			}

			var isNew = checkForNewUnlockedParts(lastPlayerLevel, newAchievements, itemLists[i], newPartsPerCategory[i]);
			categoryNewStatus.Add(isNew);
		}
	}

	/// <summary>
	/// Ids stay in newParts across calls until removed as seen, so a tracked part stays new without
	/// asking the callback again. Example: newParts {5}, parts 5 and 7, callback true for 7:
	/// newParts becomes {5, 7} and the result is true.
	/// </summary>
	private bool checkForNewUnlockedParts(int lastPlayerLevel, List<string> newAchievements, IList<AvatarAssetCategoryDescription> avatarAssetCategoryDescriptions, List<int> newParts) {
		if (null == getNewUnlockStatusByPartId) {
			return false;
		}

		bool result = false;
		for (var i = 0; i < avatarAssetCategoryDescriptions.Count; i++) {
			var part = avatarAssetCategoryDescriptions[i];
			var partId = part.partId;

			// Skip checking if element is already "new", because just a new achievement was reached.
			if (newParts.Contains(partId)) {
				result = true;
				continue;
			}

			var isNewByPartId = getNewUnlockStatusByPartId(partId, lastPlayerLevel, newAchievements);

			// New element discovered, add it for tracking and set it as new in this moment (no loop check after all achievements/levelups)
			if (isNewByPartId) {
				newParts.Add(partId);
			}

			result |= isNewByPartId;
		}

		return result;
	}

	/// <summary>
	/// The seen set is not cleared here; only checkForNewUnlockedParts clears it.
	/// </summary>
	public void removeNewStatusFromSeenElements(List<AvatarAssetCategoryDescription>[] maleItemLists, List<AvatarAssetCategoryDescription>[] femaleItemLists) {
		removeNewStatusFromSeenElements(maleItemLists, mNewPartsPerCategorySeen, mNewPartsPerCategory);
		removeNewStatusFromSeenElements(femaleItemLists, mNewPartsPerCategorySeen, mNewPartsPerCategory);
	}

	private static void removeNewStatusFromSeenElements(List<AvatarAssetCategoryDescription>[] itemLists, Dictionary<int, List<int>> newPartsPerCategorySeen, 
			Dictionary<int, List<int>> newPartsPerCategory) {
		foreach (var pair in newPartsPerCategorySeen) {
			var category = pair.Key;

			if (newPartsPerCategorySeen[category].Count <= 0) {
				continue;
			}

			removeNewStatusFromElements(newPartsPerCategorySeen[category], newPartsPerCategory[category]);
		}
	}

	/// <summary>
	/// Each id is added to newParts at most once, so one Remove takes it out fully.
	/// </summary>
	private static void removeNewStatusFromElements(List<int> seenParts, List<int> newParts) {
		for (var i = 0; i < seenParts.Count; i++) {
			var item = seenParts[i];
			
			if (newParts.Contains(item)) {
				newParts.Remove(item);
			}
		}
	}

	public void clearHighlights(AvatarCreatorView.AvatarCreatorItemHolder categoryItems) {
		foreach (var item in categoryItems.itemViews) {
			highlightElementsAnimator.stop(item.gameObject);
		}
	}

	/// <summary>
	/// Update keeps running, but only the no-op.
	/// </summary>
	public void stopCheckNewElementsVisibility() {
		mUpdate = updateNothing;
	}

	private void checkNewElementsVisibility(AvatarCreatorView.AvatarCreatorItemHolder categoryItems, List<AvatarAssetCategoryDescription> genderItems, int serverCategoryIndex, UIPanel panel) {
		mUpdate = () => updateNewElements(categoryItems, genderItems, serverCategoryIndex, panel);
	}

	private void updateNothing() {
	}

	/// <summary>
	/// Only items still flagged isNew are tested, so each item is recorded as seen once. When none
	/// are flagged, tracking stops and the category's tab highlight is switched off; the item
	/// highlight animations are left running.
	/// </summary>
	private void updateNewElements(AvatarCreatorView.AvatarCreatorItemHolder categoryItems, List<AvatarAssetCategoryDescription> genderItems, int serverCategoryIndex, UIPanel panel) {
		var activeNewElements = false;

		for (var j = 0; j < genderItems.Count; j++) {
			var item = categoryItems.itemViews[j];
			
			if (!item.isNew) {
				continue;
			}

			activeNewElements = true;

			// The test uses the item's position as a single point, not its bounds.
			var isVisible = panel.IsVisible(item.gameObject.transform.position);
			if (!isVisible) {
				continue;
			}

			// Mark as seen.
			item.isNew = false;

			var partId = item.partId;

			if (!mNewPartsPerCategorySeen.ContainsKey(serverCategoryIndex)) {
				mNewPartsPerCategorySeen.Add(serverCategoryIndex, new List<int>());
			}

			if (!mNewPartsPerCategorySeen[serverCategoryIndex].Contains(partId)) {
				mNewPartsPerCategorySeen[serverCategoryIndex].Add(partId);
			}
		}

		if (!activeNewElements) {
			mUpdate = updateNothing;
			setHighlightOnPanel(false, serverCategoryIndex);
		}
	}

	public void Update() {
		// mUpdate is null before Start runs.
		if (null == mUpdate) {
			return;
		}

		mUpdate();
	}
}
