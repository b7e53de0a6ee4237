/*
 * Describes an item entry: an amount, a definition id, a quality, a list of parameter objects and
 * a premium flag, with AMF3 externalization, equality, hashing and duplication. The parameter list
 * is the only nested data: each element is written with a class identifier from
 * SerializationFactory and, for components, a component header, so readExternal can rebuild the
 * right type before the element reads its own fields. Equality compares the list element by
 * element through SerializationUtils, and duplicate copies each element through its own duplicate.
 * Setters return the object cast to ItemDataVO, so the concrete instance must be that subclass.
 */
namespace com.alvoria.anno.item {
	using flash;
	using FluorineFx.AMF3;
	using com.alvoria.anno.serialization;

	public abstract class BaseItemDataVO: IExternalizable, Duplicable, VODynamicType {

		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		protected bool duplicated;
		/// <summary>
		/// Defaults are amount 1, quality E and an empty parameter list, so a fresh object passes
		/// the null checks in writeExternal without further setup.
		/// </summary>
		private double _amount = 1;
		private int _itemDefinitionId;
		private ItemQuality _itemQuality = ItemQuality.E;
		private Vector<ItemParameterVO> _parameter = new Vector<ItemParameterVO>();
		private bool _premium;

		public ItemDataVO setAmount(double _amount) {
			if(this._amount != _amount) {
				this._amount = _amount;
				
			}
			
			return (ItemDataVO)this;		
		}

		public double amount {
			get {
				return _amount;
			}
			set {
				setAmount(value);
			}
		}

		public ItemDataVO setItemDefinitionId(int _itemDefinitionId) {
			if(this._itemDefinitionId != _itemDefinitionId) {
				this._itemDefinitionId = _itemDefinitionId;
				
			}
			
			return (ItemDataVO)this;		
		}

		public int itemDefinitionId {
			get {
				return _itemDefinitionId;
			}
			set {
				setItemDefinitionId(value);
			}
		}

		public ItemDataVO setItemQuality(ItemQuality _itemQuality) {
			if(_itemQuality == null) {
				throw new System.ArgumentException ("itemQuality cannot be null" );
			}
			bool ___dirty = false;
			if(this._itemQuality == null) {
				if(_itemQuality != null) {
					this._itemQuality = _itemQuality;
					
				}
			} else if ( ( ___dirty ) || (!this._itemQuality.Equals(_itemQuality))) {
				this._itemQuality = _itemQuality;
				
			}
			
			return (ItemDataVO)this;		
		}

		public ItemQuality itemQuality {
			get {
				return _itemQuality;
			}
			set {
				setItemQuality(value);
			}
		}

		/// <summary>
		/// Protected, so outside code sets it only through the parameter property. Null is refused;
		/// a list whose elements equal the stored ones leaves the stored list object in place
		/// instead of swapping in the argument.
		/// </summary>
		protected ItemDataVO setParameter(Vector<ItemParameterVO> _parameter) {
			if(_parameter == null) {
				throw new System.ArgumentException ("parameter cannot be null" );
			}
			bool ___dirty = false;
			if(this._parameter == null) {
				if(_parameter != null) {
					this._parameter = _parameter;
					
				}
			} else if ( ( ___dirty ) || (!SerializationUtils.ListElementEquals(this._parameter,_parameter)) ) {
				this._parameter = _parameter;
				
			}
			
			return (ItemDataVO)this;		
		}

		/// <summary>
		/// The getter returns the stored list itself, so callers can change its contents without
		/// passing through setParameter.
		/// </summary>
		public Vector<ItemParameterVO> parameter {
			get {
				return _parameter;
			}
			set {
				setParameter(value);
			}
		}

		public ItemDataVO setPremium(bool _premium) {
			if(this._premium != _premium) {
				this._premium = _premium;
				
			}
			
			return (ItemDataVO)this;		
		}

		public bool premium {
			get {
				return _premium;
			}
			set {
				setPremium(value);
			}
		}
		virtual public void writeExternal(IDataOutput output) {
		
			if(this.itemQuality == null) {
				throw new System.ArgumentException ("itemQuality cannot be null" );
			}
			
			if(this.parameter == null) {
				throw new System.ArgumentException ("parameter cannot be null" );
			}
			
			output.writeDouble(_amount);
			
			
			output.writeInt(_itemDefinitionId);
			
			
			// Quality travels as its ordinal and readExternal decodes it with
			// ItemQuality.byOrdinal, so member order is part of the format.
			output.writeInt(_itemQuality.ordinal);
			
			// The count is written first and includes null entries; each entry then carries its
			// own presence marker. Example: a list [p, null] writes 2, then p's marker, type id,
			// optional header and body, then only a marker for the null.
			output.writeInt(_parameter == null ? 0 : _parameter.length);
			if (_parameter != null) {
				foreach(ItemParameterVO element in _parameter)
				{
					if (writeNullableObject(element, output)) {
						short elementType = serializationFactory.getClassIdentifier(element);
						output.writeShort(elementType);
						
						// Components also get a header, so the reader rebuilds them through
						// readComponent instead of plain instantiate.
						if(serializationFactory.isComponent(elementType)) {
							((com.alvoria.anno.component.ComponentVO)(object)element).writeComponentHeader(output);
						}
											
						element.writeExternal(output);
					}
				}
			}
			
			
			output.writeBoolean(_premium);
		}

