/*
 * Holds a behavior kind, an entity id, an island id and a component type describing a location, on
 * top of ComponentVO state. The setters reject null enum values, mark the component modified only
 * when a value actually changes, and return the object as LocationBehaviorVO for chaining; the
 * matching properties route through them. writeExternal and readExternal move these fields after
 * the parent's in a fixed order, storing enum values by ordinal. duplicate builds a copy in three
 * ordered steps and marks it as duplicated.
 */
using FluorineFx.AMF3;
using flash;
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.quest.behavior
{
    public abstract class BaseLocationBehaviorVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// True only on objects produced by duplicate; isDuplicated reports it, and the building
        /// and ship subclasses set it the same way.
        /// </summary>
        protected bool duplicated = false;

        private BehaviorTypes _behaviorType;
        private int _locationEntityId;
        private int _locationIslandId;
        private ComponentTypes _locationType;

        protected BaseLocationBehaviorVO()
        {
        }

        /// <summary>
        /// A null argument throws ArgumentException before any state changes. If the field is still
        /// null, the new value is stored and flagged; otherwise it is stored and flagged only when
        /// Equals says it differs, so setting SHIP twice marks the object modified only once.
        /// </summary>
        public LocationBehaviorVO setBehaviorType(BehaviorTypes _behaviorType)
        {
            if (_behaviorType == null)
            {
                throw new System.ArgumentException("behaviorType cannot be null");
            }
            bool change = false;
            if (this._behaviorType == null)
            {
                if (_behaviorType != null)
                {
                    this._behaviorType = _behaviorType;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (change || !this._behaviorType.Equals(_behaviorType))
            {
                this._behaviorType = _behaviorType;
                setDirtyFlagFor_MODIFIED();
            }
            return (LocationBehaviorVO)this;
        }

        public BehaviorTypes behaviorType
        {
            get
            {
                return _behaviorType;
            }
            set
            {
                setBehaviorType(value);
            }
        }

        /// <summary>
        /// Plain integer compare: setting 42 over 42 leaves the dirty flag untouched, while setting
        /// 42 over 0 stores it and calls setDirtyFlagFor_MODIFIED.
        /// </summary>
        public LocationBehaviorVO setLocationEntityId(int _locationEntityId)
        {
            bool change = false;
            if (this._locationEntityId != _locationEntityId)
            {
                this._locationEntityId = _locationEntityId;
                setDirtyFlagFor_MODIFIED();
            }
            return (LocationBehaviorVO)this;
        }

        public int locationEntityId
        {
            get
            {
                return _locationEntityId;
            }
            set
            {
                setLocationEntityId(value);
            }
        }

        /// <summary>
        /// Same change rule as setLocationEntityId, applied to the island id.
        /// </summary>
        public LocationBehaviorVO setLocationIslandId(int _locationIslandId)
        {
            bool change = false;
            if (this._locationIslandId != _locationIslandId)
            {
                this._locationIslandId = _locationIslandId;
                setDirtyFlagFor_MODIFIED();
            }
            return (LocationBehaviorVO)this;
        }

        public int locationIslandId
        {
            get
            {
                return _locationIslandId;
            }
            set
            {
                setLocationIslandId(value);
            }
        }

        /// <summary>
        /// Same null check and change test as setBehaviorType, applied to the component type.
        /// </summary>
        public LocationBehaviorVO setLocationType(ComponentTypes _locationType)
        {
            if (_locationType == null)
            {
                throw new System.ArgumentException("locationType cannot be null");
            }
            bool change = false;
            if (this._locationType == null)
            {
                if (_locationType != null)
                {
                    this._locationType = _locationType;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (change || !this._locationType.Equals(_locationType))
            {
                this._locationType = _locationType;
                setDirtyFlagFor_MODIFIED();
            }
            return (LocationBehaviorVO)this;
        }

        public ComponentTypes locationType
        {
            get
            {
                return _locationType;
            }
            set
            {
                setLocationType(value);
            }
        }

        /// <summary>
        /// Both enum fields are checked before base.writeExternal runs, so a null aborts with
        /// ArgumentException before this object writes anything. The order written is: parent
        /// fields, behaviorType ordinal, entity id, island id, locationType ordinal. For BUILDING
        /// on entity 12 and island 3, the ints are 1, 12, 3, then the type's ordinal.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (_behaviorType == null)
            {
                throw new System.ArgumentException("behaviorType cannot be null");
            }
            if (_locationType == null)
            {
                throw new System.ArgumentException("locationType cannot be null");
            }
            base.writeExternal(output);
            output.writeInt(_behaviorType.ordinal);
            output.writeInt(_locationEntityId);
            output.writeInt(_locationIslandId);
            output.writeInt(_locationType.ordinal);
        }

        /// <summary>
        /// Reads back in exactly the write order. Ordinals go through byOrdinal, so an ordinal with
        /// no constant, such as 5 for BehaviorTypes, throws ArgumentException. Fields are assigned
        /// directly, so reading does not set the dirty flag.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            _behaviorType = BehaviorTypes.byOrdinal(input.readInt());
            _locationEntityId = input.readInt();
            _locationIslandId = input.readInt();
            _locationType = ComponentTypes.byOrdinal(input.readInt());
        }

        public override string toString()
        {
            return "LocationBehaviorVO [super=" + base.toString() + ", behaviorType=" + _behaviorType + ", locationEntityId=" + _locationEntityId + ", locationIslandId=" + _locationIslandId + ", locationType=" + _locationType + "]";
        }

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Besides the parent's check, requires the same runtime type and then compares all four
        /// fields, treating two null enum fields as equal.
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
            BaseLocationBehaviorVO other = (BaseLocationBehaviorVO)obj;
            if (_behaviorType == null)
            {
                if (other._behaviorType != null)
                {
                    return false;
                }
            }
            else if (!_behaviorType.Equals(other._behaviorType))
            {
                return false;
            }
            if (_locationEntityId != other._locationEntityId)
            {
                return false;
            }
            if (_locationIslandId != other._locationIslandId)
            {
                return false;
            }
            if (_locationType == null)
            {
                if (other._locationType != null)
                {
                    return false;
                }
            }
            else if (!_locationType.Equals(other._locationType))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Delegates to the parent alone; the four fields here do not feed the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// These helpers are thin wrappers that pass nullable and dynamic values to
        /// SerializationUtils for use in subclass serialization.
        /// </summary>
        protected bool writeNullableObject(object value, IDataOutput output)
        {
            return SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(IDataInput input)
        {
            return SerializationUtils.readNullableObject(input);
        }

        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(IDataInput input)
        {
            return SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// Instantiates LocationBehaviorVO through InstantiationUtil, sets duplicated, then runs
        /// initializeDuplicate, duplicateValues and duplicateSubclassValues; the hook runs last so
        /// subclass copying sees all inherited fields in place.
        /// </summary>
        public override VODynamicType duplicate()
        {
            LocationBehaviorVO duplicate = (LocationBehaviorVO)InstantiationUtil.Instantiate(typeof(LocationBehaviorVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        /// <summary>
        /// Copies the parent's state first, then the four fields by assignment; the enum values are
        /// singletons whose duplicate returns themselves, so sharing them loses nothing.
        /// </summary>
        protected void duplicateValues(LocationBehaviorVO duplicate)
        {
            base.duplicateValues(duplicate);

            duplicate._behaviorType = this._behaviorType;
            duplicate._locationEntityId = this._locationEntityId;
            duplicate._locationIslandId = this._locationIslandId;
            duplicate._locationType = this._locationType;
        }

        protected void initializeDuplicate(LocationBehaviorVO duplicate)
        {
        }

        /// <summary>
        /// Empty virtual hook for subclasses that add fields of their own.
        /// </summary>
        protected virtual void duplicateSubclassValues(LocationBehaviorVO duplicate)
        {
        }

        /// <summary>
        /// Reports LocationBehaviorVO rather than this abstract base.
        /// </summary>
        public override System.Type serializationType()
        {
            return typeof(LocationBehaviorVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
