namespace com.alvoria.anno.shop {
	using com.alvoria.anno.gui.model.vo;

	public class ShopCategoryDefinitionVO : BaseShopCategoryDefinitionVO {

		/// <summary>
		/// The category as the shop views show it, with its sub categories converted in their
		/// stored order and marked as such.
		/// </summary>
		public ShopCategoryGVO convertToGVO() {
			ShopCategoryGVO categoryGVO = new ShopCategoryGVO();
			categoryGVO.name = name;
			categoryGVO.type = ShopCategoryType.CATEGORY;
			categoryGVO.sortIndex = sortIndex;
			if (subCategories != null) {
				foreach (ShopCategoryDefinitionVO subCategory in subCategories) {
					ShopCategoryGVO subCategoryGVO = subCategory.convertToGVO();
					subCategoryGVO.type = ShopCategoryType.SUBCATEGORY;
					categoryGVO.subCategories.addItem(subCategoryGVO);
				}
			}
			return categoryGVO;
		}
	}
}
