/*
 * Copies a banner's id, linkType, slot, source and target into a new Banner object.
 */
namespace com.alvoria.anno.shop {
	public class ShopBannerVO : BaseShopBannerVO {

		public Banner convertToGVO() {
			Banner banner = new Banner();
			banner.id = id;
			banner.linkType = linkType;
			banner.slot = slot;
			banner.source = source;
			banner.target = target;
			return banner;
		}
	}
}
