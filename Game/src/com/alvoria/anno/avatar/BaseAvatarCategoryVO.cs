/*
 * Carries one avatar category's data between client and server: three required strings, a required
 * gender, an id, two flags and a priority id. The chainable setters reject null for the reference
 * fields and return the instance cast to AvatarCategoryVO, so any object built from this base must
 * be an AvatarCategoryVO. writeExternal checks the required fields and then emits all eight in a
 * fixed order, which readExternal consumes in the same order. Equals and GetHashCode cover the
 * same eight fields. duplicate builds a fresh AvatarCategoryVO, flags it, copies the fields and
 * then calls the virtual subclass hook.
 */
using System;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.avatar {

	// Wire format VO class for AvatarCategoryDefinitions and -Instances
	//
	public abstract class BaseAvatarCategoryVO : Duplicable, VODynamicType, FluorineFx.AMF3.IExternalizable {
		/// <summary>
		/// Gives subclasses the shared SerializationFactory.INSTANCE; each read goes to the static
		/// instance, so no object keeps its own factory.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {return SerializationFactory.INSTANCE;}
		}
		
		
		/// <summary>
		/// True only on instances built by duplicate(); duplicateValues does not copy it, and
		/// isDuplicated reports it.
		/// </summary>
		protected Boolean duplicated = false;
		
		
		/// <summary>
		/// Unlike the adventure slot VO, these setters raise no dirty flag; they only reject null
		/// and skip unchanged values.
		/// </summary>
		private string _categorySequence;
		/// <summary>
		/// The returned cast throws InvalidCastException when the runtime type is not
		/// AvatarCategoryVO or derived from it; otherwise calls chain, as in
		/// setName("hat").setId(3).
		/// </summary>
		public AvatarCategoryVO setCategorySequence(string _categorySequence) {
			if (_categorySequence == null) {
				throw new System.ArgumentException("categorySequence cannot be null");
			}
			if (this._categorySequence == null) {
				if (_categorySequence != null) {
					this._categorySequence = _categorySequence;
				}
			} else {
				if (!(this._categorySequence.Equals(_categorySequence))) {
					this._categorySequence = _categorySequence;
				}
			}
			return (AvatarCategoryVO) this;
		}
		public string categorySequence {
			get {return _categorySequence;}
			set {this.setCategorySequence(value);}
		}
		
		private string _displayCategoryName;
		public AvatarCategoryVO setDisplayCategoryName(string _displayCategoryName) {
			if (_displayCategoryName == null) {
				throw new System.ArgumentException("displayCategoryName cannot be null");
			}
			if (this._displayCategoryName == null) {
				if (_displayCategoryName != null) {
					this._displayCategoryName = _displayCategoryName;
				}
			} else {
				if (!(this._displayCategoryName.Equals(_displayCategoryName))) {
					this._displayCategoryName = _displayCategoryName;
				}
			}
			return (AvatarCategoryVO) this;
		}
		public string displayCategoryName {
			get {return _displayCategoryName;}
			set {this.setDisplayCategoryName(value);}
		}
		
		private AvatarGender _gender;
		/// <summary>
		/// AvatarGender's constructor is private, so callers can only pass its three shared values
		/// or null; null is rejected here and again in writeExternal.
		/// </summary>
		public AvatarCategoryVO setGender(AvatarGender _gender) {
			if (_gender == null) {
				throw new System.ArgumentException("gender cannot be null");
			}
			if (this._gender == null) {
				if (_gender != null) {
					this._gender = _gender;
				}
			} else {
				if (!(this._gender.Equals(_gender))) {
					this._gender = _gender;
				}
			}
			return (AvatarCategoryVO) this;
		}
		public AvatarGender gender {
			get {return _gender;}
			set {this.setGender(value);}
		}
		
		private int _id;
		public AvatarCategoryVO setId(int _id) {
			if (this._id != _id) {
				this._id = _id;
			}
			return (AvatarCategoryVO) this;
		}
		public int id {
			get {return _id;}
			set {this.setId(value);}
		}
		
		private bool _isColorable;
		public AvatarCategoryVO setIsColorable(bool _isColorable) {
			if (this._isColorable != _isColorable) {
				this._isColorable = _isColorable;
			}
			return (AvatarCategoryVO) this;
		}
		public bool isColorable {
			get {return _isColorable;}
			set {this.setIsColorable(value);}
		}
		
		private bool _isMovable;
		public AvatarCategoryVO setIsMovable(bool _isMovable) {
			if (this._isMovable != _isMovable) {
				this._isMovable = _isMovable;
			}
			return (AvatarCategoryVO) this;
		}
		public bool isMovable {
			get {return _isMovable;}
			set {this.setIsMovable(value);}
		}
		
		private string _name;
		public AvatarCategoryVO setName(string _name) {
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
				}
			} else {
				if (!(this._name.Equals(_name))) {
					this._name = _name;
				}
			}
			return (AvatarCategoryVO) this;
		}
		public string name {
			get {return _name;}
			set {this.setName(value);}
		}
		
		private int _priorityId;
		public AvatarCategoryVO setPriorityId(int _priorityId) {
			if (this._priorityId != _priorityId) {
				this._priorityId = _priorityId;
			}
			return (AvatarCategoryVO) this;
		}
		public int priorityId {
			get {return _priorityId;}
			set {this.setPriorityId(value);}
		}
		
		
		/// <summary>
		/// Every string field and gender is checked before the first write, so a null fails before
		/// any bytes are emitted.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			// A freshly instantiated VO has all four reference fields null, so writing it before
			// the setters or readExternal have run throws on categorySequence first.
			if (_categorySequence == null) {
				throw new System.ArgumentException("categorySequence cannot be null");
			}
			if (_displayCategoryName == null) {
				throw new System.ArgumentException("displayCategoryName cannot be null");
			}
			if (_gender == null) {
				throw new System.ArgumentException("gender cannot be null");
			}
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			// The wire order is alphabetical by field name and must match readExternal and the
			// server exactly.
			output.writeUTF(_categorySequence);
			// writeUTF prefixes each string with its length, which lets readUTF find where it
			// ends; the ints and booleans that follow have fixed widths, so reordering any write
			// shifts every later field on the reading side.
			output.writeUTF(_displayCategoryName);
			// Gender travels as its ordinal, 0 to 2; readExternal maps it back with byOrdinal,
			// which throws on any other number.
			output.writeInt(_gender.ordinal);
			output.writeInt(_id);
			output.writeBoolean(_isColorable);
			output.writeBoolean(_isMovable);
			output.writeUTF(_name);
			output.writeInt(_priorityId);
		}
		public virtual void readExternal(IDataInput input) {
			// Fields are assigned directly, so the null checks in the setters do not apply to
			// values that come off the wire.
			_categorySequence = input.readUTF();
			_displayCategoryName = input.readUTF();
			// An ordinal outside 0 to 2, say 3, makes byOrdinal throw after the two strings are
			// already assigned, leaving the object half updated with its older id, flags, name and
			// priority.
			_gender = AvatarGender.byOrdinal(input.readInt());
			_id = input.readInt();
			_isColorable = input.readBoolean();
			_isMovable = input.readBoolean();
			_name = input.readUTF();
			_priorityId = input.readInt();
		}
		/// <summary>
		/// Null strings concatenate as empty text, so an unset name prints as "name="; gender is
		/// turned into text through C# ToString().
		/// </summary>
		public virtual String toString() {
			return "AvatarCategoryVO [categorySequence=" + _categorySequence + ", " + "displayCategoryName=" + _displayCategoryName + ", gender=" + _gender + ", " + "id=" + _id + ", isColorable=" + _isColorable + ", isMovable=" + _isMovable + ", " + "name=" + _name + ", priorityId=" + _priorityId + "]";
		}
		
		/// <summary>
		/// Keeps the lower-case name in step with Equals, so either spelling gives the same answer.
		/// </summary>
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
		public override bool Equals(object obj) {
			// Both operands are typed object here, so == is a reference check, and the same
			// instance returns true at once.
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// Exact runtime type must match, so a subclass instance never equals a base-typed one
			// even with identical fields.
			if (!this.GetType().Equals(obj.GetType())) {
				return false;
			}
			// This cast cannot fail, because the runtime types were just found identical.
			BaseAvatarCategoryVO other = (BaseAvatarCategoryVO) obj;
			if (_categorySequence == null) {
				if (other._categorySequence != null) {
					return false;
				}
			} else {
				if (!(_categorySequence.Equals(other._categorySequence))) {
					return false;
				}
			}
			if (_displayCategoryName == null) {
				if (other._displayCategoryName != null) {
					return false;
				}
			} else {
				if (!(_displayCategoryName.Equals(other._displayCategoryName))) {
					return false;
				}
			}
			if (_gender == null) {
				if (other._gender != null) {
					return false;
				}
			} else {
				// Gender values are singletons, so this amounts to a reference comparison.
				if (!(_gender.Equals(other._gender))) {
					return false;
				}
			}
			if (_id != other._id) {
				return false;
			}
			if (_isColorable != other._isColorable) {
				return false;
			}
			if (_isMovable != other._isMovable) {
				return false;
			}
			if (_name == null) {
				if (other._name != null) {
					return false;
				}
			} else {
				if (!(_name.Equals(other._name))) {
					return false;
				}
			}
			if (_priorityId != other._priorityId) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Hash code is computed from the same field values that Equals compares.
		/// </summary>
		public override int GetHashCode() {
			// unchecked lets the multiply-and-add chain wrap instead of throwing; each field adds
			// one step weighted by 31, and booleans and nulls contribute 1 or 0. For a default
			// instance every term is 0, so the result is 17 multiplied by 31 eight times, wrapped
			// to 32 bits.
			unchecked {
				int result = 17;
				result = 31 * result + (_categorySequence == null ? 0 : _categorySequence.GetHashCode());
				result = 31 * result + (_displayCategoryName == null ? 0 : _displayCategoryName.GetHashCode());
				result = 31 * result + (_gender == null ? 0 : _gender.GetHashCode());
				result = 31 * result + _id;
				result = 31 * result + (_isColorable ? 1 : 0);
				result = 31 * result + (_isMovable ? 1 : 0);
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _priorityId;
				return result;
			}
		}
		/// <summary>
		/// Thin wrappers over SerializationUtils for subclasses; the fields of this class are
		/// written directly and never pass through them.
		/// </summary>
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
		
		/// <summary>
		/// The duplicated flag is set before the hooks run, so initializeDuplicate and
		/// duplicateSubclassValues already see the copy marked; the virtual subclass hook runs
		/// last, on a copy whose own fields are filled in.
		/// </summary>
		public virtual VODynamicType duplicate() {
			// The copy is always an AvatarCategoryVO; subclass fields must be copied in
			// duplicateSubclassValues.
			global::com.alvoria.anno.avatar.AvatarCategoryVO duplicate = (global::com.alvoria.anno.avatar.AvatarCategoryVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.avatar.AvatarCategoryVO));
			duplicate.duplicated = true;
			this.initializeDuplicate(duplicate);
			
			this.duplicateValues(duplicate);
			this.duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		/// <summary>
		/// Assigns the backing fields directly, bypassing the setters, so a source with unset
		/// strings or gender copies its nulls without an exception; strings are immutable, so a
		/// later change to either object cannot alter the other's text.
		/// </summary>
		protected void duplicateValues(global::com.alvoria.anno.avatar.AvatarCategoryVO duplicate) {
			duplicate._categorySequence = this._categorySequence;
			duplicate._displayCategoryName = this._displayCategoryName;
			// The gender reference is shared, which works because its values are singletons.
			duplicate._gender = this._gender;
			duplicate._id = this._id;
			duplicate._isColorable = this._isColorable;
			duplicate._isMovable = this._isMovable;
			duplicate._name = this._name;
			duplicate._priorityId = this._priorityId;
		}
		
		protected void initializeDuplicate(global::com.alvoria.anno.avatar.AvatarCategoryVO duplicate) {
		}
		
		protected virtual void duplicateSubclassValues(global::com.alvoria.anno.avatar.AvatarCategoryVO duplicate) {
		}
		
		/// <summary>
		/// Reports AvatarCategoryVO even for subclasses, matching the type that duplicate creates.
		/// </summary>
		public virtual Type serializationType() {
			return typeof(AvatarCategoryVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
