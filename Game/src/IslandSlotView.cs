/*
 * A Unity view for one island slot in a table: update receives an IslandGVO and fills the name,
 * island-size icon and fertility items, and it picks which view-mode child to show from the slot
 * state. It keeps a ship icon for ships docked at the colonized island's home port. updateShips
 * runs every frame from Update, and also after update and after isHidden changes. Selection
 * toggles a lowlight sprite and fills the cost or unlock-requirement labels. Clicks are forwarded
 * to the parent IslandSlotTableView, or the hard-currency shop is requested when rubies fall
 * short.
 */
using System.Collections.Generic;
using AOT;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using static com.alvoria.anno.@global;
using com.alvoria.anno.population;
using com.alvoria.anno.ship;
using RalroTix.Util;
using UnityEngine;

public class IslandSlotView : MonoBehaviour, IItemView<IslandGVO>
{
	[System.Serializable]
	public class FertilityItemHolder : AOT.Views.Util.ItemHolder<CostItemView, string>
	{
	}

	public UILabel nameLabel;

	public UISpriteBase lowlight;

	public UISpriteBase islandIcon;

	public FertilityItemHolder fertilities;

	public Transform routeAnchor;

	public Transform shipsAnchor;

	public UILabel numShipsLabel;

	public TweenTrigger showInfoTweenTrigger;

	public UILabel buyCosts;

	public UILabel unlockRequirements;

	public UILabel unlockCosts;

	public UISpriteBase unlockRequirementSprite;

	public GameObject selectionSprite;

	private GameObject mShip;

	private ShipSize mShipSize;

	private bool mIsHidden;

	public GameObject[] viewModes;

	public Color labelColor;

	public Color nonAffordableLabelColor;

	private IslandGVO mIsland;

	public int slotIndex
	{
		get
		{
			return island.position;
		}
	}

	/// <summary>
	/// The setter reads mIsland.slotState, so an island must be assigned before isHidden is set. It
	/// reapplies the view mode and ship visibility at once.
	/// </summary>
	public bool isHidden
	{
		get
		{
			return mIsHidden;
		}
		set
		{
			mIsHidden = value;
			setViewState(mIsland, mIsland.slotState);
			updateShips();
		}
	}

	public IslandGVO island
	{
		get
		{
			return mIsland;
		}
		set
		{
			mIsland = value;
		}
	}

	public ItemController itemController { get; set; }

	private RubyMediator rubyMediator
	{
		get
		{
			return (RubyMediator)ApplicationFacade.instance.retrieveMediator("RubyMediator");
		}
	}

	public void Update()
	{
		updateShips();
	}

	public void showRoutes(bool show)
	{
		routeAnchor.gameObject.SetActive(show);
	}

	private static ShipController shipController
	{
		get
		{
			if (com.alvoria.anno.@global.ui != null)
			{
				return com.alvoria.anno.@global.ui.mShipController;
			}
			return null;
		}
	}

	/// <summary>
	/// True only when the ship belongs to this island, the island is COLONIZED, and the ship is
	/// waiting at, entering or leaving its home garage.
	/// </summary>
	private bool shipIsAtHome(ShipVO ship)
	{
		bool result = false;
		if (ship.islandId == island.id && island.slotState == IslandScreenDefines.SlotState.COLONIZED)
		{
			result = ship.state == ShipState.WAITING_AT_HOME_PORT || ship.state == ShipState.ENTERING_GARAGE || ship.state == ShipState.LEAVING_GARAGE;
		}
		return result;
	}

	/// <summary>
	/// Counts home ships and returns the size with the highest persistId. For example, home ships
	/// with persistIds 1, 3 and 2 give numShips 3 and the size with persistId 3. With no
	/// controller, no ship list or no qualifying ship, it returns null and numShips stays 0.
	/// </summary>
	private ShipSize getMaxShipSizeAtHome(out int numShips)
	{
		ShipSize result = null;
		numShips = 0;
		if (shipController != null && shipController.mShips_vector != null)
		{
			List<Ship> internalList = shipController.mShips_vector.getInternalList();
			for (int i = 0; i < internalList.Count; i++)
			{
				Ship ship = internalList[i];
				if (shipIsAtHome(ship.mShipVO))
				{
					numShips++;
					if (result == null || result.persistId < ship.mShipDefinition.size.persistId)
					{
						result = ship.mShipDefinition.size;
					}
				}
			}
		}
		return result;
	}

