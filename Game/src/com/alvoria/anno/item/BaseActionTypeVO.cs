/*
 * Holds an item action type made of an id, a name and a needsRemaining flag. It writes these to
 * AMF3 in a fixed order and compares and hashes by all three. It copies them into a new
 * ActionTypeVO through duplicate(). Setters store a value only when it differs and record nothing
 * else. Each returns the object as ActionTypeVO for chaining.
 */
namespace com.alvoria.anno.item {
    
    /// <summary>
    /// Base for item action types; concrete instances are ActionTypeVO, which the setters and
    /// duplicate() rely on.
    /// </summary>
    public abstract class BaseActionTypeVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
        
        protected bool duplicated;
		
		private int _id;
		
		private string _name;
		
		/// <summary>
		/// Defaults to false; it is written with writeBoolean and read back with readBoolean.
		/// </summary>
		private bool _needsRemaining;
		
		protected BaseActionTypeVO() {
		}
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
                return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Chaining setter; returns null if this object is not an ActionTypeVO.
		/// </summary>
		public ActionTypeVO setId(int _id) {
			bool noChange = false;
			
			if (this._id != _id) {
				this._id = _id;
			}
			
			return this as ActionTypeVO;
		}
		
		public int id {
			get {
				return this._id;
			}
			set {
				setId(value);
			}
		}
		
		/// <summary>
		/// A null name throws; readExternal assigns readUTF's result directly.
		/// </summary>
		public ActionTypeVO setName(string _name) {
			if(_name == null) {
    			throw new System.ArgumentException("name cannot be null");
    		}
    		bool noChange = false;
			
			// Reached only while _name is still null, as on a fresh object, so the first setName
			// always stores its value.
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
				}
			}
			else if (noChange || !this._name.Equals(_name)) {
				this._name = _name;
			}
			
			return this as ActionTypeVO;
		}
		
		public string name {
			get {
				return this._name;
			}
			set {
				setName(value);
			}
		}
		
		public ActionTypeVO setNeedsRemaining(bool _needsRemaining) {
			bool noChange = false;
			
			if (this._needsRemaining != _needsRemaining) {
				this._needsRemaining = _needsRemaining;
			}
			
			return this as ActionTypeVO;
		}
		
		public bool needsRemaining {
			get {
				return this._needsRemaining;
			}
			set {
				setNeedsRemaining(value);
			}
		}
		
		/// <summary>
		/// Wire order id, name, needsRemaining; readExternal must read the same three in that
		/// order.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			if (_name == null) {
    			throw new System.ArgumentException("name cannot be null");
    		}
    		output.writeInt(_id);
			output.writeUTF(_name);
			output.writeBoolean(_needsRemaining);
		}
		
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			// Reads id, name and needsRemaining in write order; a stream written in any other
			// order would shift every later field.
			_id = input.readInt();
			_name = input.readUTF();
			_needsRemaining = input.readBoolean();
		}
		
		public virtual string toString() {
			return "ActionTypeVO [id=" + _id + ", name=" + _name + ", needsRemaining=" + _needsRemaining + "]";
		}
		
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
		
		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
            }
            if (obj == null) {
                return false;
            }
            // Only objects of the exact same runtime type can be equal.
            if (this.GetType() != obj.GetType()) {
                return false;
            }
            BaseActionTypeVO other = (BaseActionTypeVO)obj;
            if (_id != other._id) {
            	return false;
            }
            // Two null names count as equal, so two fresh objects with the same id and flag
            // compare equal before any name is set.
            if (_name == null) {
            	if (other._name != null) {
                	return false;
                }
            }
            else if (!_name.Equals(other._name)) {
            	return false;
            }
            if (_needsRemaining != other._needsRemaining) {
            	return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
        	unchecked {
        		// Worked example: with id 0, a null name and needsRemaining false, the steps give
        		// 17*31=527, then 527*31=16337, then 16337*31+1237=507684.
        		int result = 17;
        		result = 31 * result + _id;
        		result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
        		result = 31 * result + (_needsRemaining ? 1231 : 1237);
        		return result;
        	}
        }
        
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>
		/// Copies fields into a new ActionTypeVO and marks it duplicated; the name string is
		/// shared, not copied.
		/// </summary>
		public virtual VODynamicType duplicate() {
			// Always builds an ActionTypeVO, whatever the runtime type of this, and sets the flag
			// on the copy only.
			ActionTypeVO duplicate = com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ActionTypeVO)) as ActionTypeVO;
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(ActionTypeVO duplicate) {
			duplicate._id = _id;
			duplicate._name = _name;
			duplicate._needsRemaining = _needsRemaining;
		}
		
		protected void initializeDuplicate(ActionTypeVO duplicate) {
		}
		
		/// <summary>
		/// Hook for subclasses, called last by duplicate, so an override sees id, name and
		/// needsRemaining already copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(ActionTypeVO duplicate) {
		}
		
		public virtual System.Type serializationType() {
			return typeof(ActionTypeVO);
		}
		
		/// <summary>
		/// True only for copies made by duplicate(); writeExternal and readExternal do not carry
		/// the flag.
		/// </summary>
		public virtual bool isDuplicated() {
			return duplicated;
		}
    }
}
