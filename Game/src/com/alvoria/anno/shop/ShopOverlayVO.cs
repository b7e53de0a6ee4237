/*
 * Shop overlay object serialized exactly as BaseShopOverlayVO, since both AMF3 methods only call
 * the base versions.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.shop
{
    public class ShopOverlayVO : BaseShopOverlayVO
	{
		public ShopOverlayVO()
		{
			return;
		}

        public override void writeExternal(IDataOutput output)
        {
            base.writeExternal(output);
        }

        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
        }
	}
}
