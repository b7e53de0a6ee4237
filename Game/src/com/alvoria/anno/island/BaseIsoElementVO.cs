/*
 * Stores one iso element's deposit type and sector id and serializes them as an optional int
 * ordinal followed by a single byte. The setters assign only on change and return the object as
 * IsoElementVO for chaining. Equality and hashing use both fields, and duplicate copies them into
 * a new IsoElementVO.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.island
{
    public abstract class BaseIsoElementVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;

        private com.alvoria.anno.deposit.DepositType _depositType;
        private int _sectorId;
        protected BaseIsoElementVO()
        {
        }
        
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
            get {
                return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Null is accepted. While the field is still null, passing null leaves it unchanged.
        /// </summary>
        public IsoElementVO setDepositType(com.alvoria.anno.deposit.DepositType _depositType)
        {
            bool forceSetValue = false;
            if (this._depositType == null)
            {
                if (_depositType != null)
                {
                    this._depositType = _depositType;
                }
            }
            else if (forceSetValue || !this._depositType.Equals(_depositType))
            {
                this._depositType = _depositType;
            }
            return (IsoElementVO)this;
        }
        public com.alvoria.anno.deposit.DepositType depositType
        {
            get { return _depositType; }
            set { setDepositType(value); }
        }
        /// <summary>
        /// Stores any int, but only values from -128 to 127 survive a write followed by a read; see
        /// readExternal.
        /// </summary>
        public IsoElementVO setSectorId(int _sectorId)
        {
            bool forceSetValue = false;
            if (this._sectorId != _sectorId)
            {
                this._sectorId = _sectorId;
            }
            return (IsoElementVO)this;
        }
        public int sectorId
        {
            get { return _sectorId; }
            set { setSectorId(value); }
        }
        /// <summary>
        /// Writes the null marker, and the ordinal only when the marker reports a value. The sector
        /// id always follows as one byte holding its low eight bits.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
            //Write depositType
            if (writeNullableObject(_depositType, output)) {
                output.writeInt(_depositType.ordinal);
            }
            //Write sectorId
            output.writeByte(((byte) _sectorId));
        }
        
        /// <summary>
        /// When the marker reports null, _depositType is not assigned and keeps its previous value,
        /// which is null on a new instance. The sector byte is masked to 0..255 and then cast to
        /// sbyte, so 200 reads back as -56.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            //Read depositType
            if(readNullableObject(input)) {
                _depositType = com.alvoria.anno.deposit.DepositType.byOrdinal(input.readInt());
            }
            //Read sectorId
            _sectorId = (sbyte) (input.readByte() & 0xff);
        }
        public virtual string toString()
        {
            return "IsoElementVO [depositType=" + _depositType
                     + ", sectorId=" +  _sectorId + "]";
        }
        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Requires the same runtime type, then compares deposit types with DepositType.Equals and
        /// sector ids by value.
        /// </summary>
        public override bool Equals(object obj) {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;
            BaseIsoElementVO other = (BaseIsoElementVO)obj;
            if(this._depositType == null)
            {
                if(other._depositType != null)
                {
                    return false;
                }
            }
            else if (!this._depositType.Equals(other._depositType))
            {
                return false;
            }
            if(this._sectorId != other._sectorId)
            {
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Standard 17/31 combination in an unchecked block, so overflow wraps instead of throwing.
        /// Example: null deposit type and sector 4 give 31 × 17 = 527, then 31 × 527 + 4 = 16341.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 17;
                result = 31 * result + (_depositType == null ? 0 : _depositType.GetHashCode());
                result = 31 * result + _sectorId;
                return result;
            }
        }
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
            return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value,output);
        }
        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
        }
        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value,output);
        }
        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }
        public virtual VODynamicType duplicate() 
        {
	        IsoElementVO duplicate = (IsoElementVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(IsoElementVO));
	        duplicate.duplicated = true;
	        initializeDuplicate(duplicate);
	        duplicateValues(duplicate);
	        duplicateSubclassValues(duplicate);
	        return duplicate;
        }
        
        /// <summary>
        /// Copies the deposit type reference and the sector id as they are; the DepositType object
        /// itself is not duplicated.
        /// </summary>
        protected void duplicateValues (IsoElementVO duplicate) 
        {
            duplicate._depositType = _depositType;
            duplicate._sectorId = _sectorId;


	    }
	    
        protected void initializeDuplicate (IsoElementVO duplicate) 
        {


	    }
	    
        protected virtual void duplicateSubclassValues (IsoElementVO duplicate)
        {

        }
        
        public virtual System.Type serializationType()
        {
            return typeof(IsoElementVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }


    }
}
