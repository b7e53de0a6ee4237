using System;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.achievement
{

    /// <summary>
    /// Base Class for Running Achievement Item Description.
    /// </summary>
    public abstract class BaseRunningAchievementItemVO : ItemDescriptionVO, IExternalizable, Duplicable, VODynamicType
    {

        /// <summary>
        /// Default empty constructor for serialization.
        /// </summary>
        protected BaseRunningAchievementItemVO() : base()
        {
        }

        /// <summary>
        /// Writes the object attributes of this {@code BaseRunningAchievementItemVO} instance.
        /// <p>
        /// Date and UUID attributes are always serialized as string for performance and compatibility reasons.
        /// </summary>
        /// <param name="output"> for writing attributes.
        /// </param>
        /// <seealso cref= com.alvoria.anno.item.ItemDescriptionVO#writeExternal(FluorineFx.AMF3.IDataOutput) </seealso>
        public override void writeExternal(IDataOutput output)
        {
            // Adds no fields; the wire format is exactly that of ItemDescriptionVO.
            base.writeExternal(output);
        }


        /// <summary>
        /// Reads the object attributes of this {@code BaseRunningAchievementItemVO} instance.
        /// </summary>
        /// <param name="input"> for reading attributes
        /// </param>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
        }


        /// <summary>
        /// Returns a string representation for this {@code BaseRunningAchievementItemVO} instance.
        /// </summary>
        /// <returns> the string representation </returns>
        public override String toString()
        {
            // The trailing ", ]" is kept as is so the text stays uniform with the other VOs.
            return "RunningAchievementItemVO [super=" + base.toString() + ", ]";
        }



        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Returns whether an object equals this {@code BaseRunningAchievementItemVO} instance.
        /// </summary>
        /// <returns> <code>true</code> if the object equals this {@code ComponentVO} instance or
        ///         <code>false</code> otherwise </returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // The base comparison runs first; this class adds no fields, so the type check is its
            // only extra rule.
            if (!base.Equals(obj))
            {
                return false;
            }

            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns a view model duplicate of this {@code VODynamicType} instance.
        /// </summary>
        /// <returns> the duplicate
        /// </returns>
        /// <seealso cref= Duplicable </seealso>
        public override VODynamicType duplicate()
        {
            // Always builds a RunningAchievementItemVO, whatever the runtime subclass.
            RunningAchievementItemVO duplicate = (RunningAchievementItemVO)InstantiationUtil.Instantiate(typeof(RunningAchievementItemVO));
            // Set before the copy hooks run, so they already see the duplicate as duplicated.
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Calls the base hooks in the order initialize, values, subclass values so the inherited
        /// copy runs in full.
        /// </summary>
        protected void duplicateValues(RunningAchievementItemVO duplicate)
        {
            base.initializeDuplicate(duplicate);
            base.duplicateValues(duplicate);
            base.duplicateSubclassValues(duplicate);
        }

        protected void initializeDuplicate(RunningAchievementItemVO duplicate)
        {
        }

        /// <summary>
        /// Copies the current value of each attribute of this subclass instance to the given duplicate instance of this subclass.
        /// </summary>
        /// <param name="duplicate"> the instance to copy the values to.
        /// </param>
        protected virtual void duplicateSubclassValues(RunningAchievementItemVO duplicate)
        {
            // does nothing, override when needed
        }

        /// <summary>
        /// Returns the actual type of this instance. This method is needed to avoid wrong type mappings at serialization
        /// if a client does not transfer type information as meta data.
        /// </summary>
        /// <returns> the actual type </returns>
        /// <seealso cref= com.alvoria.anno.serialization.Typable </seealso>
        public override Type serializationType()
        {
            // Reports RunningAchievementItemVO so the serializer maps the stream to this type
            // without metadata.
            return typeof(RunningAchievementItemVO);
        }


        /// <summary>
        /// Checks if this instance is duplicated.
        /// </summary>
        /// <returns> {@code true} if this object is duplicated, {@code false} otherwise
        /// </returns>
        /// <seealso cref= Duplicable </seealso>
        public override bool isDuplicated()
        {
            return this.duplicated;
        }
    }
}
