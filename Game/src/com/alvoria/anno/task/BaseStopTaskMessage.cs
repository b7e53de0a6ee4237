/*
 * Models a request to stop the task of one actor, and holds only that actor's id. setActorId and
 * the actorId property require a non-null id and return the instance as StopTaskMessage for
 * chaining. writeExternal and readExternal use the shared serialization factory to move the id as
 * a class id, an optional component header and its body, in the same order both ways. Equals and
 * GetHashCode both rest on the actor id, Equals also on the runtime type, and duplicate builds a
 * flagged deep copy.
 */
using FluorineFx.AMF3;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.entity;

namespace com.alvoria.anno.task
{
    /// <summary>
    /// Request to stop the task for an actor. It carries only the actor id.
    /// </summary>
    public abstract class BaseStopTaskMessage : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Every call returns the shared SerializationFactory.INSTANCE, so writeExternal and
        /// readExternal consult the same factory for class ids, component checks and instantiation.
        /// </summary>
        protected static SerializationFactory serializationFactory
        {
            get {return SerializationFactory.INSTANCE;}
        }

        /// <summary>
        /// Null is rejected before any field changes, and the result is this cast to
        /// StopTaskMessage, so the cast throws on any other subclass of this base.
        /// </summary>
        public StopTaskMessage setActorId(UniqueEntityId _actorId)
        {
            if (_actorId == null)
            {
                throw new System.ArgumentException("actorId cannot be null");
            }
            bool _changed = false;
            // A duplicated id that is not the stored instance replaces the stored one even when
            // Equals reports it equal.
            _changed = _actorId.isDuplicated() && !(ReferenceEquals(_actorId, this._actorId));
            // With nothing stored, the argument is stored as is; otherwise it replaces the stored
            // id only when duplicated or unequal, so an equal plain id keeps the existing
            // reference.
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
            return (StopTaskMessage)this;
        }

        public UniqueEntityId actorId
        {
            get { return this._actorId; }
            // Assignment goes through setActorId, so assigning null throws as well.
            set { this.setActorId(value); }
        }

        /// <summary>
        /// Null until setActorId or readExternal stores one; writeExternal throws while it is still
        /// null.
        /// </summary>
        private UniqueEntityId _actorId;
        /// <summary>
        /// Only duplicate() sets this to true. readExternal leaves it untouched and it is not
        /// written to the stream, so a deserialized message reports false from isDuplicated.
        /// </summary>
        protected bool duplicated = false;

        protected BaseStopTaskMessage()
        {}

        /// <summary>
        /// Writes class id, optional component header, then the id body. There is no null marker,
        /// so a null actor id is rejected first.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            if (this._actorId == null)
            {
                throw new System.ArgumentException("actorId cannot be null");
            }
            short actorIdClassId = serializationFactory.getClassIdentifier(this._actorId);
            output.writeShort(actorIdClassId);
            // writeExternal and readExternal make the same isComponent test on the class id, so
            // the header is written exactly when the reader expects to consume it.
            if (serializationFactory.isComponent(actorIdClassId))
            {
                ((ComponentVO)(object)this._actorId).writeComponentHeader(output);
            }
            this._actorId.writeExternal(output);
        }

        /// <summary>
        /// Always reads a class id first, matching writeExternal, which never writes a null marker.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            short actorIdClassId = input.readShort();
            if (serializationFactory.isComponent(actorIdClassId))
            {
                // Here the factory also consumes the component header, while the else branch only
                // creates an empty instance. Both leave the body for the readExternal call below.
                this._actorId = (UniqueEntityId)(object)serializationFactory.readComponent(input, actorIdClassId);
            }
            else 
            {
                this._actorId = (UniqueEntityId)(object)serializationFactory.instantiate(actorIdClassId);
            }
            ((IExternalizable)this._actorId).readExternal(input);
        }

        public virtual string toString()
        {
            return "StopTaskMessage [actorId=" + this._actorId + "]";
        }

        public virtual bool equals(object obj)
        {
            return this.Equals(obj);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null)
                return false;
            // Checked on runtime type, so a subclass instance never equals a plain StopTaskMessage
            // with the same id.
            if (this.GetType() != obj.GetType())
                return false;
            BaseStopTaskMessage other = (BaseStopTaskMessage) obj;
            if (this._actorId == null)
            {
                if (other._actorId != null)
                    return false;
            }
            else if (!this._actorId.Equals(other._actorId))
                return false;
            return true;
        }

        /// <summary>
        /// Hashes the actor id, so two instances that Equals reports equal hash the same
        /// in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            // Example: a null id hashes to 31, and an id whose hash is 5 gives 36.
            return 31 + ((this._actorId == null) ? 0 : this._actorId.GetHashCode());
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

        public virtual VODynamicType duplicate()
        {
            // Always creates a StopTaskMessage, whatever the runtime type of this instance.
            StopTaskMessage duplicate = (StopTaskMessage) InstantiationUtil.Instantiate(typeof(StopTaskMessage));
            // The flag is set before the copy steps, which run as init hook, values, then the
            // virtual subclass hook that lets a subclass copy its own fields.
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(StopTaskMessage duplicate)
        {
            // The actor id is deep-copied through its own duplicate().
            if (this._actorId != null)
                duplicate._actorId = (UniqueEntityId)(object) this._actorId.duplicate();
        }

        protected void initializeDuplicate(StopTaskMessage duplicate)
        {}

        protected virtual void duplicateSubclassValues(StopTaskMessage duplicate)
        {}

        public virtual System.Type serializationType()
        {
            return typeof(StopTaskMessage);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