		virtual public void readExternal(IDataInput input) {
		
			_amount = input.readDouble();
			
			
			_itemDefinitionId = input.readInt();
			
			
			_itemQuality = ItemQuality.byOrdinal(input.readInt());
			
			// A negative count throws before anything is read into the list; zero yields an empty
			// list.
			int parameterlength = input.readInt();
			if (parameterlength < 0) {
				throw new System.ArgumentException ("parameter length cannot be negative" );
			}
			System.Collections.Generic.List<ItemParameterVO> readParameter = new System.Collections.Generic.List<ItemParameterVO>();
			for (int i = 0; i < parameterlength; i++) {
				ItemParameterVO element = null;
				// Absent entries stay null and are still added, so list length and positions match
				// what was written.
				if (readNullableObject( input)) { 
					short elementType = input.readShort();
					if(serializationFactory.isComponent(elementType)) {			
						element = (ItemParameterVO)(object)serializationFactory.readComponent(input, elementType);
					} else {																
						element = (ItemParameterVO)(object)serializationFactory.instantiate(elementType);
					}
					((IExternalizable)element).readExternal(input);
				}
				readParameter.Add(element);
			}
			// Elements are gathered in a List first, then copied into a Vector sized to the final
			// count.
			_parameter = new Vector<ItemParameterVO>(readParameter.Count);
			for (int i = 0; i < readParameter.Count; i++) {
				_parameter[i] = readParameter[i];
			}
			
			
			_premium = input.readBoolean();
		}

		public virtual string toString() {
			return "ItemDataVO [amount=" + _amount + ", itemDefinitionId=" + _itemDefinitionId + ", itemQuality=" + _itemQuality + ", parameter=" + _parameter + ", premium=" + _premium + "]";
		}

		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}

		public override bool Equals(object obj) {
		  if (this == obj) {
				return true;
			}
		   if (obj == null) {
				return false;
			}
		   if (this.GetType() != obj.GetType()) {
				return false;
			}
		   BaseItemDataVO other = (BaseItemDataVO)obj;
			if (_amount != other._amount) {
				return false;
			}
			if (_itemDefinitionId != other._itemDefinitionId) {
				return false;
			}
			if (_itemQuality == null) {
				if (other._itemQuality != null) {
					return false;
				}
			} else if (!_itemQuality.Equals(other._itemQuality)) {
				return false;
			}
			if (_parameter == null) {
				if (other._parameter != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_parameter, other._parameter)) {
				return false;
			}
			if (_premium != other._premium) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// The parameter list is left out of the hash: equal objects still hash alike, but objects
		/// differing only in parameters collide. Premium adds 1231 for true, 1237 for false.
		/// Example: from 17 the first step gives 527 plus the amount's hash.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + _itemDefinitionId;
				result = 31 * result + (_itemQuality == null ? 0 : _itemQuality.GetHashCode());
				result = 31 * result + (_premium ? 1231 : 1237);
				return result;
			}
		}

		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}

		/*
		 * Create a duplicate of this object
		 */	
		virtual public VODynamicType duplicate() {
   			
   			ItemDataVO duplicate = (ItemDataVO)InstantiationUtil.Instantiate(typeof(ItemDataVO));
   			duplicate.duplicated = true;
   			
			initializeDuplicate(duplicate);
   			 
   			duplicateValues(duplicate);
   			
   			duplicateSubclassValues(duplicate);
   			
   			return duplicate;
		}

		/*
		 * Copy all fields of this class into the duplicate
		 */		
   		protected void duplicateValues(ItemDataVO duplicate) {
   			duplicate._amount = _amount;
			duplicate._itemDefinitionId = _itemDefinitionId;
			duplicate._itemQuality = _itemQuality;
				
			// Deep copy: each non-null parameter is replaced by its own duplicate and null entries
			// stay null at the same index, so changing a copied element never touches the
			// original.
			if(_parameter != null) {
				int __alengthduplicate_parameter = _parameter.length;
				Vector<ItemParameterVO> _tmpduplicate_parameter = new Vector<ItemParameterVO>(__alengthduplicate_parameter); 
				for(int __i=0;__i<__alengthduplicate_parameter; ++__i) {
					ItemParameterVO _tmpparameter = _parameter[__i];
					if (_tmpparameter !=null) {
						_tmpparameter = (ItemParameterVO)_tmpparameter.duplicate();
					}	
					_tmpduplicate_parameter[__i] = _tmpparameter; 
				}
				duplicate._parameter = _tmpduplicate_parameter;
			}
			duplicate._premium = _premium;
   		}

		/*
		 * Called, when the duplicate object needs to initialized
		 */		
		protected void initializeDuplicate(ItemDataVO duplicate) {
   			
		}

		/* 
		 * Hook method to copy fields from subclass
		 */
		virtual protected void duplicateSubclassValues(ItemDataVO duplicate) {
			
		}
		
		/// <summary>
		/// Reports ItemDataVO to the serializer, matching the concrete type duplicate builds.
		/// </summary>
		virtual public System.Type serializationType() {
			return typeof(ItemDataVO);
		}

		virtual public bool isDuplicated() {
			return duplicated;
		}
	}
}
