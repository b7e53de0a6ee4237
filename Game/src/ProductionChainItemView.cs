/*
 * Shows one building in a production chain: its icon, an optional efficiency multiplier, colours
 * that show whether it is unlocked, and a pulsing icon while highlighted. update copies data from
 * a BuildingGVO and works out the unlock state from BuildingItemView.isUnlocked and the game
 * settings. That state later decides the background colours used by highlight and unhighlight. A
 * click passes the building and its spawn trigger holder up to the parent ProductionChainView
 * through itemController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using AOT;
using AOT.Views;
using AOT.Views.Util;

using RalroTix;
using RalroTix.Ui;
using RalroTix.Util;
using com.alvoria.util;
using UnityEngine;


[System.Serializable]
public class ProductionChainItemView : ViewBehaviour, IUiHighlight, IItemView<BuildingGVO> {
	/// <summary>
	/// Icon scale applied when highlight is called.
	/// </summary>
	private const float SELECTION_SCALE_FACTOR = 1.5f;

	[SerializeField] public UnityEngine.Color notAvailableColor;
	[SerializeField] public UnityEngine.Color availableColor;
	[SerializeField] public UnityEngine.Color highlightColor;
	
	[SerializeField] public IconHolder iconHolder;
	[SerializeField] public Transform iconTransform;
	[SerializeField] public BuildingHandleSpawnTriggerHolder spawnTriggerHolder;
	
	[SerializeField] public UISpriteBase background;
	
	[SerializeField] public GameObject notAvailableIndicator;
	
	[SerializeField] public GameObject productionTime;
	[SerializeField] public UILabel productionTimeLabel;
	[SerializeField] public UISpriteBase productionTimeBackground;
	
	public ItemController itemController { get; set; }
	public BuildingGVO description { get;private set; }

	public RalroTix.Ui.UiHighlight mHighlight;

	private bool isUnlocked;

	public RalroTix.Ui.UiHighlight uiHighlight {
		get { return mHighlight; }
	}

	private UiHighlight mCachedUiHighlightBehaviour = null;
	protected override string prepareViewNotificationName {
		get { return "PREPARE_BUILDING_ITEM_VIEW"; }
	}

	public void setup() {
		isUnlocked = false;
	}
	
	public void update(BuildingGVO building) {
		this.description = building;
		
		// A positive efficiency shows a multiplier label. The "#.#" format drops a leading zero,
		// so 1.5 shows "1.5x" and 0.5 shows ".5x".
		if (building.productionChainEfficiency > 0f) {
			productionTime.SetActive(true);
			productionTimeLabel.text = building.productionChainEfficiency.ToString("#.#") + "x";
		} else {
			productionTime.SetActive(false);
		}
		
		// Icon names are the camel-case identifier converted to lower case.
		iconHolder.setIcon(StringUtil.camelCaseToLowerCase(building.iconIdentifier));
		spawnTriggerHolder.setup(building, building.iconIdentifier);
		updateLockStatus(BuildingItemView.isUnlocked(building, GameSettingsVO.getBuildingDefinitionVO(building.name)));
		updateUiHighlight();
	}

	private void updateUiHighlight() {
		// Ties the highlight entry to the building's name.
		mHighlight.name0 = this.description.name;
	}

	public void stopActiveUiHighlight() {
		var hl = getUiHighlightBehaviour();
		if (hasActiveHighlightItem(hl)) {
			hl.forceStopAllHighlightEffects();
		}
	}
	
	public void startActiveUiHighlight() {
		var hl = getUiHighlightBehaviour();
		if (hasActiveHighlightItem(hl)) {
			hl.forceStartAllHighlightEffects();
		}
	}
	
	private static bool hasActiveHighlightItem(UiHighlight hl) {
		return hl != null && hl.hasHighlightItem();
	}

	/// <summary>
	/// Finds the first UiHighlight among the children, inactive ones included, and caches it. If
	/// none is found the cached value stays null, so the search runs again on each call.
	/// </summary>
	private UiHighlight getUiHighlightBehaviour() {
		return mCachedUiHighlightBehaviour ?? (mCachedUiHighlightBehaviour
			= gameObject.GetComponentsInChildren(typeof(UiHighlight), true).firstOrDefault() as UiHighlight);
	}

	/// <summary>
	/// Only unlocked items get the highlight colour and the pulse; every item gets the enlarged
	/// icon. The pulse starts only when no pulse is already running (counter at or below zero).
	/// Setting the counter to int.MaxValue keeps it running until unhighlight clears the counter.
	/// </summary>
	public void highlight() {
		if (this.isUnlocked) {
			background.color = highlightColor;
			if (highlightFlashing <= 0) {
				highlightFlashing = int.MaxValue;
				RalroTix.E.startCoroutine(highlightFlashCoRoutine());				
			}
		}
		iconTransform.localScale = new Vector3(SELECTION_SCALE_FACTOR, SELECTION_SCALE_FACTOR,1f);
	}

	private int highlightFlashing = 0;
	private long flashingCounter;
	/// <summary>
	/// Each frame takes counter mod 100 as a fraction and folds values above 0.5 back down, giving
	/// a 1.0 to 1.5 to 1.0 scale wave every 100 frames. For example, counter 30 gives scale 1.3,
	/// and counter 70 gives 0.7, folded to 0.3, so also 1.3. The phase counter is never reset, so a
	/// new pulse continues from the old phase.
	/// </summary>
	private IEnumerator highlightFlashCoRoutine() {
		while (--highlightFlashing > 0) {
			++flashingCounter;
			long ticks = flashingCounter % 100;
			float flash = ticks / 100f;
			if (flash > 0.5f) {
				flash = 1f-flash;
			}
			if (iconTransform != null) {
				iconTransform.localScale = new Vector3(1f+flash, 1f+flash, 1f);
			}
			yield return null;
		}
		if (iconTransform != null) {
			iconTransform.localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// Zeroing the counter ends the running coroutine at its next check, which then restores the
	/// scale to one.
	/// </summary>
	public void unhighlight() {
		highlightFlashing = 0;
	
		if (this.isUnlocked) {
			background.color = availableColor;
		} else {
			background.color = notAvailableColor;
		}
		iconTransform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Unlocking also activates the icon, while locking does not hide it. The spawn trigger is
	/// disabled in both cases.
	/// </summary>
	private void updateLockStatus(bool isUnlocked) {
		if (isUnlocked) {
			this.isUnlocked = true;
			this.background.color = this.availableColor;
			this.notAvailableIndicator.deactivate();
			this.iconHolder.icon.activate();
		} else {
			this.isUnlocked = false;
			this.background.color = this.notAvailableColor;
			this.notAvailableIndicator.activate();
		}
		
		spawnTriggerHolder.disableTrigger();
	}
	
	/// <summary>
	/// itemController's parent must be a ProductionChainView, which setItems sets through
	/// setParent.
	/// </summary>
	public void OnClick() {
		itemController.getParent<ProductionChainView>().onItemSelected(description,spawnTriggerHolder);
	}
}
