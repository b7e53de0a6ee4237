using AOT.Views;
using AOT.Views.Util;

using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;

using UnityEngine;

/// <summary>
/// One offer in the vendor list of the trading screen: who sells, how much, at what price and
/// until when. A click chooses the offer.
/// </summary>
public class TradeVendorItemView : MonoBehaviour, IItemView<TradeItemGVO>
{
	public UILabel vendorName;
	public UILabel amount;
	public UILabel price;
	public UILabel remaining;
	public PlayerAvatarPortrait avatarPortrait;

	public ItemController itemController { get; set; }

	public TradeItemGVO tradeItem { get; private set; }

	private PlayerTradingScreenView parent
	{
		get { return itemController.getParent<PlayerTradingScreenView>(); }
	}

	public void setup()
	{
	}

	public void update(TradeItemGVO description)
	{
		tradeItem = description;
		LocaManager lm = LocaManager.getInstance();
		vendorName.text = description.vendor;
		amount.text = lm.formatAndScaleAbbreviatedNumber(description.good.amount, 2);
		price.text = lm.formatAndScaleAbbreviatedNumber(description.price, 1);
		if (remaining != null)
		{
			remaining.text = lm.formatDuration(description.expires, 0);
		}
		if (avatarPortrait != null)
		{
			// A positive npcTradeId marks an NPC vendor, shown by name.
			if (description.npcTradeId > 0)
			{
				avatarPortrait.updateNpc(description.vendor);
			}
			else
			{
				avatarPortrait.update(description.vendorInfo);
			}
		}
	}

	public void resetVendorTexture()
	{
		if (avatarPortrait != null)
		{
			avatarPortrait.resetTexture();
		}
	}

	public void OnClick()
	{
		parent.onClicked(this);
	}
}
