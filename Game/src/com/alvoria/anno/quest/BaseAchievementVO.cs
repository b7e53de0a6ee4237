/*
 * Represents an achievement component with a required name and AchievementType, built on
 * ComponentVO. Setters reject null, call setDirtyFlagFor_MODIFIED only when the value actually
 * changes, and return the instance cast to AchievementVO for chaining. Serialization writes the
 * ComponentVO part first, then the name and the type's ordinal; reading follows the same order and
 * turns the ordinal back into the shared AchievementType through byOrdinal.
 */
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.quest {
	public abstract class BaseAchievementVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {

		protected bool duplicated;

		private string _name;

		private AchievementType _type;

		protected BaseAchievementVO () {
		}


		/// <summary>
		/// Setting the same name again, e.g. "a" over "a", leaves the modified flag untouched; only
		/// a real change marks the component dirty.
		/// </summary>
		public AchievementVO setName (string _name) {
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool ignoreEquals = false;
			if(this._name == null) {
				if(_name != null) {
					this._name = _name;
					setDirtyFlagFor_MODIFIED();
				}
			} else if(ignoreEquals || !this._name.Equals(_name)) {
				this._name = _name;
				setDirtyFlagFor_MODIFIED();
			}
			return (AchievementVO)this;
		}

		public string name { 
			get { return _name; } 
			set { setName(value); } 
		}


		/// <summary>
		/// Same pattern as setName: null is rejected, and only a different type marks the component
		/// modified.
		/// </summary>
		public AchievementVO setType (AchievementType _type) {
			if(_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			bool ignoreEquals = false;
			if(this._type == null) {
				if(_type != null) {
					this._type = _type;
					setDirtyFlagFor_MODIFIED();
				}
			} else if(ignoreEquals || !this._type.Equals(_type)) {
				this._type = _type;
				setDirtyFlagFor_MODIFIED();
			}
			return (AchievementVO)this;
		}

		public AchievementType type { 
			get { return _type; } 
			set { setType(value); } 
		}
		/// <summary>
		/// Required fields are checked before the base part is written, so a failure writes
		/// nothing.
		/// </summary>
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if(_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			
			base.writeExternal(output);
			output.writeUTF(_name);
			// The ordinal is the wire key, so renumbering AchievementType ordinals changes how
			// stored data is read.
			output.writeInt(_type.ordinal);
		}

		public override void readExternal(FluorineFx.AMF3.IDataInput input) {
			base.readExternal(input);
			_name = input.readUTF();
			// An ordinal with no matching value makes byOrdinal throw ArgumentException, which
			// stops the read.
			_type = AchievementType.byOrdinal(input.readInt());
		}

		public override string toString() {
			return "AchievementVO [super=" + base.toString() + ", name=" + _name + ", type=" + _type + "]";
		}

		public override bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// The base fields must match first, then the exact runtime type, then name and type.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(this == obj) {
				return true;
			}
			if(obj == null) {
				return false;
			}
			if(!base.Equals(obj)) {
				return false;
			}
			if(GetType() != obj.GetType()) {
				return false;
			}
			BaseAchievementVO that = (BaseAchievementVO)obj;
			if(_name == null) {
				if(that._name != null) {
					return false;
				}
			} else if(!_name.Equals(that._name)) {
				return false;
			}
			if(_type == null) {
				if(that._type != null) {
					return false;
				}
			} else if(!_type.Equals(that._type)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Name and type do not contribute, so objects that differ only in those share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>
		/// Always creates an AchievementVO; it is marked as duplicated, initialized, given base and
		/// local fields, and only then passed to the subclass hook.
		/// </summary>
		public override VODynamicType duplicate() {
			var copy = (AchievementVO)InstantiationUtil.Instantiate(typeof(AchievementVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <summary>
		/// The type reference is shared, which is enough because each AchievementType value is a
		/// single shared instance.
		/// </summary>
		protected void duplicateValues(AchievementVO duplicate) {
			base.duplicateValues(duplicate);
			duplicate._name = _name;
			duplicate._type = _type;
		}

		protected void initializeDuplicate(AchievementVO duplicate) {
		}

		/// <summary>
		/// Override point for subclass fields; it runs after the name and type are already copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(AchievementVO duplicate) {
		}

		public override System.Type serializationType() {
			return typeof(AchievementVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
		
	}
}
