/*
 * Holds the shared state of a timed task component and moves it to and from an AMF3 stream. That
 * state is an actor id, a definition id, a processing mode, a next-update time and double
 * timestamps for the loop, state and total spans. Each setter compares the new value with the
 * stored one and calls setDirtyFlagFor_MODIFIED only when it differs, then returns the instance as
 * GenericTaskVO so calls can be chained; the properties route through the same setters.
 * writeExternal and readExternal keep one identical field order, with the ComponentVO base data
 * first. duplicate builds a fresh GenericTaskVO, deep-copies the actor id and marks the copy as
 * duplicated.
 */
using FluorineFx.AMF3;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.entity;

namespace com.alvoria.anno.task
{
    public abstract class BaseGenericTaskVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Replaces the actor id and marks the component modified when the value differs. _changed
        /// is true for a null argument, or for a duplicated id that is not the very object already
        /// held, so such an id is stored even when Equals finds it equal to the current one.
        /// Example: current id X, argument an equal but distinct duplicate of X, so it is stored
        /// and the dirty flag is set. With no current id a null argument does nothing; with one, it
        /// clears the field.
        /// </summary>
        public GenericTaskVO setActorId(UniqueEntityId _actorId)
        {
            bool _changed = false;
            _changed = _actorId == null
                || _actorId.isDuplicated() && !(ReferenceEquals(_actorId, this._actorId));
            if (this._actorId == null)
            {
                if (_actorId != null)
                {
                    this._actorId = _actorId;
                    this.setDirtyFlagFor_MODIFIED();
                }
            }
            else if (_changed || !this._actorId.Equals(_actorId))
            {
                this._actorId = _actorId;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public UniqueEntityId actorId
        {
            get { return this._actorId; }
            set { this.setActorId(value); }
        }

        public GenericTaskVO setDefinitionId(int _definitionId)
        {
            bool _changed = false;
            
            if (this._definitionId != _definitionId)
            {
                this._definitionId = _definitionId;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public int definitionId
        {
            get { return this._definitionId; }
            set { this.setDefinitionId(value); }
        }

        public GenericTaskVO setLoopEndTime(double _loopEndTime)
        {
            bool _changed = false;
            
            // Doubles are compared exactly, so any change, however small, marks the component
            // modified, while setting the same value again leaves the flag untouched.
            if (this._loopEndTime != _loopEndTime)
            {
                this._loopEndTime = _loopEndTime;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public double loopEndTime
        {
            get { return this._loopEndTime; }
            set { this.setLoopEndTime(value); }
        }

        public GenericTaskVO setLoopStartTime(double _loopStartTime)
        {
            bool _changed = false;
            
            if (this._loopStartTime != _loopStartTime)
            {
                this._loopStartTime = _loopStartTime;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public double loopStartTime
        {
            get { return this._loopStartTime; }
            set { this.setLoopStartTime(value); }
        }

        public GenericTaskVO setNextUpdate(double _nextUpdate)
        {
            bool _changed = false;
            
            if (this._nextUpdate != _nextUpdate)
            {
                this._nextUpdate = _nextUpdate;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public double nextUpdate
        {
            get { return this._nextUpdate; }
            set { this.setNextUpdate(value); }
        }

        /// <summary>
        /// Null is rejected up front, so when the field is still unset the argument is always
        /// stored. The dirty flag is raised only when the new value is not Equals the current one.
        /// </summary>
        public GenericTaskVO setProcessing(TaskProcessing _processing)
        {
            if (_processing == null)
            {
                throw new System.ArgumentException("processing cannot be null");
            }
            bool _changed = false;
            if (this._processing == null)
            {
                if (_processing != null)
                {
                    this._processing = _processing;
                    this.setDirtyFlagFor_MODIFIED();
                }
            }
            else if (_changed || !this._processing.Equals(_processing))
            {
                this._processing = _processing;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public TaskProcessing processing
        {
            get { return this._processing; }
            set { this.setProcessing(value); }
        }

        public GenericTaskVO setStateDuration(double _stateDuration)
        {
            bool _changed = false;
            
            if (this._stateDuration != _stateDuration)
            {
                this._stateDuration = _stateDuration;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public double stateDuration
        {
            get { return this._stateDuration; }
            set { this.setStateDuration(value); }
        }

        public GenericTaskVO setStateStartTime(double _stateStartTime)
        {
            bool _changed = false;
            
            if (this._stateStartTime != _stateStartTime)
            {
                this._stateStartTime = _stateStartTime;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public double stateStartTime
        {
            get { return this._stateStartTime; }
            set { this.setStateStartTime(value); }
        }

        public GenericTaskVO setTotalEndTime(double _totalEndTime)
        {
            bool _changed = false;
            
            if (this._totalEndTime != _totalEndTime)
            {
                this._totalEndTime = _totalEndTime;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public double totalEndTime
        {
            get { return this._totalEndTime; }
            set { this.setTotalEndTime(value); }
        }

        public GenericTaskVO setTotalStartTime(double _totalStartTime)
        {
            bool _changed = false;
            
            if (this._totalStartTime != _totalStartTime)
            {
                this._totalStartTime = _totalStartTime;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (GenericTaskVO)this;
        }

        public double totalStartTime
        {
            get { return this._totalStartTime; }
            set { this.setTotalStartTime(value); }
        }

        /// <summary>
        /// May be null; it is the only field written with a presence marker.
        /// </summary>
        private UniqueEntityId _actorId;
        private int _definitionId;
        private double _loopEndTime;
        private double _loopStartTime;
        private double _nextUpdate;
        /// <summary>
        /// Has no initial value, so it starts null and writeExternal throws until setProcessing or
        /// readExternal assigns it.
        /// </summary>
        private TaskProcessing _processing;
        private double _stateDuration;
        private double _stateStartTime;
        private double _totalEndTime;
        private double _totalStartTime;
        /// <summary>
        /// Set to true only on the copy made by duplicate; isDuplicated exposes it.
        /// </summary>
        protected bool duplicated = false;

        protected BaseGenericTaskVO()
        {}

        /// <summary>
        /// Writes the base component data, then the actor id and then the remaining fields. The
        /// actor id goes out as a presence marker, a short class identifier, a component header
        /// when the factory reports a component class, and its own fields. After it come the
        /// definition id, three doubles, the processing ordinal as an int and four more doubles. A
        /// missing processing value throws before any bytes are written.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (this._processing == null)
            {
                throw new System.ArgumentException("processing cannot be null");
            }
            base.writeExternal(output);
            if (this.writeNullableObject(this._actorId, output))
            {
                // The class identifier lets the reader pick how to rebuild the object, so it must
                // precede the body.
                short actorIdClassId = ComponentVO.serializationFactory.getClassIdentifier(this._actorId);
                output.writeShort(actorIdClassId);
                if (ComponentVO.serializationFactory.isComponent(actorIdClassId))
                {
                    ((ComponentVO)(object)this._actorId).writeComponentHeader(output);
                }
                this._actorId.writeExternal(output);
            }
            output.writeInt(this._definitionId);
            output.writeDouble(this._loopEndTime);
            output.writeDouble(this._loopStartTime);
            output.writeDouble(this._nextUpdate);
            output.writeInt(this._processing.ordinal);
            output.writeDouble(this._stateDuration);
            output.writeDouble(this._stateStartTime);
            output.writeDouble(this._totalEndTime);
            output.writeDouble(this._totalStartTime);
        }

        /// <summary>
        /// Mirrors writeExternal field for field, so any change to the order on one side must be
        /// made on the other. Fields are assigned directly, so reading raises no dirty flag.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            // When the marker says no actor id follows, _actorId is not assigned and keeps
            // whatever value it had.
            if (this.readNullableObject(input))
            {
                short actorIdClassId = input.readShort();
                // Component classes are rebuilt by readComponent, which consumes their header, and
                // others are just instantiated; in both cases readExternal then fills the fields.
                if (ComponentVO.serializationFactory.isComponent(actorIdClassId))
                {
                    this._actorId = (UniqueEntityId)(object)ComponentVO.serializationFactory.readComponent(input, actorIdClassId);
                }
                else 
                {
                    this._actorId = (UniqueEntityId)(object)ComponentVO.serializationFactory.instantiate(actorIdClassId);
                }
                ((IExternalizable)this._actorId).readExternal(input);
            }
            _definitionId = input.readInt();

            this._loopEndTime = input.readDouble();
            
            this._loopStartTime = input.readDouble();
            
            this._nextUpdate = input.readDouble();
            // Processing travels as its ordinal, so the TaskProcessing numbering must match
            // between writer and reader.
            this._processing = TaskProcessing.byOrdinal(input.readInt());

            this._stateDuration = input.readDouble();
            
            this._stateStartTime = input.readDouble();
            
            this._totalEndTime = input.readDouble();
            
            this._totalStartTime = input.readDouble();
        }

        public override string toString()
        {
            return "GenericTaskVO [super=" + base.toString() + ", actorId=" + this._actorId + ", definitionId=" + this._definitionId + ", loopEndTime=" + this._loopEndTime + ", loopStartTime=" + this._loopStartTime + ", nextUpdate=" + this._nextUpdate + ", processing=" + this._processing + ", stateDuration=" + this._stateDuration + ", stateStartTime=" + this._stateStartTime + ", totalEndTime=" + this._totalEndTime + ", totalStartTime=" + this._totalStartTime + "]";
        }

        public override bool equals(object obj)
        {
            return this.Equals(obj);
        }

        /// <summary>
        /// Equal only when the base parts are equal, the runtime types match exactly and every
        /// field of this class matches. The null checks let two absent actor ids compare equal, and
        /// the boxed definitionId comparison gives the same result as ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null)
                return false;
            if (!base.Equals(obj))
                return false;
            if (this.GetType() != obj.GetType())
                return false;
            BaseGenericTaskVO other = (BaseGenericTaskVO) obj;
            if (this._actorId == null)
            {
                if (other._actorId != null)
                    return false;
            }
            else if (!this._actorId.Equals(other._actorId))
                return false;
            if (!System.Object.Equals(this._definitionId, other._definitionId))
                return false;
            if (this._loopEndTime != other._loopEndTime)
                return false;
            if (this._loopStartTime != other._loopStartTime)
                return false;
            if (this._nextUpdate != other._nextUpdate)
                return false;
            if (this._processing == null)
            {
                if (other._processing != null)
                    return false;
            }
            else if (!this._processing.Equals(other._processing))
                return false;
            if (this._stateDuration != other._stateDuration)
                return false;
            if (this._stateStartTime != other._stateStartTime)
                return false;
            if (this._totalEndTime != other._totalEndTime)
                return false;
            if (this._totalStartTime != other._totalStartTime)
                return false;
            return true;
        }

        /// <summary>
        /// The hash comes from the base class only, so objects that differ only in this class's
        /// fields share a hash code, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Delegates to SerializationUtils; the boolean result tells the caller whether the object
        /// body follows in the stream.
        /// </summary>
        protected bool writeNullableObject(object value, IDataOutput output)
        {
            return SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(IDataInput input)
        {
            return SerializationUtils.readNullableObject(input);
        }

        protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
            SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(IDataInput input) {
            return SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// Builds the copy as a GenericTaskVO through InstantiationUtil and flags it duplicated. It
        /// then runs the initializeDuplicate hook, copies the fields and finally calls the virtual
        /// duplicateSubclassValues so subclasses can copy their own state.
        /// </summary>
        public override VODynamicType duplicate()
        {
            GenericTaskVO duplicate = (GenericTaskVO) InstantiationUtil.Instantiate(typeof(GenericTaskVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(GenericTaskVO duplicate)
        {
            base.duplicateValues(duplicate);
            // The actor id is deep-copied through its own duplicate, while processing and the
            // numbers are copied as they are.
            if (this._actorId != null)
                duplicate._actorId = (UniqueEntityId)(object) this._actorId.duplicate();
            duplicate._definitionId = this._definitionId;
            duplicate._loopEndTime = this._loopEndTime;
            duplicate._loopStartTime = this._loopStartTime;
            duplicate._nextUpdate = this._nextUpdate;
            duplicate._processing = this._processing;
            duplicate._stateDuration = this._stateDuration;
            duplicate._stateStartTime = this._stateStartTime;
            duplicate._totalEndTime = this._totalEndTime;
            duplicate._totalStartTime = this._totalStartTime;
        }

        protected void initializeDuplicate(GenericTaskVO duplicate)
        {}

        /// <summary>
        /// Empty hook that subclasses override to copy fields this class does not know.
        /// </summary>
        protected virtual void duplicateSubclassValues(GenericTaskVO duplicate)
        {}

        /// <summary>
        /// Reports GenericTaskVO rather than this abstract base as the type used for serialization.
        /// </summary>
        public override System.Type serializationType()
        {
            return typeof(GenericTaskVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
