/*
 * Abstract value object for an influence area type definition, holding a color, an id and a name.
 * Fluent setters return the object as InfluenceAreaTypeDefinitionVO so calls can chain, and the
 * properties route through them. writeExternal and readExternal move the three fields over AMF3 in
 * a fixed order. Equals and GetHashCode use the same fields. duplicate() builds a fresh instance,
 * flags it, copies the fields and then runs a subclass hook.
 */
namespace com.alvoria.anno.influencearea {
    
    public abstract class BaseInfluenceAreaTypeDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
        public const int ID_INVALID = 0;
        
        /// <summary>
        /// Set to true only on the copy made by duplicate(); readExternal leaves it untouched.
        /// </summary>
        protected bool duplicated;
		
		private int _color;
		
		private int _id;
		
		private string _name;
		
		protected BaseInfluenceAreaTypeDefinitionVO() {
		}
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
                return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Assigns only when the value differs, then returns the object for chaining, e.g.
		/// setColor(5).setId(2).
		/// </summary>
		public InfluenceAreaTypeDefinitionVO setColor(int _color) {
			bool noChange = false;
			
			if (this._color != _color) {
				this._color = _color;
			}
			
			return this as InfluenceAreaTypeDefinitionVO;
		}
		
		public int color {
			get {
				return this._color;
			}
			set {
				setColor(value);
			}
		}
		
		public InfluenceAreaTypeDefinitionVO setId(int _id) {
			bool noChange = false;
			
			if (this._id != _id) {
				this._id = _id;
			}
			
			return this as InfluenceAreaTypeDefinitionVO;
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
		/// A null name is rejected with ArgumentException before any comparison, so the property
		/// setter can't clear the name either.
		/// </summary>
		public InfluenceAreaTypeDefinitionVO setName(string _name) {
			if(_name == null) {
    			throw new System.ArgumentException("name cannot be null");
    		}
    		bool noChange = false;
			
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
				}
			}
			else if (noChange || !this._name.Equals(_name)) {
				this._name = _name;
			}
			
			return this as InfluenceAreaTypeDefinitionVO;
		}
		
		public string name {
			get {
				return this._name;
			}
			set {
				setName(value);
			}
		}
		
		/// <summary>
		/// The null check runs before anything is written, so a failing call emits no partial
		/// record; the field order color, id, name must match readExternal.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			if (_name == null) {
    			throw new System.ArgumentException("name cannot be null");
    		}
    		output.writeInt(_color);
			output.writeInt(_id);
			output.writeUTF(_name);
		}
		
		/// <summary>
		/// Reads in the same order writeExternal writes; the name is assigned as read, without the
		/// null check the setter applies.
		/// </summary>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			_color = input.readInt();
			_id = input.readInt();
			_name = input.readUTF();
		}
		
		public virtual string toString() {
			return "InfluenceAreaTypeDefinitionVO [color=" + _color + ", id=" + _id + ", name=" + _name + "]";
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
            // Requires identical runtime types, so a subclass instance never equals an instance of
            // a different subclass even with matching fields.
            if (this.GetType() != obj.GetType()) {
                return false;
            }
            BaseInfluenceAreaTypeDefinitionVO other = (BaseInfluenceAreaTypeDefinitionVO)obj;
            if (_color != other._color) {
            	return false;
            }
            if (_id != other._id) {
            	return false;
            }
            if (_name == null) {
            	if (other._name != null) {
                	return false;
                }
            }
            else if (!_name.Equals(other._name)) {
            	return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hash built from the same fields Equals compares, so equal records hash alike.
        /// </summary>
        public override int GetHashCode() {
        	// unchecked lets the multiply-by-31 steps wrap on overflow; e.g. color 2, id 3, null
        	// name gives 33, then 1026, then 31806.
        	unchecked {
        		int result = 1;
        		result = 31 * result + _color;
        		result = 31 * result + _id;
        		result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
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
		
		public virtual VODynamicType duplicate() {
			// Steps run in this order: create, flag, empty initialize hook, copy base fields,
			// subclass hook; the copy shares the same name string reference.
			InfluenceAreaTypeDefinitionVO duplicate = com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(InfluenceAreaTypeDefinitionVO)) as InfluenceAreaTypeDefinitionVO;
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(InfluenceAreaTypeDefinitionVO duplicate) {
			duplicate._color = _color;
			duplicate._id = _id;
			duplicate._name = _name;
		}
		
		protected void initializeDuplicate(InfluenceAreaTypeDefinitionVO duplicate) {
		}
		
		/// <summary>
		/// Overrides copy subclass fields; it runs after the base fields are already copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(InfluenceAreaTypeDefinitionVO duplicate) {
		}
		
		/// <summary>
		/// Reports InfluenceAreaTypeDefinitionVO for every subclass unless overridden.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(InfluenceAreaTypeDefinitionVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
    }
}
