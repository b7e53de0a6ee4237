using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.quest;
using FluorineFx.AMF3;

namespace com.alvoria.anno.adventure
{

    /// <summary>
    /// Base Class for AdventureIslandDefinitionVO.
    /// </summary>
    public abstract class BaseAdventureIslandDefinitionVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// For duplication purpose only!
        /// </summary>
        protected bool duplicated = false;

        /// <summary>
        /// This class has no base VO and no dirty tracking; its setters only store values.
        /// </summary>
        private int _accessRightsBitmask;
        private String _boundToEvent;
        private int _concurrent;
        private bool _explored;
        private String _id;
        private int _infolayerVisibilityRightsBitmask;
        private String _islandGeneratorId;
        /// <summary>
        /// Serialized by ordinal, so reordering the OnEventEnd values changes the meaning of stored
        /// and sent data.
        /// </summary>
        private OnEventEnd _onEventEnd;
        private int _propertiesBitmask;
        /// <summary>
        /// The only nullable field: it is written behind a presence marker, and its setter accepts
        /// null.
        /// </summary>
        private String _questPool;
        private int _timeOut;

        /// <summary>
        /// Default empty constructor for serialization.
        /// </summary>
        protected BaseAdventureIslandDefinitionVO()
        {
        }

        /// <summary>
        /// Returns the serialization factory of com.alvoria.anno.serialization bundle.
        /// </summary>
        /// <returns> the factory
        /// </returns>
        /// <seealso cref= SerializationFactory </seealso>
        protected static SerializationFactory serializationFactory
        {
            get
            {
                return SerializationFactory.INSTANCE;
            }
        }


