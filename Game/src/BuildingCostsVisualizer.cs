/*
 * Shows a building's costs as one instantiated item per cost under itemsRoot, each with an icon
 * and a formatted amount. initialize creates the items; in update mode they are kept in mCosts.
 * updateCostsVisibility later shows them, recolours them and checks affordability against the
 * zone's goods container, repositioning the table when something changed. onFinish releases the
 * map and then destroys or deactivates the object. A static list shared by all instances records
 * the grid positions whose flyouts are active.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;
using com.alvoria.anno.map;
using AOT.Mediators;
using AOT.Gui;
using com.alvoria.util;
using System.Linq;
using RalroTix;
using UnityEngine;
using com.alvoria.anno;
using com.alvoria.anno.map;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.production;
using com.alvoria.anno.go;
using com.alvoria.anno.good;
using com.alvoria.anno.building;
using com.alvoria.anno.achievement;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.cost;

public class BuildingCostsVisualizer : MonoBehaviour
{
	//Constants
	private const int MAX_COST_FLYOUTS_CHECKED_FOR_OVERLAPPING = 8;
	/// <summary>
	/// Shared by every instance: the grid positions that currently have a cost flyout, capped at
	/// MAX_COST_FLYOUTS_CHECKED_FOR_OVERLAPPING entries. initialize fills it, onFinish removes one
	/// entry at a time, and isGridPositionCurrentlyBlocked queries it.
	/// </summary>
	public static List<int> mReferenceCounterGridPos = new List<int>();

	//Variables
	private Dictionary<CostEntryVO, GameObject> mCosts;
	private bool mShowAlways;

	private bool mDestroyOnFinish;

	private int mUseReferenceCounterGridPos;

	public Prefab elementItemPrefab;

	public Transform itemsRoot;

	public Color[] amountColors;

	private FloatingElementItem.FloatingElementColorTransforms mTextColorAfford;
	private FloatingElementItem.FloatingElementColorTransforms mTextColorNotAfford;

	public ZoneProxy zoneProxy {
		get { return global::com.alvoria.anno.gui.ApplicationFacade.getInstance().retrieveProxy ("ZoneProxy") as ZoneProxy; }
	}

	public GoodsContainerVO goodsContainerVO {
		get { return global::com.alvoria.anno.@global.ui.mComponentController.getFirstComponentData(global::com.alvoria.anno.components.ComponentTypes.GOODS_CONTAINER) as GoodsContainerVO; }
	}


	/// <summary>
	/// withAnimation picks the mode. Without it, items are tracked in mCosts, drawn white and can
	/// later be refreshed by updateCostsVisibility. With it, items are drawn once in the affordable
	/// colour and not tracked, so canUpdateCosts stays false after a first initialize. A grid
	/// position other than -1 is registered only while fewer than eight are held.
	/// </summary>
	public void initialize(List<CostEntryVO> costs, FloatingElementItem.FloatingElementColorTransforms textColorAfford, FloatingElementItem.FloatingElementColorTransforms textColorNotAfford, IScaleUpdateGetter scaleUpdateGetter, bool withAnimation = false, 
		bool showAlways = false, bool destroyOnFinish = false, int useReferenceCounterGridPos = -1) {
		mTextColorAfford = textColorAfford;
		mTextColorNotAfford = textColorNotAfford;
		mDestroyOnFinish = destroyOnFinish;
		mShowAlways = showAlways;
		mUseReferenceCounterGridPos = useReferenceCounterGridPos;
		bool needUpdate = !withAnimation;

		fillCostsTable (costs, needUpdate);

		if (scaleUpdateGetter != null) {
			setScaleUpdater (scaleUpdateGetter);
		}

		setAnimation (withAnimation);

		gameObject.SetActive (true);

		if (useReferenceCounterGridPos != -1) {
			if (mReferenceCounterGridPos.Count < MAX_COST_FLYOUTS_CHECKED_FOR_OVERLAPPING) {
				mReferenceCounterGridPos.Add (useReferenceCounterGridPos);
			}
		}
	}

	/// <summary>
	/// Destroys every tracked item object before clearing the map; onFinish, by contrast, only
	/// clears the references.
	/// </summary>
	public void empty() {
		if (mCosts != null) {
			foreach(KeyValuePair<CostEntryVO, GameObject> entry in mCosts) {
				GameObject gameObject = entry.Value;
				Destroy (gameObject);
			}

			mCosts.Clear ();
		}
	}

	private void setScaleUpdater(IScaleUpdateGetter scaleUpdateGetter) {
		ScaleUpdater[] scaleUpdaters = gameObject.GetComponentsInChildren<ScaleUpdater> ();
		for (int i = 0; i < scaleUpdaters.Length; i++) {
			scaleUpdaters[i].scaleUpdateGetter = scaleUpdateGetter;
		}
	}

	private void fillCostsTable(List<CostEntryVO> costs, bool needUpdate) {
		if (needUpdate) {
			if (mCosts == null) {
				mCosts = new Dictionary<CostEntryVO, GameObject> (costs.Count);
			} else {
				empty ();
			}
		}

		if (needUpdate) {
			instantiateAllCostItem (costs, FloatingElementItem.FloatingElementColorTransforms.White, needUpdate, getLastIndex(costs));
		} else {
			instantiateAllCostItem (costs, mTextColorAfford, needUpdate, getLastIndex(costs));
		}
	}

	/// <summary>
	/// Scans from the end for the last non-null entry with a positive amount, returning -1 if there
	/// is none or itemsRoot is null. For example, amounts 5, 0, 3, 0 give 2, and only the item
	/// built for index 2 triggers the table reposition.
	/// </summary>
	int getLastIndex(List<CostEntryVO> costs) {
		int lastIndex = -1;
		for (int i = costs.Count - 1; i >= 0 && lastIndex < 0; i--) {
			CostEntryVO costVO = costs [i];
			if (costVO != null && costVO.amount > 0 && !ReferenceEquals(itemsRoot, null) ) {
				lastIndex = i;
			}
		}
		return lastIndex;
	}

	void instantiateAllCostItem(List<CostEntryVO> costs, FloatingElementItem.FloatingElementColorTransforms textColor, bool needUpdate, int lastIndex) {
		for (int i = 0; i < costs.Count; i++) {
			CostEntryVO costVO = costs [i];
			if (costVO != null) {
				if (costVO.amount > 0 || needUpdate) { // we don't want to show costs when they have the value of 0, but we will have to update them even if 0 since they may grow later
					if (!ReferenceEquals(itemsRoot, null) ) {
						instantiateCostItem (costVO, textColor, needUpdate, i == lastIndex);
					}
				}
			}
		}
	}

	/// <summary>
	/// The work happens in the prefab instantiate callback: the item is tracked, given its icon and
	/// amount, and shown only when its amount is positive. Zero-cost items therefore exist but stay
	/// hidden until updateCostsVisibility sees them grow.
	/// </summary>
	void instantiateCostItem(CostEntryVO cost, FloatingElementItem.FloatingElementColorTransforms textColor, bool needUpdate, bool isLast) {
		elementItemPrefab.instantiate (itemsRoot, itemsRoot, delegate(GameObject handle) {
			if (needUpdate && mCosts != null) {
				// Dictionary.Add throws if the list holds the same CostEntryVO, or two equal ones,
				// twice.
				mCosts.Add(cost, handle);
			}

			setCostIcon(handle, cost);
			setCostAmount(handle, cost, textColor);
			if (cost.amount > 0) {
				handle.SetActive (true);
			} else {
				handle.SetActive (false);
			}

			if(isLast) {
				refresh();
			}
		}, null);
	}

	/// <summary>
	/// Expects the item to hold IconInformation/iconPlaceholder and adds nothing if either is
	/// missing. The icon prefab is named by the cost name converted with
	/// StringUtil.camelCaseToLowerCase.
	/// </summary>
	private void setCostIcon(GameObject handle, CostEntryVO cost) {
		Transform iconInformation = handle.transform.FindChild ("IconInformation");
		if (iconInformation != null) {
			Transform iconPlaceholder = iconInformation.FindChild ("iconPlaceholder");
			if (iconPlaceholder != null) {
				string costname = getCostName (cost);
				string lowerCaseName = StringUtil.camelCaseToLowerCase (costname);

				Prefab iconPrefab = new Prefab(lowerCaseName);
				iconPrefab.instantiate(iconPlaceholder, iconPlaceholder, null, null);
			}
		}
	}

	/// <summary>
	/// Returns null for any cost type not listed; goods names come from the good definition looked
	/// up by the cost id.
	/// </summary>
	private string getCostName(CostEntryVO cost) {
		string name = null;
		if (cost.type == CostType.COINS) {
			name = CostType.COINS.XMLName;
		} else if (cost.type == CostType.GOODS) {
			GoodDefinitionVO goodDefinitionVO = GameSettingsVO.getGoodDefinitionUsingId (cost.id);
			name = goodDefinitionVO.name;
		} else if (cost.type == CostType.HARDCURRENCY) {
			name = CostType.HARDCURRENCY.XMLName;
		} else if (cost.type == CostType.FREE) {
			name = cost.freeIconName;
		} else if (cost.type == CostType.XP) {
			name = CostType.XP.XMLName;
		}
		return name;
	}

	/// <summary>
	/// Returns true when the label text or colour changed. The colour enum value n selects
	/// amountColors[n-1], so 0 or a value above the array length leaves the colour as it is; for
	/// example, value 2 with three colours uses amountColors[1].
	/// </summary>
	private bool setCostAmount(GameObject handle, CostEntryVO cost, FloatingElementItem.FloatingElementColorTransforms textColor) {
		bool hasChanged = false;
		Transform resourceCostLabel = handle.transform.FindChild ("ResourceCosts");
		UILabel label = null;
		if (resourceCostLabel != null) {
			label = resourceCostLabel.GetComponent<UILabel> ();
		}

		if (label != null) {
			string textString = getCostAmountString (cost);
			hasChanged = label.text != textString;
			if (hasChanged) {
				label.text = textString;
			}

			int textColorInt = (int)textColor;
			if (amountColors != null && textColorInt > 0 && textColorInt <= amountColors.Length) {
				if (label.color != amountColors[textColorInt-1]) {
					label.color = amountColors[textColorInt-1];
					hasChanged = true;
				}
			}
		}

		return hasChanged;
	}

	private void setAnimation(bool withAnimation) {
		if (!ReferenceEquals (itemsRoot, null) && !ReferenceEquals (null, itemsRoot.gameObject)) {
			UITweener uiTweener = itemsRoot.gameObject.GetComponent<UITweener> ();
			if (uiTweener != null) {
				uiTweener.enabled = withAnimation;
			}
		}
	}

	/// <summary>
	/// FREE costs use freeText as given; the other listed types are formatted by LocaManager with a
	/// different second argument per type, and unlisted types give null.
	/// </summary>
	private string getCostAmountString(CostEntryVO cost) {
		string amountString = null;
		if (cost.type == CostType.COINS) {
			amountString = LocaManager.getInstance().formatAndScaleAbbreviatedNumber(cost.amount, 1);	
		} else if (cost.type == CostType.GOODS) {
			amountString = LocaManager.getInstance().formatAndScaleAbbreviatedNumber(cost.amount, 2);	
		} else if (cost.type == CostType.HARDCURRENCY) {
			amountString = LocaManager.getInstance().formatAndScaleAbbreviatedNumber(cost.amount, 3);	
		} else if (cost.type == CostType.FREE) {
			amountString = cost.freeText;
		} else if (cost.type == CostType.XP) {
			amountString = LocaManager.getInstance().formatAndScaleAbbreviatedNumber(cost.amount, 0);
		}
		return amountString;
	} 

	public bool canUpdateCosts() {
		return !(mCosts == null);
	}

	/// <summary>
	/// Returns true only if every tracked cost with a positive amount is affordable, and also
	/// returns true when nothing is tracked or nothing is above zero. An item is shown when
	/// mShowAlways is set or its cost can't be paid, and its label is recoloured to match.
	/// </summary>
	public bool updateCostsVisibility() {
		bool hasEnoughResources = true;
		if (mCosts != null) {
			bool hasBeenChanged = false;
			foreach(KeyValuePair<CostEntryVO, GameObject> entry in mCosts) {
				CostEntryVO costVO = entry.Key;
				if (costVO != null && costVO.amount > 0 && !ReferenceEquals(itemsRoot, null)) {
					bool isAffordable = zoneProxy.isCostAffordable(costVO, goodsContainerVO, 1);

					bool isEnabled = (mShowAlways || !isAffordable);
					GameObject handle = entry.Value;
					handle.SetActive(isEnabled);
					if(isEnabled) {
						// A changed label replays the item's scale tween and marks the table for a
						// single reposition after the loop.
						if (setCostAmount(handle, costVO, isAffordable ? mTextColorAfford : mTextColorNotAfford)) {
							hasBeenChanged = true;
							//trigger animation scale animation
							TweenScale tweenScale = handle.GetComponent<TweenScale>();
							if(tweenScale != null) {
								tweenScale.Reset();
								tweenScale.Play(true);
							}
						}
					}

					hasEnoughResources = hasEnoughResources && isAffordable;
				} else {
					// Null or zero-amount entries are hidden, and only an actual switch from
					// active counts as a change.
					GameObject handle = entry.Value;
					if(handle.activeSelf) {
						handle.SetActive(false);
						hasBeenChanged = true;
					}
				}
			}

			if (hasBeenChanged) {
				refresh();
			}
		} 

		return hasEnoughResources;
	}

	void refresh() {
		UITable grid = itemsRoot.gameObject.GetComponent<UITable>();
		if (grid != null) {
			grid.Reposition ();
		}
	}

	/// <summary>
	/// Clears and nulls mCosts, so canUpdateCosts returns false and updateCostsVisibility does
	/// nothing until initialize runs again. It also releases one registered copy of this instance's
	/// grid position.
	/// </summary>
	public void onFinish() {
		if (mCosts != null) {
			mCosts.Clear ();
			mCosts = null;
		}

		if (mUseReferenceCounterGridPos != -1) {
			for (int i = 0; i < mReferenceCounterGridPos.Count; i++) {
				if (mReferenceCounterGridPos [i] == mUseReferenceCounterGridPos) {
					mReferenceCounterGridPos.RemoveAt (i);
					break;
				}
			}
		}

		if (mDestroyOnFinish) {
			UnityEngine.Object.Destroy (gameObject);
		} else {
			gameObject.SetActive (false);
		}
	}

	public static bool isGridPositionCurrentlyBlocked(int _gridPos) {
		for (int i = 0; i < mReferenceCounterGridPos.Count; i++) {
			if (mReferenceCounterGridPos [i] == _gridPos) {
				return true;
			}
		}
		return false;
	}

}
