/*
 * Abstract base for the haunted building location behavior, derived from the building behavior. It
 * declares no fields, so writeExternal, readExternal, Equals and GetHashCode all defer to
 * LocationBehaviorBuildingVO. duplicate builds a LocationBehaviorHauntedBuildingVO through
 * InstantiationUtil and sets its duplicated flag. It then runs the initialize, value-copy and
 * subclass-hook steps in that order.
 */
using FluorineFx.AMF3;
using flash;
using System;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.quest.behavior
{
    public abstract class BaseLocationBehaviorHauntedBuildingVO : LocationBehaviorBuildingVO, IExternalizable, Duplicable, VODynamicType
    {
        protected BaseLocationBehaviorHauntedBuildingVO()
        {
        }

        /// <summary>
        /// Adds no data after the parent's, so the stream layout matches the building behavior's
        /// exactly and readExternal must stay a pure delegate too.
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
            return "LocationBehaviorHauntedBuildingVO [super=" + base.toString() + ", ]";
        }

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Equality rests on base.Equals plus an exact runtime type check, so a haunted and a plain
        /// building behavior with the same fields are not equal.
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
            BaseLocationBehaviorHauntedBuildingVO other = (BaseLocationBehaviorHauntedBuildingVO)obj;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override VODynamicType duplicate()
        {
            LocationBehaviorHauntedBuildingVO duplicate = (LocationBehaviorHauntedBuildingVO)InstantiationUtil.Instantiate(typeof(LocationBehaviorHauntedBuildingVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        /// <summary>
        /// Runs the building level's three duplication steps through base, so all inherited state
        /// reaches the copy before this level's hook.
        /// </summary>
        protected void duplicateValues(LocationBehaviorHauntedBuildingVO duplicate)
        {
            base.initializeDuplicate(duplicate);
            base.duplicateValues(duplicate);
            base.duplicateSubclassValues(duplicate);
        }

        protected void initializeDuplicate(LocationBehaviorHauntedBuildingVO duplicate)
        {
        }

        /// <summary>
        /// Empty virtual hook for subclasses that add fields; it runs last in duplicate.
        /// </summary>
        protected virtual void duplicateSubclassValues(LocationBehaviorHauntedBuildingVO duplicate)
        {
        }

        /// <summary>
        /// Reports the concrete LocationBehaviorHauntedBuildingVO type rather than this abstract
        /// base.
        /// </summary>
        public override System.Type serializationType()
        {
            return typeof(LocationBehaviorHauntedBuildingVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
