using AOT.Views.Util;

using com.alvoria.anno.gui.model.vo;

/// <summary>
/// An offer of the vendor list; its view exists only while the offer is in sight.
/// </summary>
public class TradeVendorItem : Item<TradeVendorItemView, TradeItemGVO>
{
	public void resetVendorTexture()
	{
		if (view != null)
		{
			view.resetVendorTexture();
		}
	}
}
