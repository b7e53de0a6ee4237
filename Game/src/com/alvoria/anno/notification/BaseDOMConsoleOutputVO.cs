/*
 * Carries a console message string together with its DOMConsoleOutputType. The message is written
 * as a UTF string and the type as its int ordinal, and readExternal turns that int back into a
 * type with byOrdinal. Both setters reject null and replace the field only when Equals reports a
 * difference. duplicate copies both references into a new DOMConsoleOutputVO.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.notification
{
    public abstract class BaseDOMConsoleOutputVO : IExternalizable, Duplicable, VODynamicType
    {
        protected static SerializationFactory serializationFactory  { get { return SerializationFactory.INSTANCE; } }
        protected bool duplicated;
        
        private string _msg;
        private DOMConsoleOutputType _type;
        
        /// <summary>
        /// Null throws ArgumentException. An equal string, compared ordinally, leaves the current
        /// reference in place.
        /// </summary>
        public DOMConsoleOutputVO setMsg(string _msg)
        {
        	if (_msg == null)
        		throw new System.ArgumentException("msg cannot be null");
        	
        	bool forceChange = false;
        	
        	if (this._msg == null)            
            {
                if (_msg != null)
                {
                    this._msg = _msg;
                    
                }
            }
            else if (forceChange || !this._msg.Equals(_msg))
            {
                this._msg = _msg;
                
            }
        	return (DOMConsoleOutputVO) this;
        }
        public string msg  { get { return _msg; }  set { setMsg(value); } }
        
        /// <summary>
        /// Same rule as setMsg: null throws, and a value equal under the type's Equals keeps the
        /// held instance.
        /// </summary>
        public DOMConsoleOutputVO setType(DOMConsoleOutputType _type)
        {
        	if (_type == null)
        		throw new System.ArgumentException("type cannot be null");
        	
        	bool forceChange = false;
        	
        	if (this._type == null)            
            {
                if (_type != null)
                {
                    this._type = _type;
                    
                }
            }
            else if (forceChange || !this._type.Equals(_type))
            {
                this._type = _type;
                
            }
        	return (DOMConsoleOutputVO) this;
        }
        public DOMConsoleOutputType type  { get { return _type; }  set { setType(value); } }
        
        /// <summary>
        /// Both fields are checked before the first write, so a missing field throws with nothing
        /// written.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            if (_msg == null)
        		throw new System.ArgumentException("msg cannot be null");
            if (_type == null)
        		throw new System.ArgumentException("type cannot be null");
            
        	output.writeUTF(_msg);
        	// Only the ordinal goes on the wire. readExternal maps it back with
        	// DOMConsoleOutputType.byOrdinal, so writer and reader must agree on the ordinal
        	// numbering.
        	output.writeInt(_type.ordinal);
        }

        public virtual void readExternal(IDataInput input)
        {
        	_msg = input.readUTF();
        	// Reads in the same order writeExternal wrote: the string first, then the type's
        	// ordinal.
        	_type = DOMConsoleOutputType.byOrdinal(input.readInt());
        }

        public virtual string toString() 
        {
            return "DOMConsoleOutputVO [msg=" + _msg + ", type=" + _type + "]";
        }
        
        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// Requires the exact runtime type, then compares the message by string equality and the
        /// type by its own Equals. Null equals only null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;

            BaseDOMConsoleOutputVO other = (BaseDOMConsoleOutputVO) obj;
            
            if (_msg == null) {
                if (other._msg != null)
                    return false;
            } else if (!_msg.Equals(other._msg))
                return false;
            
            if (_type == null) {
                if (other._type != null)
                    return false;
            } else if (!_type.Equals(other._type))
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Combines both field hashes, so objects that are equal under Equals hash alike. With both
        /// fields null the result is 31 * (31 * 17 + 0) + 0 = 16337. unchecked lets large products
        /// wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 17;
                result = 31 * result + (_msg == null ? 0 : _msg.GetHashCode());
                result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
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
        /// Always builds a DOMConsoleOutputVO, marks it duplicated, then runs the init, value-copy
        /// and subclass hooks in that order.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            DOMConsoleOutputVO duplicate = (DOMConsoleOutputVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(DOMConsoleOutputVO));
            duplicate.duplicated = true;
            
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            
            return duplicate;
        }
              
        /// <summary>
        /// Both references are shared rather than duplicated. The string is immutable, and the type
        /// is copied as the same object.
        /// </summary>
        protected void duplicateValues(DOMConsoleOutputVO duplicate)
        {
        	duplicate._msg = _msg;
        	duplicate._type = _type;
        }
              
        protected void initializeDuplicate(DOMConsoleOutputVO duplicate)
        {
        }
              
        /// <summary>
        /// Runs after the message and type are copied, as a hook for subclass fields.
        /// </summary>
        protected virtual void duplicateSubclassValues(DOMConsoleOutputVO duplicate)
        {
        }
        
        public virtual System.Type serializationType()
        {
            return typeof(DOMConsoleOutputVO);
        }
        
        /// <summary>
        /// True for objects produced by duplicate, which sets the flag before copying values.
        /// </summary>
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
