using System;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.adventure
{

    /// <summary>
    /// Base Class for AdventureSettingsVO.
    /// </summary>
    public abstract class BaseAdventureSettingsVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// For duplication purpose only!
        /// </summary>
        protected bool duplicated = false;

        /// <summary>
        /// The only field; its 32-bit int is the whole wire format of this class.
        /// </summary>
        private int _maxAdventures;

        /// <summary>
        /// Default empty constructor for serialization.
        /// </summary>
        protected BaseAdventureSettingsVO()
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
        /// Sets the maxAdventures for this {@code BaseAdventureSettingsVO} instance.
        /// </summary>
        /// <param name="maxAdventures"> the maxAdventures to set.
        /// @return the {@code BaseAdventureSettingsVO} instance this method was called from. </param>
        protected AdventureSettingsVO setMaxAdventures(int _maxAdventures)
        {
            // No dirty tracking here; the comparison only skips a redundant store.
            if (this._maxAdventures != _maxAdventures)
            {
                this._maxAdventures = _maxAdventures;
            }

            return (AdventureSettingsVO)this;
        }

        /// <summary>
        /// Gets the maxAdventures for this {@code BaseAdventureSettingsVO} instance.
        /// </summary>
        /// <returns> the maxAdventures </returns>
        public int maxAdventures
        {
            get
            {
                return _maxAdventures;
            }
            set
            {
                setMaxAdventures(value);
            }
        }


        /// <summary>
        /// Writes the object attributes of this {@code BaseAdventureSettingsVO} instance.
        /// <p>
        /// Date and UUID attributes are always serialized as string for performance and compatibility reasons.
        /// </summary>
        /// <param name="output"> for writing attributes.
        /// </param>
        public virtual void writeExternal(IDataOutput output)
        {
            // The stream holds just this int; readExternal must read exactly one int back.
            output.writeInt(_maxAdventures);
        }


        /// <summary>
        /// Reads the object attributes of this {@code BaseAdventureSettingsVO} instance.
        /// </summary>
        /// <param name="input"> for reading attributes
        /// </param>
        public virtual void readExternal(IDataInput input)
        {
            _maxAdventures = input.readInt();
        }


        /// <summary>
        /// Returns a string representation for this {@code BaseAdventureSettingsVO} instance.
        /// </summary>
        /// <returns> the string representation </returns>
        public virtual String toString()
        {
            return "AdventureSettingsVO [maxAdventures=" + _maxAdventures + "]";
        }



        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Returns whether an object equals this {@code BaseAdventureSettingsVO} instance.
        /// </summary>
        /// <returns> <code>true</code> if the object equals this {@code BaseAdventureSettingsVO} instance or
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
            // the same value.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            BaseAdventureSettingsVO other = (BaseAdventureSettingsVO)obj;

            if (_maxAdventures != other._maxAdventures)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes the maxAdventures value, so equal instances share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return _maxAdventures.GetHashCode();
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
            // Always builds an AdventureSettingsVO, whatever the runtime subclass.
            AdventureSettingsVO duplicate = (AdventureSettingsVO)InstantiationUtil.Instantiate(typeof(AdventureSettingsVO));
            // Set before the copy hooks run, so they already see the duplicate as duplicated.
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(AdventureSettingsVO duplicate)
        {
            duplicate._maxAdventures = _maxAdventures;
        }

        protected void initializeDuplicate(AdventureSettingsVO duplicate)
        {
        }

        /// <summary>
        /// Copies the current value of each attribute of this subclass instance to the given duplicate instance of this subclass.
        /// </summary>
        /// <param name="duplicate"> the instance to copy the values to.
        /// </param>
        protected virtual void duplicateSubclassValues(AdventureSettingsVO duplicate)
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
            // Reports AdventureSettingsVO so the serializer maps the stream to this type without
            // metadata.
            return typeof(AdventureSettingsVO);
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