        /// <summary>
        /// Sets the accessRightsBitmask for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="accessRightsBitmask"> the accessRightsBitmask to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setAccessRightsBitmask(int _accessRightsBitmask)
        {
            if (this._accessRightsBitmask != _accessRightsBitmask)
            {
                this._accessRightsBitmask = _accessRightsBitmask;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the accessRightsBitmask for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the accessRightsBitmask </returns>
        public int accessRightsBitmask
        {
            get
            {
                return _accessRightsBitmask;
            }
            set
            {
                setAccessRightsBitmask(value);
            }
        }


        /// <summary>
        /// Sets the boundToEvent for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="boundToEvent"> the boundToEvent to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        protected AdventureIslandDefinitionVO setBoundToEvent(String _boundToEvent)
        {
            // Null is rejected here and again in writeExternal, so boundToEvent must be set before
            // the object is serialized.
            if (_boundToEvent == null)
            {
                throw new ArgumentException("boundToEvent cannot be null");
            }

            // setDirtyFlag is always false, and this class marks nothing; the flag has no effect.
            bool setDirtyFlag = false;

            if (this._boundToEvent == null)
            {
                if (_boundToEvent != null)
                {
                    this._boundToEvent = _boundToEvent;
                }
            }
            else if (setDirtyFlag || !this._boundToEvent.Equals(_boundToEvent))
            {
                this._boundToEvent = _boundToEvent;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the boundToEvent for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the boundToEvent </returns>
        public String boundToEvent
        {
            get
            {
                return _boundToEvent;
            }
            set
            {
                setBoundToEvent(value);
            }
        }


        /// <summary>
        /// Sets the concurrent for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="concurrent"> the concurrent to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setConcurrent(int _concurrent)
        {
            if (this._concurrent != _concurrent)
            {
                this._concurrent = _concurrent;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the concurrent for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the concurrent </returns>
        public int concurrent
        {
            get
            {
                return _concurrent;
            }
            set
            {
                setConcurrent(value);
            }
        }


        /// <summary>
        /// Sets the explored for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="explored"> the explored to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setExplored(bool _explored)
        {
            if (this._explored != _explored)
            {
                this._explored = _explored;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the explored for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the explored </returns>
        public bool explored
        {
            get
            {
                return _explored;
            }
            set
            {
                setExplored(value);
            }
        }


        /// <summary>
        /// Sets the id for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="id"> the id to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setId(String _id)
        {
            if (_id == null)
            {
                throw new ArgumentException("id cannot be null");
            }

            bool setDirtyFlag = false;

            if (this._id == null)
            {
                if (_id != null)
                {
                    this._id = _id;
                }
            }
            else if (setDirtyFlag || !this._id.Equals(_id))
            {
                this._id = _id;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the id for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the id </returns>
        public String id
        {
            get
            {
                return _id;
            }
            set
            {
                setId(value);
            }
        }


        /// <summary>
        /// Sets the infolayerVisibilityRightsBitmask for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="infolayerVisibilityRightsBitmask"> the infolayerVisibilityRightsBitmask to set. </param>
        /// <returns> the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </returns>
        public AdventureIslandDefinitionVO setInfolayerVisibilityRightsBitmask(int _infolayerVisibilityRightsBitmask)
        {
            if (this._infolayerVisibilityRightsBitmask != _infolayerVisibilityRightsBitmask)
            {
                this._infolayerVisibilityRightsBitmask = _infolayerVisibilityRightsBitmask;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the infolayerVisibilityRightsBitmask for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the infolayerVisibilityRightsBitmask </returns>
        public int infolayerVisibilityRightsBitmask
        {
            get
            {
                return _infolayerVisibilityRightsBitmask;
            }
            set
            {
                setInfolayerVisibilityRightsBitmask(value);
            }
        }


        /// <summary>
        /// Sets the islandGeneratorId for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="islandGeneratorId"> the islandGeneratorId to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setIslandGeneratorId(String _islandGeneratorId)
        {
            if (_islandGeneratorId == null)
            {
                throw new ArgumentException("islandGeneratorId cannot be null");
            }

            bool setDirtyFlag = false;

            if (this._islandGeneratorId == null)
            {
                if (_islandGeneratorId != null)
                {
                    this._islandGeneratorId = _islandGeneratorId;
                }
            }
            else if (setDirtyFlag || !this._islandGeneratorId.Equals(_islandGeneratorId))
            {
                this._islandGeneratorId = _islandGeneratorId;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the islandGeneratorId for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the islandGeneratorId </returns>
        public String islandGeneratorId
        {
            get
            {
                return _islandGeneratorId;
            }
            set
            {
                setIslandGeneratorId(value);
            }
        }


        /// <summary>
        /// Sets the onEventEnd for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="onEventEnd"> the onEventEnd to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        protected AdventureIslandDefinitionVO setOnEventEnd(OnEventEnd _onEventEnd)
        {
            if (_onEventEnd == null)
            {
                throw new ArgumentException("onEventEnd cannot be null");
            }

            bool setDirtyFlag = false;

            if (this._onEventEnd == null)
            {
                if (_onEventEnd != null)
                {
                    this._onEventEnd = _onEventEnd;
                }
            }
            else if (setDirtyFlag || !this._onEventEnd.Equals(_onEventEnd))
            {
                this._onEventEnd = _onEventEnd;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the onEventEnd for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the onEventEnd </returns>
        public OnEventEnd onEventEnd
        {
            get
            {
                return _onEventEnd;
            }
            set
            {
                setOnEventEnd(value);
            }
        }


        /// <summary>
        /// Sets the propertiesBitmask for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="propertiesBitmask"> the propertiesBitmask to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setPropertiesBitmask(int _propertiesBitmask)
        {
            if (this._propertiesBitmask != _propertiesBitmask)
            {
                this._propertiesBitmask = _propertiesBitmask;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the propertiesBitmask for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the propertiesBitmask </returns>
        public int propertiesBitmask
        {
            get
            {
                return _propertiesBitmask;
            }
            set
            {
                setPropertiesBitmask(value);
            }
        }


        /// <summary>
        /// Sets the questPool for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="questPool"> the questPool to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setQuestPool(String _questPool)
        {
            // Null is allowed, but the branches only replace a non-null value when the new one
            // differs, so null can be stored when the field already holds a value while a null
            // field stays null when null is passed.
            bool setDirtyFlag = false;

            if (this._questPool == null)
            {
                if (_questPool != null)
                {
                    this._questPool = _questPool;
                }
            }
            else if (setDirtyFlag || !this._questPool.Equals(_questPool))
            {
                this._questPool = _questPool;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the questPool for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the questPool </returns>
        public String questPool
        {
            get
            {
                return _questPool;
            }
            set
            {
                setQuestPool(value);
            }
        }


        /// <summary>
        /// Sets the timeOut for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="timeOut"> the timeOut to set.
        /// @return the {@code BaseAdventureIslandDefinitionVO} instance this method was called from. </param>
        public AdventureIslandDefinitionVO setTimeOut(int _timeOut)
        {
            if (this._timeOut != _timeOut)
            {
                this._timeOut = _timeOut;
            }

            return (AdventureIslandDefinitionVO)this;
        }

        /// <summary>
        /// Gets the timeOut for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the timeOut </returns>
        public int timeOut
        {
            get
            {
                return _timeOut;
            }
            set
            {
                setTimeOut(value);
            }
        }


        /// <summary>
        /// Writes the object attributes of this {@code BaseAdventureIslandDefinitionVO} instance.
        /// <p>
        /// Date and UUID attributes are always serialized as string for performance and compatibility reasons.
        /// </summary>
        /// <param name="output"> for writing attributes.
        /// </param>
        public virtual void writeExternal(IDataOutput output)
        {
            // All four required strings and the enum are checked before the first write, so a
            // missing one leaves nothing written.
            if (_boundToEvent == null)
            {
                throw new ArgumentException("boundToEvent cannot be null");
            }

            if (_id == null)
            {
                throw new ArgumentException("id cannot be null");
            }

            if (_islandGeneratorId == null)
            {
                throw new ArgumentException("islandGeneratorId cannot be null");
            }

            if (_onEventEnd == null)
            {
                throw new ArgumentException("onEventEnd cannot be null");
            }


            // Field order is alphabetical and must match readExternal exactly; adding a field
            // changes the wire format for both sides.
            output.writeInt(_accessRightsBitmask);
            output.writeUTF(_boundToEvent);
            output.writeInt(_concurrent);
            output.writeBoolean(_explored);
            output.writeUTF(_id);
            output.writeInt(_infolayerVisibilityRightsBitmask);
            output.writeUTF(_islandGeneratorId);
            // Writes the ordinal; readExternal maps it back with OnEventEnd.byOrdinal.
            output.writeInt(_onEventEnd.ordinal);
            output.writeInt(_propertiesBitmask);

            // writeNullableObject writes the presence marker and returns whether a value follows;
            // the string is written only when true.
            if (writeNullableObject(_questPool, output))
            {
                output.writeUTF(_questPool);
            }

            output.writeInt(_timeOut);
        }


        /// <summary>
        /// Reads the object attributes of this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <param name="input"> for reading attributes
        /// </param>
        public virtual void readExternal(IDataInput input)
        {
            // Reads must follow the write order exactly; one misplaced read shifts every later
            // field.
            _accessRightsBitmask = input.readInt();

            _boundToEvent = input.readUTF();

            _concurrent = input.readInt();

            _explored = input.readBoolean();

            _id = input.readUTF();

            _infolayerVisibilityRightsBitmask = input.readInt();

            _islandGeneratorId = input.readUTF();

            _onEventEnd = OnEventEnd.byOrdinal(input.readInt());

            _propertiesBitmask = input.readInt();

            // When the marker says absent, _questPool is not assigned and keeps whatever value it
            // already held.
            if (readNullableObject(input))
            {
                _questPool = input.readUTF();
            }

            _timeOut = input.readInt();
        }


        /// <summary>
        /// Returns a string representation for this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> the string representation </returns>
        public virtual String toString()
        {
            return "AdventureIslandDefinitionVO [accessRightsBitmask=" + _accessRightsBitmask + ", boundToEvent=" + _boundToEvent + ", concurrent=" + _concurrent + ", explored=" + _explored + ", id=" + _id + ", infolayerVisibilityRightsBitmask=" + _infolayerVisibilityRightsBitmask + ", islandGeneratorId=" + _islandGeneratorId + ", onEventEnd=" + _onEventEnd + ", propertiesBitmask=" + _propertiesBitmask + ", questPool=" + _questPool + ", timeOut=" + _timeOut + "]";
        }



        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Returns whether an object equals this {@code BaseAdventureIslandDefinitionVO} instance.
        /// </summary>
        /// <returns> <code>true</code> if the object equals this {@code BaseAdventureIslandDefinitionVO} instance or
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

            // Runtime types must match exactly, so a subclass never equals a base instance with
            // the same fields.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            BaseAdventureIslandDefinitionVO other = (BaseAdventureIslandDefinitionVO)obj;

            if (_accessRightsBitmask != other._accessRightsBitmask)
            {
                return false;
            }

            if (_boundToEvent == null)
            {
                if (other._boundToEvent != null)
                {
                    return false;
                }
            }
            else if (!_boundToEvent.Equals(other._boundToEvent))
            {
                return false;
            }

            if (_concurrent != other._concurrent)
            {
                return false;
            }

            if (_explored != other._explored)
            {
                return false;
            }

            if (_id == null)
            {
                if (other._id != null)
                {
                    return false;
                }
            }
            else if (!_id.Equals(other._id))
            {
                return false;
            }

            if (_infolayerVisibilityRightsBitmask != other._infolayerVisibilityRightsBitmask)
            {
                return false;
            }

            if (_islandGeneratorId == null)
            {
                if (other._islandGeneratorId != null)
                {
                    return false;
                }
            }
            else if (!_islandGeneratorId.Equals(other._islandGeneratorId))
            {
                return false;
            }

            if (_onEventEnd == null)
            {
                if (other._onEventEnd != null)
                {
                    return false;
                }
            }
            else if (!_onEventEnd.Equals(other._onEventEnd))
            {
                return false;
            }

            if (_propertiesBitmask != other._propertiesBitmask)
            {
                return false;
            }

            if (_questPool == null)
            {
                if (other._questPool != null)
                {
                    return false;
                }
            }
            else if (!_questPool.Equals(other._questPool))
            {
                return false;
            }

            if (_timeOut != other._timeOut)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines the same fields that Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 1;
                result = 31 * result + _accessRightsBitmask;
                result = 31 * result + (_boundToEvent == null ? 0 : _boundToEvent.GetHashCode());
                result = 31 * result + _concurrent;
                result = 31 * result + (_explored ? 1231 : 1237);
                result = 31 * result + (_id == null ? 0 : _id.GetHashCode());
                result = 31 * result + _infolayerVisibilityRightsBitmask;
                result = 31 * result + (_islandGeneratorId == null ? 0 : _islandGeneratorId.GetHashCode());
                result = 31 * result + (_onEventEnd == null ? 0 : _onEventEnd.GetHashCode());
                result = 31 * result + _propertiesBitmask;
                result = 31 * result + (_questPool == null ? 0 : _questPool.GetHashCode());
                result = 31 * result + _timeOut;
                return result;
            }
        }


        protected bool writeNullableObject(object value, IDataOutput output)
        {
            return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(IDataInput input)
        {
            return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
        }


        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(IDataInput input)
        {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }


        /// <summary>
        /// Returns a view model duplicate of this {@code VODynamicType} instance.
        /// </summary>
        /// <returns> the duplicate
        /// </returns>
        /// <seealso cref= Duplicable </seealso>
        public virtual VODynamicType duplicate()
        {
            // Always builds an AdventureIslandDefinitionVO, whatever the runtime subclass.
            AdventureIslandDefinitionVO duplicate = (AdventureIslandDefinitionVO)InstantiationUtil.Instantiate(typeof(AdventureIslandDefinitionVO));
            // Set before the copy hooks run, so they already see the duplicate as duplicated.
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// A plain field copy; the OnEventEnd reference is shared, not cloned.
        /// </summary>
        protected void duplicateValues(AdventureIslandDefinitionVO duplicate)
        {
            duplicate._accessRightsBitmask = _accessRightsBitmask;
            duplicate._boundToEvent = _boundToEvent;
            duplicate._concurrent = _concurrent;
            duplicate._explored = _explored;
            duplicate._id = _id;
            duplicate._infolayerVisibilityRightsBitmask = _infolayerVisibilityRightsBitmask;
            duplicate._islandGeneratorId = _islandGeneratorId;
            duplicate._onEventEnd = _onEventEnd;
            duplicate._propertiesBitmask = _propertiesBitmask;
            duplicate._questPool = _questPool;
            duplicate._timeOut = _timeOut;
        }

        protected void initializeDuplicate(AdventureIslandDefinitionVO duplicate)
        {
        }

        /// <summary>
        /// Copies the current value of each attribute of this subclass instance to the given duplicate instance of this subclass.
        /// </summary>
        /// <param name="duplicate"> the instance to copy the values to.
        /// </param>
        protected virtual void duplicateSubclassValues(AdventureIslandDefinitionVO duplicate)
        {
            // does nothing, override when needed
        }

        /// <summary>
        /// Returns the actual type of this instance. This method is needed to avoid wrong type mappings at serialization
        /// if a client does not transfer type information as meta data.
        /// </summary>
        /// <returns> the actual type </returns>
        /// <seealso cref= com.alvoria.anno.serialization.Typable </seealso>
        public virtual Type serializationType()
        {
            // Reports AdventureIslandDefinitionVO so the serializer maps the stream to this type
            // without metadata.
            return typeof(AdventureIslandDefinitionVO);
        }


        /// <summary>
        /// Checks if this instance is duplicated.
        /// </summary>
        /// <returns> {@code true} if this object is duplicated, {@code false} otherwise
        /// </returns>
        /// <seealso cref= Duplicable </seealso>
        public virtual bool isDuplicated()
        {
            return this.duplicated;
        }
    }
}
