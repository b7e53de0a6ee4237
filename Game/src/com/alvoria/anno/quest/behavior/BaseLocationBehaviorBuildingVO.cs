/*
 * Abstract base for the building location behavior value object. It adds no fields of its own, so
 * serialization, equality and hashing defer wholly to the parent type. Its duplicate creates a
 * LocationBehaviorBuildingVO through InstantiationUtil and flags it as a copy. It then runs
 * initializeDuplicate, duplicateValues and duplicateSubclassValues in that order, so inherited
 * fields are copied before any subclass hook runs.
 */
using FluorineFx.AMF3;
using flash;
using System;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.quest.behavior
{
    public abstract class BaseLocationBehaviorBuildingVO : LocationBehaviorVO, IExternalizable, Duplicable, VODynamicType
    {
        protected BaseLocationBehaviorBuildingVO()
        {
        }

        /// <summary>
        /// Writes nothing beyond the parent's fields, and readExternal likewise only delegates,
        /// which keeps the stream layout aligned with the parent's.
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
            return "LocationBehaviorBuildingVO [super=" + base.toString() + ", ]";
        }

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Once base.Equals accepts, only the exact runtime type is checked again, so two instances
        /// with equal inherited fields are equal.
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
            BaseLocationBehaviorBuildingVO other = (BaseLocationBehaviorBuildingVO)obj;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override VODynamicType duplicate()
        {
            LocationBehaviorBuildingVO duplicate = (LocationBehaviorBuildingVO)InstantiationUtil.Instantiate(typeof(LocationBehaviorBuildingVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        /// <summary>
        /// Calls the parent's three duplication steps directly through base, which fills the new
        /// object with the inherited state.
        /// </summary>
        protected void duplicateValues(LocationBehaviorBuildingVO duplicate)
        {
            base.initializeDuplicate(duplicate);
            base.duplicateValues(duplicate);
            base.duplicateSubclassValues(duplicate);
        }

        protected void initializeDuplicate(LocationBehaviorBuildingVO duplicate)
        {
        }

        /// <summary>
        /// Empty virtual hook; a subclass overrides it to copy its own fields after this level's
        /// values are in place.
        /// </summary>
        protected virtual void duplicateSubclassValues(LocationBehaviorBuildingVO duplicate)
        {
        }

        /// <summary>
        /// Reports the concrete LocationBehaviorBuildingVO type instead of this abstract one.
        /// </summary>
        public override System.Type serializationType()
        {
            return typeof(LocationBehaviorBuildingVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
