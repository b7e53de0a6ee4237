using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.achievement
{

    /// <summary>
    /// Base Class for RunningAchievementVO.
    /// </summary>
    public abstract class BaseRunningAchievementVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// For duplication purpose only!
        /// </summary>
        protected bool duplicated = false;

        /// <summary>
        /// Must be non-null before writeExternal, which throws otherwise; readExternal is the only
        /// path that may set it without the null check.
        /// </summary>
        private String _name;

        /// <summary>
        /// Default empty constructor for serialization.
        /// </summary>
        protected BaseRunningAchievementVO() : base()
        {
        }

        /// <summary>
        /// Sets the name for this {@code BaseRunningAchievementVO} instance. If the given value is not {@code null} the
        /// {@link ComponentVO#setDirtyFlagFor_MODIFIED()} is called.
        /// </summary>
        /// <param name="name"> the name to set.
        /// @return the {@code BaseRunningAchievementVO} instance this method was called from. </param>
        public RunningAchievementVO setName(String _name)
        {
            // Null is rejected before any change, so a failed call leaves both the name and the
            // dirty flag as they were.
            if (_name == null)
            {
                throw new ArgumentException("name cannot be null");
            }

            bool setDirtyFlag = false;

            if (this._name == null)
            {
                if (_name != null)
                {
                    this._name = _name;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (setDirtyFlag || !this._name.Equals(_name))
            {
                this._name = _name;
                setDirtyFlagFor_MODIFIED();
            }

            return (RunningAchievementVO)this;
        }

        /// <summary>
        /// Gets the name for this {@code BaseRunningAchievementVO} instance.
        /// </summary>
        /// <returns> the name </returns>
        public String name
        {
            get
            {
                return _name;
            }
            set
            {
                setName(value);
            }
        }



        /// <summary>
        /// Writes the object attributes of this {@code BaseRunningAchievementVO} instance.
        /// <p>
        /// Date and UUID attributes are always serialized as string for performance and compatibility reasons.
        /// </summary>
        /// <param name="output"> for writing attributes.
        /// </param>
        /// <seealso cref= com.alvoria.anno.component.ComponentVO#writeExternal(FluorineFx.AMF3.IDataOutput) </seealso>
        public override void writeExternal(IDataOutput output)
        {
            // Checked before the base fields are written, so a missing name leaves no partial
            // record.
            if (_name == null)
            {
                throw new ArgumentException("name cannot be null");
            }

            // Base fields first, then the name; readExternal reads in the same order.
            base.writeExternal(output);

            output.writeUTF(_name);
        }


        /// <summary>
        /// Reads the object attributes of this {@code BaseRunningAchievementVO} instance.
        /// </summary>
        /// <param name="input"> for reading attributes
        /// </param>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);

            // Read directly into the field, so deserializing never marks the object modified.
            _name = input.readUTF();
        }


        /// <summary>
        /// Returns a string representation for this {@code BaseRunningAchievementVO} instance.
        /// </summary>
        /// <returns> the string representation </returns>
        public override String toString()
        {
            return "RunningAchievementVO [super=" + base.toString() + ", name=" + _name + "]";
        }



        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Returns whether an object equals this {@code BaseRunningAchievementVO} instance.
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

            // The base fields are compared before the runtime type.
            if (!base.Equals(obj))
            {
                return false;
            }

            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            BaseRunningAchievementVO other = (BaseRunningAchievementVO)obj;

            if (_name == null)
            {
                if (other._name != null)
                {
                    return false;
                }
            }
            else if (!_name.Equals(other._name))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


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
        /// Returns a view model duplicate of this {@code VODynamicType} instance.
        /// </summary>
        /// <returns> the duplicate
        /// </returns>
        /// <seealso cref= Duplicable </seealso>
        public override VODynamicType duplicate()
        {
            // Always builds a RunningAchievementVO, whatever the runtime subclass.
            RunningAchievementVO duplicate = (RunningAchievementVO)InstantiationUtil.Instantiate(typeof(RunningAchievementVO));
            // Set before the copy hooks run, so they already see the duplicate as duplicated.
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(RunningAchievementVO duplicate)
        {
            // Base values first, then the name, each copied directly without setting the dirty
            // flag.
            base.duplicateValues(duplicate);
            duplicate._name = _name;
        }

        protected void initializeDuplicate(RunningAchievementVO duplicate)
        {
        }

        /// <summary>
        /// Copies the current value of each attribute of this subclass instance to the given duplicate instance of this subclass.
        /// </summary>
        /// <param name="duplicate"> the instance to copy the values to.
        /// </param>
        protected virtual void duplicateSubclassValues(RunningAchievementVO duplicate)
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
            // Reports RunningAchievementVO so the serializer maps the stream to this type without
            // metadata.
            return typeof(RunningAchievementVO);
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
