/*
 * Shows one cargo entry as an icon and an amount, filled either from a cost description or from a
 * market house item. Clicks and long presses are forwarded to a parent RouteWizardView when the
 * item controller's parent is one, with the long press flagged as a large decrement.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.util;
using UnityEngine;

public class CargoItemView : MonoBehaviour, IItemView<CostDescription>, IItemView<MarketHouseItemGVO>
{
	public BoxCollider itemCollider;

	public IconHolder iconHolder;

	public UILabel amountLabel;

	public ItemController itemController
	{
		get;
		set;
	}

	public int goodId
	{
		get;
		private set;
	}

	public void setup()
	{
		// -1 marks no good; only the market-house update sets a real id, and the cost update
		// leaves it unchanged.
		goodId = -1;
	}

	public void update(CostDescription description)
	{
		setAmount(description.cost);
		setIconAndUpdateClipping(description.icon);
		this.activate<CostDescription>(true, false);
	}

	public void setAmount(int amount)
	{
		amountLabel.setIntText(amount);
	}

	public void update(MarketHouseItemGVO description)
	{
		amountLabel.setGoodsText(description.amount);
		// The icon prefab name is the resource name converted from camel case to lower case.
		setIconAndUpdateClipping(new Prefab(StringUtil.camelCaseToLowerCase(description.resource)));
		goodId = description.id;
		this.activate<MarketHouseItemGVO>(true, false);
	}

	private void setIconAndUpdateClipping(Prefab prefab)
	{
		iconHolder.setIcon(prefab, null);
		// After an icon change, a clipped mesh among the children is refreshed so its clipping
		// matches the new icon.
		ClippedMeshBase componentInChildren = GetComponentInChildren<ClippedMeshBase>();
		if (componentInChildren != null)
		{
			componentInChildren.refreshState();
		}
	}

	/// <summary>
	/// Yields null when the parent isn't a TParent, which handleRouteWizardViewNotification checks
	/// for.
	/// </summary>
	private TParent getSafeParentOrDefault<TParent>() where TParent : class
	{
		return itemController.getParent<object>() as TParent;
	}

	public void OnClick()
	{
		handleRouteWizardViewNotification(false);
	}

	private void handleRouteWizardViewNotification(bool largeDecrement)
	{
		RouteWizardView safeParentOrDefault = this.getSafeParentOrDefault<RouteWizardView>();
		if (null != safeParentOrDefault)
		{
			safeParentOrDefault.onCargoItemClicked(this, largeDecrement);
		}
	}

	public void OnLongPress()
	{
		handleRouteWizardViewNotification(true);
	}
}
