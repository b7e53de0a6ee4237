/*
 * Holds a name/value string pair that can be serialized through AMF3 externalization, compared,
 * hashed and duplicated. Both strings must be non-null: the setters reject null, and writeExternal
 * refuses to write until both are set. writeExternal writes name then value with writeUTF, and
 * readExternal must read them back in that same order. duplicate builds a new ItemParameterVO,
 * marks it as duplicated, then runs initializeDuplicate, duplicateValues and the overridable
 * duplicateSubclassValues in that order, so subclasses copy their own fields last.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item
{
	public abstract class BaseItemParameterVO : IExternalizable, Duplicable, VODynamicType
	{
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		protected bool duplicated;

		private string _name;

		/// <summary>
		/// Stores the name only when it differs from the current one and returns this cast to
		/// ItemParameterVO for chaining, so the instance must be an ItemParameterVO or the cast
		/// throws InvalidCastException. A null argument throws ArgumentException before any field
		/// changes.
		/// </summary>
		public ItemParameterVO setName(
			string _name) {
			if (_name == null) {
				throw new ArgumentException("name cannot be null");
			}
			bool valueChanged = false;
			if (this._name == null) {
				// recognize a change from undefined to the default value null
				if (_name != null) {
					this._name = _name;
				}
			} else {
				// !this._name is null
				if (valueChanged
					|| (!this._name.Equals(_name))) {
					this._name = _name;
				}
			}
			return (ItemParameterVO)this;
		}

		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}

		private string _value;

		public ItemParameterVO setValue(
			string _value) {
			if (_value == null) {
				throw new ArgumentException("value cannot be null");
			}
			bool valueChanged = false;
			if (this._value == null) {
				// recognize a change from undefined to the default value null
				if (_value != null) {
					this._value = _value;
				}
			} else {
				// !this._value is null
				if (valueChanged
					|| (!this._value.Equals(_value))) {
					this._value = _value;
				}
			}
			return (ItemParameterVO)this;
		}

		public string value {
			get {
				return _value;
			}
			set {
				setValue(value);
			}
		}

		/// Default constructor.
		protected BaseItemParameterVO()
		{
		}

		public virtual void writeExternal(IDataOutput output)
		{
			// Both checks run before anything is written, so a missing field leaves the output
			// untouched rather than half-written.
			if (_name == null) {
				throw new ArgumentException("name cannot be null");
			}
			if (_value == null) {
				throw new ArgumentException("value cannot be null");
			}
			output.writeUTF(_name);
			output.writeUTF(_value);
		}

		public virtual void readExternal(IDataInput input)
		{
			// The fields take whatever readUTF returns, in the order writeExternal wrote them; no
			// null check is made on this path.
			_name = input.readUTF();
			_value = input.readUTF();
		}


		/* @inheritDoc */
		public virtual string toString() {
			return "ItemParameterVO [name=" + _name
					+ ", value=" + _value
					+ "]";
		}

		/* @inheritDoc */
		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/* @inheritDoc */
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			// The exact runtime type must match, so an instance of a subclass never equals an
			// instance of another type even with the same name and value.
			if (GetType() != obj.GetType())
				return false;
			BaseItemParameterVO other = (BaseItemParameterVO)obj;
			if (_name == null) {
				if (other._name != null)
					return false;
			} else if (!_name.Equals(other._name))
				return false;
			if (_value == null) {
				if (other._value != null)
					return false;
			} else if (!_value.Equals(other._value))
				return false;
			return true;
		}

		/* @inheritDoc */
		public override int GetHashCode() {
			// Combines the hashes of name and value, so instances that Equals reports as equal
			// get the same hash code.
			unchecked {
				// Worked example: with both fields null the result is 31 * (31 * 1 + 0) + 0 = 961;
				// otherwise it is 961 + 31 * hash(name) + hash(value), with overflow wrapping
				// inside unchecked.
				int result = 1;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_value == null ? 0 : _value.GetHashCode());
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

		// ------------------------------------------- begin of duplication code

		public virtual VODynamicType duplicate() {
			// The copy is always an ItemParameterVO whatever the runtime type of this instance,
			// and the duplicated flag is set before the copy steps so isDuplicated reports true on
			// the result.
			ItemParameterVO duplicate = (ItemParameterVO)InstantiationUtil.Instantiate(typeof(ItemParameterVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(ItemParameterVO duplicate) {
			// Strings are immutable, so sharing them between original and copy is enough.
			duplicate._name = _name;
			duplicate._value = _value;
		}

		protected void initializeDuplicate(ItemParameterVO duplicate) {
			// nothing to do.
		}

		protected virtual void duplicateSubclassValues(ItemParameterVO duplicate) {
			// nothing to do. should be overridden by subclasses.
		}

		/* @inheritDoc */
		public virtual Type serializationType()
		{
			return typeof(ItemParameterVO);
		}

		/* @inheritDoc */
		public virtual bool isDuplicated()
		{
			return duplicated;
		}

		// ------------- end -- of duplication code

	}
}
