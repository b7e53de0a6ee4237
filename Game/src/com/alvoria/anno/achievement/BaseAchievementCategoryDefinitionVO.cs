using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.achievement
{
	/// <summary>
	/// Achievement category: a hidden flag, an id and a name, written in that fixed order.
	/// </summary>
	public abstract class BaseAchievementCategoryDefinitionVO : IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated = false;

		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Plain value field with no validation.
		/// </summary>
		private bool _hidden;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementCategoryDefinitionVO setHidden(bool _hidden) {
			// Never set to true; the setter assigns only when the value differs.
			bool changed = false;
			if (this._hidden != _hidden) {
				this._hidden = _hidden;
			}
			// Returns this for chaining; the cast needs an AchievementCategoryDefinitionVO
			// instance.
			return (AchievementCategoryDefinitionVO) this;
		}

		public bool hidden {
			get {
				return _hidden;
			}
			set {
				setHidden(value);
			}
		}

		private int _id;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementCategoryDefinitionVO setId(int _id) {
			bool changed = false;
			if (this._id != _id) {
				this._id = _id;
			}
			return (AchievementCategoryDefinitionVO) this;
		}

		public int id {
			get {
				return _id;
			}
			set {
				setId(value);
			}
		}

		private string _name;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementCategoryDefinitionVO setName(string _name) {
			// Null names are rejected, so once set a name cannot return to null.
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool changed = false;
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
				}
			} else if (changed || !this._name.Equals(_name)) {
				this._name = _name;
			}
			return (AchievementCategoryDefinitionVO) this;
		}

		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}

		virtual public void  writeExternal(IDataOutput output) {
			// Only the name can be null, so it is checked before any byte is written.
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			// Wire order is the boolean, then the int, then the UTF string; readExternal must
			// match it.
			output.writeBoolean(_hidden);
			output.writeInt(_id);
			output.writeUTF(_name);
		}

		virtual public void  readExternal(IDataInput input) {
			// Reads in the same order as writeExternal and skips the setter checks.
			_hidden = input.readBoolean();
			_id = input.readInt();
			_name = input.readUTF();
		}

		public virtual string toString() {
			return "AchievementCategoryDefinitionVO [hidden=" + _hidden + ", id=" + _id + ", name=" + _name + "]";
		}

		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Equal when the exact runtime type matches and hidden, id and name all match.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseAchievementCategoryDefinitionVO other = (BaseAchievementCategoryDefinitionVO) obj;
			if (_hidden != other._hidden) {
				return false;
			}
			if (_id != other._id) {
				return false;
			}
			if (_name == null) {
				if (other._name != null) {
					return false;
				}
			} else if (!_name.Equals(other._name)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Value hash over hidden, id and name, consistent with Equals.
		/// </summary>
		public override int GetHashCode() {
			int result = 1;
			result = 31 * result + (_hidden ? 1231 : 1237);
			result = 31 * result + _id;
			result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
			return result;
		}

		/// <summary>
		/// writes the give value to the output stream if it is not null and returns the result.
		/// </summary>
		/// <param name="value"> the value that should be checked against null </param>
		/// <returns> true if value was null and flag false is written on the output stream </returns>
		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		/// <summary>
		/// reads a nullable object marker and returns its boolean value which is true
		///  if the next object is not null.
		/// <para>
		/// You can use this method if you are writing the nullable value with
		///  one of the write...ForSerializable methods or with the
		///  writeNullableObject method.
		/// </para>
		/// </summary>
		/// <param name="input"> </param>
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}

		public virtual VODynamicType duplicate() {
			// Always creates an AchievementCategoryDefinitionVO. The flag is set first, then
			// values, then the subclass hook.
			AchievementCategoryDefinitionVO duplicate = (AchievementCategoryDefinitionVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(AchievementCategoryDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Every field is a value or an immutable string, so this copy is complete.
		/// </summary>
		protected void duplicateValues(AchievementCategoryDefinitionVO duplicate) {
			duplicate._hidden = _hidden;
			duplicate._id = _id;
			duplicate._name = _name;
		}

		protected void initializeDuplicate(AchievementCategoryDefinitionVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(AchievementCategoryDefinitionVO duplicate) {
		}

		public virtual System.Type serializationType() {
			return typeof(AchievementCategoryDefinitionVO);
		}

		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
