/*
 * Comparison delegate for two ShopItemGVO values and a field array, returning an int.
 */
using System;
using com.alvoria.anno.gui.model.vo;

namespace flash
{
	public delegate int SortShopItemFunction(ShopItemGVO a, ShopItemGVO b, Array fields);
}