	private bool hasShipDisplay()
	{
		return !object.ReferenceEquals(mShip, null);
	}

	/// <summary>
	/// mShip is assigned only inside the instantiate callback, so hasShipDisplay stays false until
	/// that callback runs.
	/// </summary>
	private void instanciateShipPrefabs(Prefab shipPrefab)
	{
		if (!object.ReferenceEquals(shipsAnchor, null) && shipPrefab != null)
		{
			shipPrefab.instantiate(shipsAnchor, shipsAnchor, delegate(GameObject handle)
			{
				mShip = handle;
			}, null);
		}
	}

	private void removeShip()
	{
		if (hasShipDisplay())
		{
			Object.Destroy(mShip);
			mShip = null;
		}
	}

	public void updateShips()
	{
		int numShips = 0;
		ShipSize maxShipSizeAtHome = getMaxShipSizeAtHome(out numShips);
		// Clearing mShipSize makes the next docked ship always build a fresh icon, even one of the
		// previous size.
		if (numShips == 0)
		{
			removeShip();
			mShipSize = null;
			if (!object.ReferenceEquals(shipsAnchor, null))
			{
				shipsAnchor.gameObject.SetActive(false);
			}
		}
		else
		{
			if (!object.ReferenceEquals(shipsAnchor, null))
			{
				// The anchor is hidden while the slot is hidden, but the count and icon are still
				// kept current.
				shipsAnchor.gameObject.SetActive(!mIsHidden);
			}
			if (!object.ReferenceEquals(numShipsLabel, null))
			{
				numShipsLabel.text = string.Empty + numShips;
			}
			// The icon is destroyed and rebuilt only when the largest docked size changes, so the
			// per-frame call normally does no instantiation.
			if (maxShipSizeAtHome != mShipSize)
			{
				removeShip();
				instanciateShipPrefabs(Ship.getShipIconPrefab(maxShipSizeAtHome));
				mShipSize = maxShipSizeAtHome;
			}
		}
	}

	public IslandSlotTableView parent
	{
		get
		{
			return itemController.getParent<IslandSlotTableView>();
		}
	}

	public bool canBeBought
	{
		get
		{
			// Both buying and unlocking are priced by instantBuyCost and compared against the
			// current hard-currency balance.
			return rubyMediator.hardCurrency >= island.instantBuyCost;
		}
	}

	public void setup()
	{
	}

	public void update(IslandGVO island)
	{
		// mIsland is stored first because setViewState, updateShips and the later label code read
		// it.
		mIsland = island;
		// The holder object is renamed to the slot position, e.g. "3".
		itemController.holder.name = island.position.ToString();
		IslandScreenDefines.SlotState slotState = island.slotState;
		setViewState(island, slotState);
		setName(LocaManager.instance.getOptionalLocalizedIslandName(island.name));
		setSize((IslandScreenDefines.IslandSize)island.size);
		fertilities.setItems(island.fertilitiesList.getInternalList());
		updateShips();
		this.activate(false, false);
	}

	/// <summary>
	/// A BUYABLE slot without firstBuyItem, or an UNLOCKABLE one without firstUnlockItem, is drawn
	/// as LOCKED. Only the displayed mode changes; island.slotState is left as it is.
	/// </summary>
	private void setViewState(IslandGVO island, IslandScreenDefines.SlotState slotState)
	{
		if (slotState == IslandScreenDefines.SlotState.BUYABLE && !island.firstBuyItem)
		{
			slotState = IslandScreenDefines.SlotState.LOCKED;
		}
		if (slotState == IslandScreenDefines.SlotState.UNLOCKABLE && !island.firstUnlockItem)
		{
			slotState = IslandScreenDefines.SlotState.LOCKED;
		}
		setState(slotState);
	}

	public void select()
	{
		itemController.getParent<IslandSlotTableView>().nullCheckedSelectItem(this);
	}

	public void onSelect()
	{
		highlight();
		updateSlotStateSpecificText();
	}

