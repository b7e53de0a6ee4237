namespace com.alvoria.anno.shop {
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.utils;
	using com.alvoria.anno.gui.view.game.vo;

	public class ShopItemVO : BaseShopItemVO {

		/// <summary>
		/// The score ShopProxy.getShowcaseItems gives the item and sorts by; not serialised.
		/// </summary>
		public int mShowcaseValue;

		/// <summary>
		/// The item as the shop views show it. Its categories map each category name to the item's
		/// sort index there; its limit is the item definition's, -1 for unlimited.
		/// </summary>
		public ShopItemGVO convertToGVO() {
			ShopItemGVO shopItemGVO = new ShopItemGVO();
			shopItemGVO.itemId = id;
			shopItemGVO.name = name;
			shopItemGVO.iconName = displayIcon;
			shopItemGVO.quality = itemQuality;
			shopItemGVO.purchaseable = purchaseable;
			shopItemGVO.playerLevel = playerLevel;
			shopItemGVO.intermediateLevel = intermediateLevel;
			if (itemDescriptions != null) {
				shopItemGVO.itemDescriptions = ItemGVO.createFromDescription(itemDescriptions);
				shopItemGVO.ignoringTheLimit = itemDescriptions.ignoreLimit;
				int limit = itemDescriptions.data.getItemDefinition().limit;
				shopItemGVO.limit = limit < 0 ? -1 : limit;
			}
			foreach (CategoryRefVO categoryRef in categoryRefs) {
				shopItemGVO.categories[categoryRef.name] = categoryRef.sortIndex;
			}
			if (costs != null) {
				shopItemGVO.cost = CostUtil.toArrayCollection(costs.list);
			}
			return shopItemGVO;
		}
	}
}
