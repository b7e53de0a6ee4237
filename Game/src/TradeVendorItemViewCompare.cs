using System;
using System.Collections.Generic;

using com.alvoria.anno.gui.model.vo;

/// <summary>
/// Orders the offers of the vendor list by the chosen column, lowest first when sortUp, else
/// highest first. Offers without data go last.
/// </summary>
public class TradeVendorItemViewCompare : IComparer<TradeVendorItem>
{
	public enum SortMode { PRICE, AMOUNT, VENDOR, REMAINING_TIME }

	public SortMode sortMode = SortMode.PRICE;
	public bool sortUp = true;

	public int Compare(TradeVendorItem a, TradeVendorItem b)
	{
		TradeItemGVO x = a != null ? a.getDescription() : null;
		TradeItemGVO y = b != null ? b.getDescription() : null;
		if (x == null || y == null)
		{
			return (x == null ? 1 : 0) - (y == null ? 1 : 0);
		}
		int result;
		switch (sortMode)
		{
			case SortMode.AMOUNT:
				result = x.good.amount.CompareTo(y.good.amount);
				break;
			case SortMode.VENDOR:
				result = string.Compare(x.vendor, y.vendor, StringComparison.CurrentCultureIgnoreCase);
				break;
			case SortMode.REMAINING_TIME:
				result = x.expires.CompareTo(y.expires);
				break;
			default:
				result = x.price.CompareTo(y.price);
				break;
		}
		return sortUp ? result : -result;
	}
}
