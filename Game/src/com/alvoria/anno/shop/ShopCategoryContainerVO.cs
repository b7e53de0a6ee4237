/*
 * Shop category container that serializes as its base class and converts itself into a display
 * category marked CATEGORY.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.gui.model.vo;

namespace com.alvoria.anno.shop
{
    public class ShopCategoryContainerVO : BaseShopCategoryContainerVO
	{
		public ShopCategoryContainerVO()
		{
			return;
		}

		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
			return;
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			return;
		}

		/// <summary>
		/// Each subcategory is converted by its own convertToGVO. Overlay ids are stored by
		/// position, so a later overlay at a repeated position replaces the earlier id, while
		/// tmpOverlays keeps every overlay. No sortIndex is copied here.
		/// </summary>
		public override ShopCategoryGVO convertToGVO()
		{
			ShopCategoryGVO categoryGVO = null;
			categoryGVO = new ShopCategoryGVO();
			categoryGVO.name = name;
			categoryGVO.type = ShopCategoryType.CATEGORY;
			

            foreach (ShopCategoryVO subCategory in subCategories)
            {
                categoryGVO.subCategories.addItem(subCategory.convertToGVO());
            }
            foreach (ShopOverlayRefVO overlay in overlays)
            {
                categoryGVO.overlays[overlay.position] = overlay.id;
                categoryGVO.tmpOverlays.addItem(overlay);
            }
			return categoryGVO;
		}
	}
}
