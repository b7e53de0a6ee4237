/*
 * Holds one influence-area request definition as four ints and a string, with a chaining setter
 * per field and a property that routes through that setter. writeExternal and readExternal move
 * the fields as a fixed binary sequence, and both must keep the same order. Equals and GetHashCode
 * use all five fields. duplicate() builds a fresh InfluenceAreaRequestDefinitionVO, flags it as a
 * copy and fills it through three steps, the last of which subclasses can override.
 */
using System;
using flash;

using com.alvoria.anno.component;

using com.alvoria.anno.influencearea;

using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.influencearea
{
    /// <summary>
    /// GENERATED CODE. DO NOT MODIFY!!!
    /// <p>
    /// Value object <code>InfluenceAreaRequestDefinitionVO</code>.
    /// 
    /// </p>
    /// </summary>
    public abstract class BaseInfluenceAreaRequestDefinitionVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set only on copies made by duplicate().
        /// </summary>
        protected bool duplicated;
        
        private int _decreasingAmount;
        
        private int _id;
        
        private int _increasingAmount;
        
        private int _influenceAreaTypeID;
        
        /// <summary>
        /// Starts null, unlike the ints, which start at 0; writeExternal throws until a value is
        /// set.
        /// </summary>
        private string _intermediateLevel;

        protected BaseInfluenceAreaRequestDefinitionVO()
        {
        }

        /// <summary>
        /// Returns the shared SerializationFactory.INSTANCE.
        /// </summary>
        protected static SerializationFactory serializationFactory
        {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        /// <summary>
        /// The comparison only guards an assignment, so an equal value changes nothing. The cast on
        /// return throws for any runtime type that is not an InfluenceAreaRequestDefinitionVO.
        /// </summary>
        public InfluenceAreaRequestDefinitionVO setDecreasingAmount(int _decreasingAmount)
        {
            if (this._decreasingAmount != _decreasingAmount) {
                this._decreasingAmount = _decreasingAmount;
            }
			
            return (InfluenceAreaRequestDefinitionVO) this;
        }

        /// <summary>
        /// The property setter goes through setDecreasingAmount, so assignment and chained calls
        /// follow one rule.
        /// </summary>
        public int decreasingAmount
        {
            get {
                return _decreasingAmount;
            }
            set {
                setDecreasingAmount(value);
            }
        }

        public InfluenceAreaRequestDefinitionVO setId(int _id)
        {
            if (this._id != _id) {
                this._id = _id;
            }
			
            return (InfluenceAreaRequestDefinitionVO) this;
        }

        public int id
        {
            get {
                return _id;
            }
            set {
                setId(value);
            }
        }

        public InfluenceAreaRequestDefinitionVO setIncreasingAmount(int _increasingAmount)
        {
            if (this._increasingAmount != _increasingAmount) {
                this._increasingAmount = _increasingAmount;
            }
			
            return (InfluenceAreaRequestDefinitionVO) this;
        }

        public int increasingAmount
        {
            get {
                return _increasingAmount;
            }
            set {
                setIncreasingAmount(value);
            }
        }

        public InfluenceAreaRequestDefinitionVO setInfluenceAreaTypeID(int _influenceAreaTypeID)
        {
            if (this._influenceAreaTypeID != _influenceAreaTypeID) {
                this._influenceAreaTypeID = _influenceAreaTypeID;
            }
			
            return (InfluenceAreaRequestDefinitionVO) this;
        }

        public int influenceAreaTypeID
        {
            get {
                return _influenceAreaTypeID;
            }
            set {
                setInfluenceAreaTypeID(value);
            }
        }

        /// <summary>
        /// A null argument throws; an equal string leaves the field as it is.
        /// </summary>
        public InfluenceAreaRequestDefinitionVO setIntermediateLevel(string _intermediateLevel)
        {
            if (_intermediateLevel == null) {
                throw new ArgumentException("intermediateLevel cannot be null");
            }
			
			
			// Never set to true here, so whether the field is replaced depends only on Equals.
			bool changedIndicator = false;
			
            // Taken on the first assignment, while the field is still null; the inner test always
            // passes because a null argument has already thrown.
            if (this._intermediateLevel == null) {
                if (_intermediateLevel != null) {
                    this._intermediateLevel = _intermediateLevel;
                }
            }
            else if (changedIndicator || !this._intermediateLevel.Equals(_intermediateLevel)) {
                this._intermediateLevel = _intermediateLevel;
            }
			
            return (InfluenceAreaRequestDefinitionVO) this;
        }

        public string intermediateLevel
        {
            get {
                return _intermediateLevel;
            }
            set {
                setIntermediateLevel(value);
            }
        }
		
        /// <summary>
        /// intermediateLevel starts null and must be set first, or this throws. Layout: four ints
        /// (decreasingAmount, id, increasingAmount, influenceAreaTypeID), then the UTF string.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            // Checked before any write, so a failure leaves nothing half-written in the output.
            if (_intermediateLevel == null) {
                throw new ArgumentException("intermediateLevel cannot be null");
            }
            output.writeInt(_decreasingAmount);
            output.writeInt(_id);
            output.writeInt(_increasingAmount);
            output.writeInt(_influenceAreaTypeID);
            // Written last as a length-prefixed UTF string, which readUTF reads back in
            // readExternal.
            output.writeUTF(_intermediateLevel);
        }

        /// <summary>
        /// Reads in the same order writeExternal writes; swapping any two of the ints would
        /// silently give them each other's values.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            // Assigns the fields directly and bypasses the setters, so none of their checks run
            // here.
            this._decreasingAmount = input.readInt();

            this._id = input.readInt();

            this._increasingAmount = input.readInt();

            this._influenceAreaTypeID = input.readInt();

            this._intermediateLevel = input.readUTF();
        }

        public virtual string toString()
        {
            // C# turns a null string into empty text when concatenating, so an unset level prints
            // as "intermediateLevel=]".
            return
				"InfluenceAreaRequestDefinitionVO [" +
				"decreasingAmount=" + _decreasingAmount + ", " +
				"id=" + _id + ", " +
				"increasingAmount=" + _increasingAmount + ", " +
				"influenceAreaTypeID=" + _influenceAreaTypeID + ", " +
				"intermediateLevel=" + _intermediateLevel +
				"]";
        }
		
		/// <summary>
		/// Lower-case alias that forwards to Equals.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

        /// <summary>
        /// Compares all five fields by value after an exact runtime type match; id gets no special
        /// weight.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            // An exact type match is required, so an instance of a further subclass never equals a
            // plain InfluenceAreaRequestDefinitionVO with the same values.
            if (GetType() != obj.GetType()) {
                return false;
            }
            // The cast cannot fail, because the type check above has already passed.
            BaseInfluenceAreaRequestDefinitionVO other = (BaseInfluenceAreaRequestDefinitionVO) obj;
            if (_decreasingAmount != other._decreasingAmount) {
                return false;
            }
            if (_id != other._id) {
                return false;
            }
            if (_increasingAmount != other._increasingAmount) {
                return false;
            }
            if (_influenceAreaTypeID != other._influenceAreaTypeID) {
                return false;
            }
            // Two null levels count as equal; a null level against a non-null one does not.
            if (_intermediateLevel == null) {
                if (other._intermediateLevel != null) {
                    return false;
                }
            } else {
            if (!_intermediateLevel.Equals(other._intermediateLevel)) {
                    return false;
                }
            }
			
            return true;
        }
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing. For
			// all-zero ints and a null level, the steps give 527, 16337, 506447, 15699857 and
			// 486695567.
			unchecked {
				int result = 17;
				result = 31 * result + _decreasingAmount;
				result = 31 * result + _id;
				result = 31 * result + _increasingAmount;
				result = 31 * result + _influenceAreaTypeID;
				result = 31 * result + (_intermediateLevel == null ? 0 : _intermediateLevel.GetHashCode());
				return result;
			}
		}

        /// <summary>
        /// Protected pass-throughs to SerializationUtils for subclasses; this class's own read and
        /// write do not call them.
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
        /// Always creates an InfluenceAreaRequestDefinitionVO. The string is shared, which is
        /// harmless because strings are immutable.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            InfluenceAreaRequestDefinitionVO duplicate = (InfluenceAreaRequestDefinitionVO)InstantiationUtil.Instantiate(typeof(InfluenceAreaRequestDefinitionVO));
            // The copy is flagged before its fields are filled, so isDuplicated is true on it. The
            // holders' setters in this document check that flag to store a new copy even when it
            // equals their current value.
            duplicate.duplicated = true;

            // Order matters: base fields are copied before duplicateSubclassValues runs, so an
            // override already sees them in place.
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        /// <summary>
        /// Copies only the five data fields; the duplicated flag is set by duplicate(), not taken
        /// from the source.
        /// </summary>
        protected void duplicateValues(InfluenceAreaRequestDefinitionVO duplicate)
        {
            duplicate._decreasingAmount = _decreasingAmount;
            duplicate._id = _id;
            duplicate._increasingAmount = _increasingAmount;
            duplicate._influenceAreaTypeID = _influenceAreaTypeID;
            duplicate._intermediateLevel = _intermediateLevel;
        }

        protected void initializeDuplicate(InfluenceAreaRequestDefinitionVO duplicate)
        {
        }

        /// <summary>
        /// Empty hook that a subclass overrides to copy its own fields onto the copy.
        /// </summary>
        protected virtual void duplicateSubclassValues(InfluenceAreaRequestDefinitionVO duplicate)
        {
        }

        /// <summary>
        /// Returns the concrete type even when called on a further subclass, unless that subclass
        /// overrides it.
        /// </summary>
        public virtual Type serializationType()
        {
            return typeof(InfluenceAreaRequestDefinitionVO);
        }

        /// <summary>
        /// False for instances built any way other than duplicate(), including ones filled by
        /// readExternal.
        /// </summary>
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
