/*
 * Holds a name string and a UniqueEntityId and moves them through an AMF3 data stream.
 * writeExternal sends the name as UTF text, then the id's short class key, an optional component
 * header and the id's own body, and readExternal reads them back in that order. Setters reject
 * null, ignore equal values and return the concrete RenameObjectVO for chaining. duplicate shares
 * the name reference and deep-copies the id.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno.entity;

namespace com.alvoria.anno.communication {
	public abstract class BaseRenameObjectVO : IExternalizable, Duplicable, VODynamicType {

		#region The following code is generated
		#region Declarations
		protected bool duplicated;

		/// <summary>
		/// Starts null, so writeExternal throws until a name is set or read. _uniqueId instead
		/// starts as a new empty id.
		/// </summary>
		private string _name;
		private com.alvoria.anno.entity.UniqueEntityId _uniqueId = new com.alvoria.anno.entity.UniqueEntityId();
		#endregion

		#region Serializer
		protected static SerializationFactory serializationFactory { get { return SerializationFactory.INSTANCE; } }
		#endregion

		#region Getters and Setters
		public RenameObjectVO setName(string _name) {
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool shouldSet = false;
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
					
				}
			} else {
				// A name that equals the held one is not stored, so the existing string reference
				// stays.
				if (shouldSet || !this._name.Equals(_name)) {
					this._name = _name;
					
				}
			}

			return ((RenameObjectVO) this);
		}
		public string name { 
			get { return _name; } 
			set {setName(value);}
     	}	

		public RenameObjectVO setUniqueId(com.alvoria.anno.entity.UniqueEntityId _uniqueId) {
			if (_uniqueId == null) {
				throw new System.ArgumentException("uniqueId cannot be null");
			}
			bool shouldSet = false;
			// A duplicated id held under a different reference always replaces the current one,
			// even when Equals reports them equal. An equal non-duplicate is ignored and the old
			// reference stays.
			shouldSet = _uniqueId.isDuplicated() && (_uniqueId != this._uniqueId);

			if (this._uniqueId == null) {
				if (_uniqueId != null) {
					this._uniqueId = _uniqueId;
					
				}
			} else {
				if (shouldSet || !this._uniqueId.Equals(_uniqueId)) {
					this._uniqueId = _uniqueId;
					
				}
			}

			return ((RenameObjectVO) this);
		}
		public com.alvoria.anno.entity.UniqueEntityId uniqueId { 
			get { return _uniqueId; } 
			set {setUniqueId(value);}
     	}	

		#endregion

		public virtual void writeExternal(IDataOutput output) {
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if (_uniqueId == null) {
				throw new System.ArgumentException("uniqueId cannot be null");
			}
			// The id has no presence check: its key follows the name directly, so readExternal
			// reads the short right after the UTF string.
			output.writeUTF(_name);
			short uniqueId_key = serializationFactory.getClassIdentifier(_uniqueId);
			output.writeShort(uniqueId_key);
			if (serializationFactory.isComponent(uniqueId_key)) {
				((com.alvoria.anno.component.ComponentVO)(object) _uniqueId).writeComponentHeader(output);
			}

			_uniqueId.writeExternal(output);
		}

		public virtual void readExternal(IDataInput input) {
			_name = input.readUTF();
			short uniqueId_key = input.readShort();
			if (serializationFactory.isComponent(uniqueId_key)) {
				// Component keys go through readComponent with the stream and other keys through
				// plain instantiation. readExternal then fills in either one.
				_uniqueId = (com.alvoria.anno.entity.UniqueEntityId) serializationFactory.readComponent(input, uniqueId_key);
			} else {
				_uniqueId = (com.alvoria.anno.entity.UniqueEntityId) serializationFactory.instantiate(uniqueId_key);
			}
			_uniqueId.readExternal(input);
		}

		#region Java specifics
		public virtual string toString() {
			return "RenameObjectVO [name=" + _name + ", uniqueId=" + _uniqueId + "]";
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
			// Requires the same runtime type, then compares the name and the id with Equals.
			if (this.GetType() != obj.GetType()) {
				return false;
			}

			BaseRenameObjectVO other = ((BaseRenameObjectVO) obj);
			if (_name == null) {
				if (other._name != null) {
					return false;
				}
			} else if (!_name.Equals(other._name)) {
				return false;
			}
			if (_uniqueId == null) {
				if (other._uniqueId != null) {
					return false;
				}
			} else if (!_uniqueId.Equals(other._uniqueId)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Only the name feeds the hash, so two instances with the same name and different ids
			// share a hash but still differ under Equals.
			return _name == null ? 0 : _name.GetHashCode();
		}
		#endregion

		#region Serialization methods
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
		#endregion

		#region Duplicate methods
		/// <summary>
		/// Creates a RenameObjectVO through InstantiationUtil, marks it duplicated, copies the
		/// values and then runs the subclass hook.
		/// </summary>
		public virtual VODynamicType duplicate() {
			RenameObjectVO duplicate = ((RenameObjectVO) InstantiationUtil.Instantiate(typeof(RenameObjectVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(RenameObjectVO duplicate) {
			// Strings are immutable, so sharing the reference is enough. The id is duplicated so
			// the copy owns its own.
			duplicate._name = _name;
			if(_uniqueId != null) {
				duplicate._uniqueId = (com.alvoria.anno.entity.UniqueEntityId) _uniqueId.duplicate();
			}
		}

		protected void initializeDuplicate(RenameObjectVO duplicate) {
		}
		
		protected virtual void duplicateSubclassValues(RenameObjectVO duplicate) {
		}

		public virtual System.Type serializationType() {
			return typeof(RenameObjectVO);
		}

		public virtual bool isDuplicated() {
			return duplicated;
		}
		#endregion
		#endregion
	}
}
