using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.dailyloginreward
{
    /**
    * This is an abstract base class. Do not instantiate objects with this type.
    * 
    * Use the concrete class <code>DailyLoginRewardItemVO</code> instead.
    */
    public abstract class BaseDailyLoginRewardItemVO : ItemDescriptionVO, IExternalizable, Duplicable, VODynamicType
    {
        protected BaseDailyLoginRewardItemVO()
        {
        }

        /* Methods to implement the IExternalizable interface */
        public override void writeExternal(IDataOutput output)
        {
            base.writeExternal(output);
        }

        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
        }

        public override string toString()
        {
            // The trailing ", " before "]" appears because this class adds no fields of its own.
            return "DailyLoginRewardItemVO [" + "super=" + base.toString() + ", " + "]";
        }

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            // Base item fields are compared before the type check; both must pass for equality.
            if (!base.Equals(obj))
            {
                return false;
            }
            if (GetType() != obj.GetType())
                return false;
            return true;
        }

        /* Overriding the following methods in the inheriting classes should be considered causing subtle
           errors when using ValudObjects. */
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // This method has to make sure that invariants of the value object maintain the same,
        // even when duplicated
        public override VODynamicType duplicate()
        {
            // The copy is always a DailyLoginRewardItemVO; the duplicated flag is inherited from
            // ItemDescriptionVO.
            DailyLoginRewardItemVO duplicate = (DailyLoginRewardItemVO)InstantiationUtil.Instantiate(typeof(DailyLoginRewardItemVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(DailyLoginRewardItemVO duplicate)
        {
            // Delegates the whole copy to the ItemDescriptionVO steps, in the same init, values,
            // subclass order that duplicate() uses.
            base.initializeDuplicate(duplicate);
            base.duplicateValues(duplicate);
            base.duplicateSubclassValues(duplicate);
        }

        // This method is used to duplicate objects before the fields are filled with content
        protected void initializeDuplicate(DailyLoginRewardItemVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(DailyLoginRewardItemVO duplicate)
        {
        }

        public override System.Type serializationType()
        {
            return typeof(DailyLoginRewardItemVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
