/*
 * Carries a request to start a task and serializes it to and from AMF3 through the shared
 * SerializationFactory. It holds a required actor id, an optional dynamic property object and an
 * integer task id. Unlike the component classes it has no dirty tracking, so setters only assign
 * and return the instance as StartTaskMessage for chaining. Writing and reading rely on one fixed
 * order: actor id without a presence marker, props with one, then task id. duplicate deep-copies
 * both object fields into a new StartTaskMessage flagged as duplicated.
 */
using FluorineFx.AMF3;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.entity;

namespace com.alvoria.anno.task
{
    public abstract class BaseStartTaskMessage : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Each access returns SerializationFactory.INSTANCE, which maps objects to short class
        /// identifiers and back.
        /// </summary>
        protected static SerializationFactory serializationFactory
        {
            get {return SerializationFactory.INSTANCE;}
        }

        /// <summary>
        /// Null is rejected, matching writeExternal's demand for an actor id. A duplicated id that
        /// is a different object from the current one replaces it even when Equals finds them
        /// equal.
        /// </summary>
        public StartTaskMessage setActorId(UniqueEntityId _actorId)
        {
            if (_actorId == null)
            {
                throw new System.ArgumentException("actorId cannot be null");
            }
            bool _changed = false;
            _changed = _actorId.isDuplicated() && !(ReferenceEquals(_actorId, this._actorId));
            if (this._actorId == null)
            {
                if (_actorId != null)
                {
                    this._actorId = _actorId;
                }
            }
            else if (_changed || !this._actorId.Equals(_actorId))
            {
                this._actorId = _actorId;
            }
            return (StartTaskMessage)this;
        }

        public UniqueEntityId actorId
        {
            get { return this._actorId; }
            set { this.setActorId(value); }
        }

        /// <summary>
        /// Null is allowed here. When props are already set, a null argument counts as changed and
        /// clears the field; when they are unset, it is ignored. Example: with props P held,
        /// setProps(null) leaves props null.
        /// </summary>
        public StartTaskMessage setProps(VODynamicType _props)
        {
            bool _changed = false;
            _changed = _props == null 
                || _props.isDuplicated() && !(ReferenceEquals(_props, this._props));
            if (this._props == null)
            {
                if (_props != null)
                {
                    this._props = _props;
                }
            }
            else if (_changed || !this._props.Equals(_props))
            {
                this._props = _props;
            }
            return (StartTaskMessage)this;
        }

        public VODynamicType props
        {
            get { return this._props; }
            set { this.setProps(value); }
        }

        public StartTaskMessage setTaskId(int _taskId)
        {
            bool _changed = false;
            
            if (this._taskId != _taskId)
            {
                this._taskId = _taskId;
            }
            return (StartTaskMessage)this;
        }

        public int taskId
        {
            get { return this._taskId; }
            set { this.setTaskId(value); }
        }

        private UniqueEntityId _actorId;
        private VODynamicType _props;
        private int _taskId;
        protected bool duplicated = false;

        protected BaseStartTaskMessage()
        {}

        /// <summary>
        /// The actor id is written as class identifier, optional component header and body with no
        /// presence marker, because it can never be absent. Props get a marker first, since they
        /// may be null.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            if (this._actorId == null)
            {
                throw new System.ArgumentException("actorId cannot be null");
            }
            short classIdactorId = serializationFactory.getClassIdentifier(this._actorId);
            output.writeShort(classIdactorId);
            if (serializationFactory.isComponent(classIdactorId))
            {
                ((ComponentVO)(object)this._actorId).writeComponentHeader(output);
            }
            this._actorId.writeExternal(output);
            if (this.writeNullableObject(this._props, output))
            {
                short classIdprops = serializationFactory.getClassIdentifier(this._props);
                output.writeShort(classIdprops);
                if (serializationFactory.isComponent(classIdprops))
                {
                    ((ComponentVO)(object)this._props).writeComponentHeader(output);
                }
                this._props.writeExternal(output);
            }
            output.writeInt(this._taskId);
        }

        /// <summary>
        /// Reads in writeExternal's order. The actor id comes first with no marker, so its class
        /// identifier is the first short in the stream.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            short classIdactorId = input.readShort();
            if (serializationFactory.isComponent(classIdactorId))
            {
                this._actorId = (UniqueEntityId)(object)serializationFactory.readComponent(input, classIdactorId);
            }
            else 
            {
                this._actorId = (UniqueEntityId)(object)serializationFactory.instantiate(classIdactorId);
            }
            ((IExternalizable)this._actorId).readExternal(input);
            // When no props follow, _props keeps its previous value.
            if (this.readNullableObject(input))
            {
                short classIdprops = input.readShort();
                if (serializationFactory.isComponent(classIdprops))
                {
                    this._props = serializationFactory.readComponent(input, classIdprops);
                }
                else 
                {
                    this._props = serializationFactory.instantiate(classIdprops);
                }
                this._props.readExternal(input);
            }
            _taskId = input.readInt();
        }

        public virtual string toString()
        {
            return "StartTaskMessage [actorId=" + this._actorId + ", props=" + this._props + ", taskId=" + this._taskId + "]";
        }

        public virtual bool equals(object obj)
        {
            return this.Equals(obj);
        }

        /// <summary>
        /// Two messages are equal when their runtime types match and actor id, props and task id
        /// are all equal, with null matching null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null)
                return false;
            if (this.GetType() != obj.GetType())
                return false;
            BaseStartTaskMessage other = (BaseStartTaskMessage) obj;
            if (this._actorId == null)
            {
                if (other._actorId != null)
                    return false;
            }
            else if (!this._actorId.Equals(other._actorId))
                return false;
            if (this._props == null)
            {
                if (other._props != null)
                    return false;
            }
            else if (!this._props.Equals(other._props))
                return false;
            if (!System.Object.Equals(this._taskId, other._taskId))
                return false;
            return true;
        }

        /// <summary>
        /// The task id alone serves as the hash; equal messages share a task id, so the hash agrees
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return _taskId;
        }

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
        /// The copy is made as a StartTaskMessage and flagged duplicated. duplicateValues gives it
        /// its own copies of the actor id and props and copies the task id as a value, then
        /// duplicateSubclassValues lets subclasses add theirs.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            StartTaskMessage duplicate = (StartTaskMessage) InstantiationUtil.Instantiate(typeof(StartTaskMessage));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(StartTaskMessage duplicate)
        {
            if (this._actorId != null)
                duplicate._actorId = (UniqueEntityId)(object) this._actorId.duplicate();
            if (this._props != null)
                duplicate._props = this._props.duplicate();
            duplicate._taskId = this._taskId;
        }

        protected void initializeDuplicate(StartTaskMessage duplicate)
        {}

        protected virtual void duplicateSubclassValues(StartTaskMessage duplicate)
        {}

        /// <summary>
        /// Reports StartTaskMessage rather than this abstract base as the type used for
        /// serialization.
        /// </summary>
        public virtual System.Type serializationType()
        {
            return typeof(StartTaskMessage);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
