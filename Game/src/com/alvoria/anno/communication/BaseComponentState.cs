using com.alvoria.anno.components;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.communication {
	
	
	/// <summary>
	/// Value object for one component's state on one entity. It is written as the component type's
	/// ordinal, then the entity id, then the version. readExternal must read the fields in exactly
	/// this order.
	/// </summary>
	public abstract class BaseComponentState: IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated;
		
		private ComponentTypes _componentType;
		
		private int _entityId;
		
		private int _version;
		
		/// <summary> Abstract base class for com.alvoria.anno.communication.ComponentState. </summary>
		protected BaseComponentState() {
		}
		
		/// <summary>
		/// Shared serialization factory, exposed so that subclasses can reach it.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
			
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public ComponentState setComponentType(ComponentTypes _componentType) {
			// A null component type is rejected here, so writeExternal's null check can only fail
			// on an instance that was never given a type.
			if (_componentType == null) {
				throw new System.ArgumentException("componentType cannot be null");
			}
			bool valueWasEqual = false;
			// The value is stored only when it differs from the current one. The end state is the
			// same either way.
			if (this._componentType == null) {
				if (_componentType != null) {
					this._componentType = _componentType;
				}
			} else if (valueWasEqual || !this._componentType.Equals(_componentType)) {
				this._componentType = _componentType;
			}
			// The cast works only because ComponentState is the concrete subclass. Any other
			// subclass would throw InvalidCastException here.
			return (ComponentState) this;
		}
		public ComponentTypes componentType {
			get {
				return _componentType;
			}
			set {
				setComponentType(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public ComponentState setEntityId(int _entityId) {
			if (this._entityId != _entityId) {
				this._entityId = _entityId;
			}
			return (ComponentState) this;
		}
		public int entityId {
			get {
				return _entityId;
			}
			set {
				setEntityId(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public ComponentState setVersion(int _version) {
			if (this._version != _version) {
				this._version = _version;
			}
			return (ComponentState) this;
		}
		public int version {
			get {
				return _version;
			}
			set {
				setVersion(value);
			}
		}
		
		public virtual void  writeExternal(IDataOutput output) {
			
			
			if (_componentType == null) {
				throw new System.ArgumentException("componentType cannot be null");
			}
			// The enum travels as its ordinal. Reordering ComponentTypes changes what a stored or
			// in-flight number means on the other side.
			output.writeInt(_componentType.ordinal);
			output.writeInt(_entityId);
			// The version is sent as a single byte, not as a full int: 0 to 255, as ComponentVO
			// keeps it.
			output.writeByte((byte) _version);
		}
		
		public virtual void  readExternal(IDataInput input) {
			
			
			// Reads mirror writeExternal field for field. Adding a field means changing both
			// methods in the same position.
			_componentType = ComponentTypes.byOrdinal(input.readInt());
			_entityId = input.readInt();
			_version = input.readByte() & 255;
		}
		public virtual string toString() {
			
			
			return "ComponentState [" + "componentType=" + _componentType + ", " + "entityId=" + _entityId + ", " + "version=" + _version + "]";
		}
		
		public virtual bool equals(System.Object obj) {
			
			return Equals(obj);
		}
		
		/// <summary>
		/// Equality needs the exact same runtime type, so a subclass never equals its base. All
		/// three fields are compared by value.
		/// </summary>
		public override bool Equals(System.Object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseComponentState other = (BaseComponentState) obj;
			if (_componentType == null) {
				if (other._componentType != null)
					return false;
			} else if (!_componentType.Equals(other._componentType))
				return false;
			if (_entityId != other._entityId)
				return false;
			if (_version != other._version)
				return false;
			return true;
		}
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + (_componentType == null ? 0 : _componentType.GetHashCode());
				result = 31 * result + _entityId;
				result = 31 * result + _version;
				return result;
			}
		}
		
		protected bool writeNullableObject(System.Object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void  writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		/// <summary> Duplicates this instance for the serialization protocol.</summary>
		public virtual VODynamicType duplicate() {
			// The duplicate is always a ComponentState, whatever the runtime type of this
			// instance.
			ComponentState duplicate = (ComponentState) InstantiationUtil.Instantiate(typeof(com.alvoria.anno.communication.ComponentState));
			// The flag is set before copying so that the hooks below can already see the copy as a
			// duplicate.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary> Copies every property to the duplicate instance.</summary>
		protected void  duplicateValues(ComponentState duplicate) {
			
			
			// The component type reference is shared with the original, not cloned.
			duplicate._componentType = _componentType;
			duplicate._entityId = _entityId;
			duplicate._version = _version;
		}
		
		/// <summary> Prepares the duplicate instance before its properties are copied. This method is used by the 
		/// duplicate() method, which always calls the default empty constructor.
		/// </summary>
		protected void  initializeDuplicate(ComponentState duplicate) {
		}
		
		/// <summary> Copies the properties added by subclasses to the duplicate instance.
		/// It is used by the duplicate() method; the implementation here is empty.
		/// </summary>
		protected virtual void  duplicateSubclassValues(ComponentState duplicate) {
		}
		
		/// <summary> Reveals the actual type used during serialization. Override this method to 
		/// allow a different class to be used instead of this VO's type.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(ComponentState);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