	/// <summary>
	/// Other slot states leave the cost and requirement labels untouched.
	/// </summary>
	private void updateSlotStateSpecificText()
	{
		IslandScreenDefines.SlotState slotState = island.slotState;
		if (slotState == IslandScreenDefines.SlotState.BUYABLE)
		{
			updateCostLabel(buyCosts);
		}
		else if (slotState == IslandScreenDefines.SlotState.UNLOCKABLE)
		{
			updateUnlockableSlotState();
		}
	}

	private void updateUnlockableSlotState()
	{
		updateCostLabel(unlockCosts);
		IntermediateDefinitionVO unlock = island.unlock;
		// The requirement is shown only for a nonzero baseCivLevel. For example, amount 5 yields
		// "5 " followed by the singular or plural localized label for that level.
		unlockRequirements.enabled = 0 != unlock.baseCivLevel;
		if (unlockRequirements.enabled)
		{
			string civLevelName = GameSettingsVO.getCivLevelName(unlock.baseCivLevel);
			if (civLevelName != null)
			{
				unlockRequirements.text = string.Format("{0} {1}", unlock.amount, LocaManager.getInstance().getSingularPluralString("LAB", civLevelName, unlock.amount));
				// Level names without a mapped sprite fall back to the Peasant icon.
				unlockRequirementSprite.spriteName = spriteNameForLevel(civLevelName) ?? spriteNameForLevel("Peasant");
			}
		}
	}

	private static string spriteNameForLevel(string type)
	{
		switch (type)
		{
		case "Peasant":
			return "icon_avatar_20";
		case "Citizen":
			return "icon_avatar_19";
		case "Patrician":
			return "icon_avatar_21";
		case "Nobleman":
			return "icon_avatar_22";
		default:
			return null;
		}
	}

	private void updateCostLabel(UILabel label)
	{
		label.text = LocaManager.getInstance().formatAndScaleThousandsNumber(island.instantBuyCost, 0);
		label.color = getLabelColorForRequiredRubies();
	}

	private Color getLabelColorForRequiredRubies()
	{
		// Cost labels turn nonAffordableLabelColor when the balance is below the cost.
		return (!canBeBought) ? nonAffordableLabelColor : labelColor;
	}

	public void onDeselect()
	{
		unhighlight();
	}

	private void highlight()
	{
		// Highlighting means hiding the lowlight overlay; onDeselect re-enables it.
		lowlight.disable();
	}

	private void unhighlight()
	{
		lowlight.enable();
	}

	private void refresh()
	{
		update(island);
	}

	private void setName(string name)
	{
		nameLabel.text = name;
	}

	private void setState(IslandScreenDefines.IslandState state)
	{
		setState(IslandScreenView.slotStateFromIslandState(state));
	}

	private void setState(IslandScreenDefines.SlotState state)
	{
		// viewModes is indexed by the SlotState integer value. The matching child is activated and
		// all others are deactivated; while hidden, none are active.
		for (int i = 0; i < viewModes.Length; i++)
		{
			viewModes[i].SetActive(i == (int)state && !mIsHidden);
		}
	}

	private void setSize(IslandScreenDefines.IslandSize size)
	{
		// The sprite name array is indexed by the IslandSize integer value.
		islandIcon.spriteName = IslandScreenDefines.islandSpriteNames[(int)size];
		islandIcon.MakePixelPerfect();
	}

	public void onUnlockClicked()
	{
		// When unaffordable, nothing is sent to the parent, and the shop is opened through
		// tryShowHardCurrencyShop.
		if (canBeBought)
		{
			parent.onUnlockClicked(this);
		}
		else
		{
			KillSwitches.tryShowHardCurrencyShop();
		}
	}

	public void onPurchaseClicked()
	{
		if (canBeBought)
		{
			parent.onPurchaseClicked(this);
		}
		else
		{
			KillSwitches.tryShowHardCurrencyShop();
		}
	}

	public void onUnlockedSlotClicked()
	{
		parent.onUnlockedSlotClicked(this);
	}

	public void onShipClick(GameObject g)
	{
		parent.onShipClicked();
	}

	public void showInfo()
	{
		if (!object.ReferenceEquals(showInfoTweenTrigger, null))
		{
			showInfoTweenTrigger.triggerPlayAll();
		}
	}

	public void onGotoIslandClicked()
	{
		if (island != null)
		{
			parent.onGotoIslandClicked(this);
		}
	}
}
