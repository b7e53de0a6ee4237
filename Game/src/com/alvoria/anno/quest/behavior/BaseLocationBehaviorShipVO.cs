/*
 * Abstract base for the ship location behavior value object. It carries no fields beyond those it
 * inherits, so serialization, equality and hashing all pass straight to the parent. duplicate
 * creates a LocationBehaviorShipVO through InstantiationUtil and marks it as a copy. It then runs
 * initializeDuplicate, duplicateValues and duplicateSubclassValues in order, so inherited fields
 * land before the subclass hook.
 */
using FluorineFx.AMF3;
using flash;
using System;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.quest.behavior
{
    public abstract class BaseLocationBehaviorShipVO : LocationBehaviorVO, IExternalizable, Duplicable, VODynamicType
    {
        protected BaseLocationBehaviorShipVO()
        {
        }

        /// <summary>
        /// Appends nothing to the parent's fields, which keeps write and read symmetric.
        /// </summary>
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
            return "LocationBehaviorShipVO [super=" + base.toString() + ", ]";
        }

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// After base.Equals, only the exact runtime type is rechecked; no ship-specific fields
        /// take part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            if (GetType() != obj.GetType())
            {
                return false;
            }
            BaseLocationBehaviorShipVO other = (BaseLocationBehaviorShipVO)obj;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override VODynamicType duplicate()
        {
            LocationBehaviorShipVO duplicate = (LocationBehaviorShipVO)InstantiationUtil.Instantiate(typeof(LocationBehaviorShipVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        /// <summary>
        /// Calls the parent's duplication steps directly through base, copying the inherited
        /// behavior and location fields into the new ship object.
        /// </summary>
        protected void duplicateValues(LocationBehaviorShipVO duplicate)
        {
            base.initializeDuplicate(duplicate);
            base.duplicateValues(duplicate);
            base.duplicateSubclassValues(duplicate);
        }

        protected void initializeDuplicate(LocationBehaviorShipVO duplicate)
        {
        }

        /// <summary>
        /// Empty virtual hook for subclasses that add their own fields; it runs after the inherited
        /// values are copied.
        /// </summary>
        protected virtual void duplicateSubclassValues(LocationBehaviorShipVO duplicate)
        {
        }

        /// <summary>
        /// Reports the concrete LocationBehaviorShipVO type instead of this abstract one.
        /// </summary>
        public override System.Type serializationType()
        {
            return typeof(LocationBehaviorShipVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
