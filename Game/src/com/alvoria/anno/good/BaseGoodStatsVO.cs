/*
 * Holds an incoming and an outgoing amount as doubles in one value object, and lets it be written
 * to and read from an AMF3 data stream, compared, hashed and deep-copied. Fluent setters and
 * properties write the two private fields that the serialization, equality and copy methods read.
 * writeExternal fixes the stream layout and readExternal must read it back in the same order.
 * duplicate creates a GoodStatsVO, marks it as a copy and fills it through hooks run in a set
 * order.
 */
using System;
using flash;

using com.alvoria.anno.component;

using com.alvoria.anno.good;

using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.good
{
    /// <summary>
    /// GENERATED CODE. DO NOT MODIFY!!!
    /// <p>
    /// Value object <code>GoodStatsVO</code>.
    /// 
    /// </p>
    /// </summary>
    public abstract class BaseGoodStatsVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set to true only on instances made by duplicate(); isDuplicated reports it.
        /// </summary>
        protected bool duplicated;
        
        private double _incoming;
        
        private double _outgoing;

        protected BaseGoodStatsVO()
        {
        }

        protected static SerializationFactory serializationFactory
        {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        /// <summary>
        /// Returns this cast to GoodStatsVO for chaining; a NaN argument always passes the
        /// inequality check, and either way the field ends up equal to the argument.
        /// </summary>
        public GoodStatsVO setIncoming(double _incoming)
        {
            if (this._incoming != _incoming) {
                this._incoming = _incoming;
            }
			
            return (GoodStatsVO)this;
        }

        public double incoming
        {
            get {
                return _incoming;
            }
            set {
                setIncoming(value);
            }
        }

        public GoodStatsVO setOutgoing(double _outgoing)
        {
            if (this._outgoing != _outgoing) {
                this._outgoing = _outgoing;
            }
			
            return (GoodStatsVO)this;
        }

        public double outgoing
        {
            get {
                return _outgoing;
            }
            set {
                setOutgoing(value);
            }
        }
		
        /// <summary>
        /// Wire layout is two 64-bit doubles, incoming first, then outgoing; readExternal must keep
        /// this order.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            output.writeDouble(_incoming);
            output.writeDouble(_outgoing);
        }

        /// <summary>
        /// Sets the fields directly without going through the setters.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            this._incoming = input.readDouble();

            this._outgoing = input.readDouble();
        }

        public virtual string toString()
        {
            return
				"GoodStatsVO [" +
				"incoming=" + _incoming + ", " +
				"outgoing=" + _outgoing +
				"]";
        }
		
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

        public override bool Equals(object obj)
        {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            // Only the exact same runtime type can be equal.
            if (GetType() != obj.GetType()) {
                return false;
            }
            BaseGoodStatsVO other = (BaseGoodStatsVO) obj;
            // Compared with !=, so a distinct instance whose field is NaN never equals another;
            // only the reference check above makes such an instance equal to itself.
            if (_incoming != other._incoming) {
                return false;
            }
            if (_outgoing != other._outgoing) {
                return false;
            }
			
            return true;
        }
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				// Uses double.GetHashCode for each field and lets overflow wrap, starting from 17
				// and multiplying by 31 per field.
				result = 31 * result + _incoming.GetHashCode();
				result = 31 * result + _outgoing.GetHashCode();
				return result;
			}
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
        /// Creates the copy, flags it, then runs initializeDuplicate, duplicateValues and
        /// duplicateSubclassValues in that order, so subclass overrides run after the base fields
        /// are filled.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            GoodStatsVO duplicate = (GoodStatsVO)InstantiationUtil.Instantiate(typeof(GoodStatsVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        protected void duplicateValues(GoodStatsVO duplicate)
        {
            // Doubles are copied by value, so the copy shares no state with the original.
            duplicate._incoming = _incoming;
            duplicate._outgoing = _outgoing;
        }

        protected void initializeDuplicate(GoodStatsVO duplicate)
        {
        }

        /// <summary>
        /// Override point that runs last during duplicate() to copy subclass fields.
        /// </summary>
        protected virtual void duplicateSubclassValues(GoodStatsVO duplicate)
        {
        }

        public virtual Type serializationType()
        {
            return typeof(GoodStatsVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
