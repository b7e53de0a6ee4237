using AOT.Views;
using AOT.Views.Util;

using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;

using UnityEngine;

/// <summary>
/// One ship of the trading screen's ship list: name, capacity and travel time. A click sends the
/// ship for the trade.
/// </summary>
public class TradeShipItemView : MonoBehaviour, IItemView<ShipGVO>
{
	public UILabel shipName;
	public UILabel capacity;
	public UILabel travelTime;
	public IconHolder iconHolder;

	public ItemController itemController { get; set; }

	public ShipGVO shipItem { get; private set; }

	private PlayerTradingScreenView parent
	{
		get { return itemController.getParent<PlayerTradingScreenView>(); }
	}

	public void setup()
	{
	}

	public void update(ShipGVO description)
	{
		shipItem = description;
		shipName.text = description.name;
		if (capacity != null)
		{
			capacity.text = LocaManager.getInstance().formatAndScaleAbbreviatedNumber(description.capacity, 2);
		}
		if (travelTime != null)
		{
			travelTime.text = LocaManager.getInstance().formatDuration(description.travelTime * 1000, 0);
		}
		if (iconHolder != null && description.size != null)
		{
			iconHolder.setIcon(description.size.name);
		}
	}

	public void OnClick()
	{
		parent.onClicked(this);
	}
}
