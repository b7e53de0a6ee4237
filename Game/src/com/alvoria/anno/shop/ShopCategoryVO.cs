/*
 * Shop subcategory that serializes as its base class and converts into a display category of type
 * SUBCATEGORY.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.gui.model.vo;

namespace com.alvoria.anno.shop
{
    public class ShopCategoryVO : BaseShopCategoryVO
	{
		public ShopCategoryVO()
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
		/// Copies name and sortIndex and stores overlay ids by position, so a repeated position
		/// keeps the last id, while tmpOverlays gets every overlay; ShopCategoryContainerVO
		/// overrides this to add subcategories.
		/// </summary>
		public virtual ShopCategoryGVO convertToGVO()
		{
			ShopCategoryGVO categoryGVO = null;
			categoryGVO = new ShopCategoryGVO();
			categoryGVO.name = name;
			categoryGVO.type = ShopCategoryType.SUBCATEGORY;
			foreach (ShopOverlayRefVO overlay in overlays)
            {
                categoryGVO.overlays[overlay.position] = overlay.id;
                categoryGVO.tmpOverlays.addItem(overlay);
            }
			categoryGVO.sortIndex = sortIndex;
			return categoryGVO;
		}
	}
}
