using AOT;
using RalroTix;
using FluorineFx.AMF3;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.good {
	public class GoodVO : BaseGoodVO, IExternalizable {

        private GoodDefinitionVO mGoodDefinition;

	    public GoodStatsVO goodStatsVO;

        public static GoodVO createGood(string _name, int _amount) {
            GoodVO newGoodVO = null;

            newGoodVO = new GoodVO();
            newGoodVO.mGoodDefinition = GameSettingsVO.getGoodDefinitionUsingName(_name);
            if (newGoodVO.mGoodDefinition == null) {
                newGoodVO.mGoodDefinition = new GoodDefinitionVO();
                newGoodVO.mGoodDefinition.name = _name;
                newGoodVO.mGoodDefinition.id = -1;
            }
            newGoodVO.id = newGoodVO.mGoodDefinition.id;
            newGoodVO.amount = _amount;
            return newGoodVO;
        }

        public GoodVO() {
        }

        public new string name {
            get {
                if (mGoodDefinition == null) {
                    // Lazy lookup by id, used when the object was built without going through
                    // createGood or readExternal.
                    mGoodDefinition = GameSettingsVO.getGoodDefinitionUsingId(id);
                }

                return this.mGoodDefinition.name;
            }
            set {
                // empty setter, should not be used
            }
        }

        public GoodDefinitionVO goodDefinition {
            get {
                return mGoodDefinition;
            }
            set {
                if ( value != null) {
                    id = value.id;
                } else {
                    // A null definition sets id to -1, the same id createGood gives an unknown
                    // name.
                    id = -1;
                }

                mGoodDefinition = value;
            }
        }

        public override void readExternal(IDataInput input) {
            base.readExternal(input);
            mGoodDefinition = GameSettingsVO.getGoodDefinitionUsingId(id);
        }
    }
}
