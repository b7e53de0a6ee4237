using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.achievement
{

    /**
     * Base Class for Achievements.
     */
    public abstract class BaseAchievementVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// For duplication purpose only!
        /// </summary>
        protected bool duplicated = false;

		/// <summary>
		/// Written and read as a 32-bit int right after the ComponentVO fields, so its position in
		/// the stream is fixed.
		/// </summary>
		private int _categoryId;
		
		private String _name;
		/// <summary>
		/// Compared with != in the setter and in Equals, so a NaN value always counts as changed
		/// and never equals itself.
		/// </summary>
		private double _timeFinished;
		
		/**
         * Default empty constructor for serialization.
         */
        protected BaseAchievementVO() : base()
		{
		}
		
		/// <summary>
        /// Sets the categoryId for this {@code BaseAchievementVO} instance. If the given value differs from the current one the
        /// {@link ComponentVO#setDirtyFlagFor_MODIFIED()} is called.
        /// </summary>
        /// <param name="categoryId"> the categoryId to set.
        /// @return the {@code BaseAchievementVO} instance this method was called from. </param>
		public AchievementVO setCategoryId(int _categoryId)
		{
			// The dirty flag is raised only on a real change; setting the same id again leaves the
			// object unmodified.
			if (this._categoryId != _categoryId) 
			{
				this._categoryId = _categoryId;
				setDirtyFlagFor_MODIFIED ();
			}
			
			// The cast succeeds only when the runtime object is an AchievementVO, which every
			// instance built through duplicate is.
			return (AchievementVO) this;
		}
		
		/// <summary>
        /// Gets the categoryId for this {@code BaseAchievementVO} instance.
        /// </summary>
        /// <returns> the categoryId </returns>
		public int categoryId {
			get {
				return _categoryId;
			}
			set {
				setCategoryId(value);
			}
		}
		
		
		/// <summary>
        /// Sets the name for this {@code BaseAchievementVO} instance. If the given value is not {@code null} the
        /// {@link ComponentVO#setDirtyFlagFor_MODIFIED()} is called.
        /// </summary>
        /// <param name="name"> the name to set.
        /// @return the {@code BaseAchievementVO} instance this method was called from. </param>
		public AchievementVO setName(String _name)
		{
			// Null is rejected before any state changes, so a failed call leaves both the name and
			// the dirty flag untouched.
			if(_name == null) {
				throw new ArgumentException("name cannot be null");
			}
			
			bool setDirtyFlag = false;
			
			// After the null check above the inner test always holds, so a first assignment always
			// marks the object modified.
			if (this._name == null) 
			{
				if (_name != null) 
				{
					this._name = _name;
					setDirtyFlagFor_MODIFIED ();
				}
			}
			else if (setDirtyFlag || !this._name.Equals (_name)) 
			{
				this._name = _name;
				setDirtyFlagFor_MODIFIED ();
			}
			
			return (AchievementVO) this;
		}
		
		/// <summary>
        /// Gets the name for this {@code BaseAchievementVO} instance.
        /// </summary>
        /// <returns> the name </returns>
		public String name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}
		
		
		/// <summary>
        /// Sets the timeFinished for this {@code BaseAchievementVO} instance. If the given value differs from the current one the
        /// {@link ComponentVO#setDirtyFlagFor_MODIFIED()} is called.
        /// </summary>
        /// <param name="timeFinished"> the timeFinished to set.
        /// @return the {@code BaseAchievementVO} instance this method was called from. </param>
		public AchievementVO setTimeFinished(double _timeFinished)
		{
			if (this._timeFinished != _timeFinished) 
			{
				this._timeFinished = _timeFinished;
				setDirtyFlagFor_MODIFIED ();
			}
			
			return (AchievementVO) this;
		}
		
		/// <summary>
        /// Gets the timeFinished for this {@code BaseAchievementVO} instance.
        /// </summary>
        /// <returns> the timeFinished </returns>
		public double timeFinished {
			get {
				return _timeFinished;
			}
			set {
				setTimeFinished(value);
			}
		}
		
		
    
        /// <summary>
        /// Writes the object attributes of this {@code BaseAchievementVO} instance.
        /// <p>
        /// Date and UUID attributes are always serialized as string for performance and compatibility reasons.
        /// </summary>
        /// <param name="output"> for writing attributes.
        /// </param>
        /// <seealso cref= com.alvoria.anno.component.ComponentVO#writeExternal(FluorineFx.AMF3.IDataOutput) </seealso>
        public override void writeExternal(IDataOutput output)
        {
			// Checked before anything is written, so a missing name throws without leaving a
			// partial record in the stream.
			if(_name == null) {
				throw new ArgumentException("name cannot be null");
			}
			
            // The base fields come first; readExternal must consume them in the same order or
            // every later field is misread.
            base.writeExternal(output);
			
			// Field order is categoryId, name, timeFinished and must match readExternal exactly.
			output.writeInt(_categoryId);
			output.writeUTF(_name);
			output.writeDouble(_timeFinished);
        }
    
        
        /// <summary>
        /// Reads the object attributes of this {@code BaseAchievementVO} instance.
        /// </summary>
        /// <param name="input"> for reading attributes
        /// </param>
		public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
			
            _categoryId = input.readInt();
            // Read straight into the field, bypassing setName, so deserializing never raises the
            // dirty flag.
            _name = input.readUTF();
            
			// Assigned directly rather than through setTimeFinished, so no dirty flag is set while
			// reading.
			this._timeFinished = input.readDouble();
        }

        
        /// <summary>
        /// Returns a string representation for this {@code BaseAchievementVO} instance.
        /// </summary>
        /// <returns> the string representation </returns>
        public override String toString()
        {
            return "AchievementVO [super=" + base.toString() + ", categoryId=" + _categoryId+ ", name=" + _name+ ", timeFinished=" + _timeFinished + "]";
        }
        
    

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Returns whether an object equals this {@code BaseAchievementVO} instance.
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
            
			// The base comparison runs before the type check, so ComponentVO decides first on its
			// own fields.
			if(!base.Equals(obj)) {
				return false;
			}
            
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            BaseAchievementVO other = (BaseAchievementVO) obj;
            
            // NaN timeFinished values make two otherwise identical objects unequal, because NaN !=
            // NaN.
            if(_categoryId != other._categoryId) {
                return false;
            }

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

            if(_timeFinished != other._timeFinished) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to the base hash, which follows the base's Equals, so objects equal here hash
        /// alike.
        /// </summary>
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
            // Always builds an AchievementVO, whatever the runtime subclass; subclass state
            // travels only through duplicateSubclassValues.
            AchievementVO duplicate = (AchievementVO) InstantiationUtil.Instantiate (typeof (AchievementVO));
			// Marked before any values are copied, so isDuplicated is already true while the copy
			// hooks run.
			duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            // Fields are copied directly rather than through the setters, so the duplicate gets no
            // dirty flag from the copy.
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(AchievementVO duplicate)
        {
            base.duplicateValues(duplicate);
            duplicate._categoryId = _categoryId;
            // The string reference is shared, which is harmless because strings are immutable.
            duplicate._name = _name;
            duplicate._timeFinished = _timeFinished;
        }

        protected void initializeDuplicate(AchievementVO duplicate)
        {
        }

        /// <summary>
        /// Copies the current value of each attribute of this subclass instance to the given duplicate instance of this subclass.
        /// </summary>
        /// <param name="duplicate"> the instance to copy the values to.
        /// </param>
        protected virtual void duplicateSubclassValues(AchievementVO duplicate)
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
            // Reports AchievementVO even for other subclasses, so the stream type matches what
            // duplicate creates.
            return typeof (AchievementVO);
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
