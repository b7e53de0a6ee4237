/*
 * Holds one GoodVO per good definition in a vector indexed by definition id. The vector is filled
 * with zero amounts at construction, and readExternal updates it from AMF3 data. getAmount,
 * getGoodUsingID and getGoodVO all index that vector directly, so ids must be below
 * GameSettingsVO.goodsAmounts.
 */
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.good
{
    public class GoodsContainerVO : BaseGoodsContainerVO, FluorineFx.AMF3.IExternalizable
    {
        /// <summary>
        /// Slot i holds the good whose definition id is i; slots with no matching definition stay
        /// null.
        /// </summary>
        internal flash.Vector<GoodVO> mGoodsVector = new flash.Vector<GoodVO>();

        public GoodsContainerVO()
        {
            GoodDefinitionVO goodDefinition = null;
            // The length is set first so that assigning by id lands in place. For example, with
            // goodsAmounts 5, ids 0 to 4 are valid.
            mGoodsVector.Length = GameSettingsVO.goodsAmounts;
            flash.ValuesEnumerator<object> definitions = flash.Object.GetForEachEnumerator(GameSettingsVO.getGoodDefinitions());
            while (flash.Object.GetValueFromEnumerator(ref definitions, ref goodDefinition))
            {
                GoodVO good = new GoodVO();
                good.amount = 0;
                good.id = goodDefinition.id;
                good.goodDefinition = goodDefinition;
                good.name = goodDefinition.name;
                mGoodsVector[goodDefinition.id] = good;
            }
        }

        public double goodStatsTimeInterval
        {
            get
            {
                // Always returns 0.
                return 0;
            }
        }

        public virtual double getAmount(int _id)
        {
            return mGoodsVector[_id].amount;
        }

        public virtual GoodVO getGoodUsingID(int _id)
        {
            return mGoodsVector[_id];
        }

        public virtual GoodVO getGoodVO(string _goodName)
        {
            GoodDefinitionVO goodDefinition = GameSettingsVO.getGoodDefinitionUsingName(_goodName);
            if (goodDefinition != null)
            {
                return mGoodsVector[goodDefinition.id];
            }
            // An unknown name gives null instead of an index lookup.
            return null;
        }

        public virtual flash.Vector<GoodVO> getGoodsList()
        {
            // Returns the internal vector itself, so changes to it change this container.
            return mGoodsVector;
        }

        public override void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            GoodDefinitionVO goodDefinition = null;
            base.readExternal(input);
            flash.ValuesEnumerator<object> definitions = flash.Object.GetForEachEnumerator(GameSettingsVO.getGoodDefinitions());
            while (flash.Object.GetValueFromEnumerator(ref definitions, ref goodDefinition))
            {
                // Copies only the amounts from goodsEntries, which base.readExternal fills. The
                // same GoodVO objects are kept, so anything holding them sees the new amounts.
                mGoodsVector[goodDefinition.id].amount = goodsEntries[goodDefinition.id].amount;
            }
        }
    }
}
