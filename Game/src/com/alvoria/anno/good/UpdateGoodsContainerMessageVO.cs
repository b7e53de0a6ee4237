/*
 * Decodes a goods update from AMF3, applies it to the container of the entity it names, and then
 * asks GoodsProxy to refresh. The read order is fixed: an int that is discarded, the entity
 * number, the maximum amount, and then pairs of a byte id and a double amount until an id of 0.
 */
using com.alvoria.anno.gui.model;

namespace com.alvoria.anno.good
{
    public sealed class UpdateGoodsContainerMessageVO : BaseUpdateGoodsContainerMessageVO
    {
        public UpdateGoodsContainerMessageVO()
        {
        }

        public override void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            input.readInt();
            double entityNr = input.readDouble();
            double maxAmount = input.readDouble();
            GoodsContainerVO goodsContainer = (GoodsContainerVO)@global.ui.mComponentController.getComponentDataForEntityNr((int)entityNr);
            flash.Vector<GoodVO> goods = goodsContainer != null ? goodsContainer.mGoodsVector : null;
            if (goodsContainer != null)
            {
                goodsContainer.maxAmount = maxAmount;
            }
            // The whole stream is read even when no container is found, which keeps reading
            // aligned. Id 0 ends the list, so good 0 is never updated here.
            while (true)
            {
                int goodId = input.readByte();
                if (goodId == 0)
                {
                    break;
                }
                double amount = input.readDouble();
                // Negative ids, ids of Length or more, and empty slots are skipped, but their
                // amounts have already been consumed.
                if (goods != null && goodId > 0 && goodId < goods.Length && goods[goodId] != null)
                {
                    goods[goodId].amount = amount;
                }
            }
            if (goodsContainer == null)
            {
                return;
            }
            GoodsProxy goodsProxy = GoodsProxy.getInstance();
            if (goodsProxy != null)
            {
                goodsProxy.updateGoods(goodsContainer);
            }
        }
    }
}
