using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.GraphicStreaming
{
	/// <summary>
	/// Serializable pair of an achievement name and an icon list. Both strings are required on
	/// write, and their order in the stream is fixed.
	/// </summary>
	public abstract class BaseClientIconStreamingSetVO : IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Set to true only on copies made by duplicate.
		/// </summary>
		protected bool duplicated = false;

		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Null until it is set or read; the setter never accepts null.
		/// </summary>
		private string _acievementName;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		public ClientIconStreamingSetVO setAcievementName(string _acievementName) {
			// Null is rejected, so the field can only go from null to a value, never back.
			if (_acievementName == null) {
				throw new System.ArgumentException("acievementName cannot be null");
			}
			// Never set to true, so it has no effect on the branch below.
			bool changed = false;
			// Assigning an equal string leaves the stored reference as it was.
			if (this._acievementName == null) {
				if (_acievementName != null) {
					this._acievementName = _acievementName;
				}
			} else if (changed || !this._acievementName.Equals(_acievementName)) {
				this._acievementName = _acievementName;
			}
			// Returns this as the concrete subclass for chaining; this cast fails on any other
			// subclass.
			return (ClientIconStreamingSetVO) this;
		}

		public string acievementName {
			get {
				return _acievementName;
			}
			set {
				setAcievementName(value);
			}
		}

		private string _iconList;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		public ClientIconStreamingSetVO setIconList(string _iconList) {
			// Same rule as the name: null is rejected, and an equal value keeps the old reference.
			if (_iconList == null) {
				throw new System.ArgumentException("iconList cannot be null");
			}
			bool changed = false;
			if (this._iconList == null) {
				if (_iconList != null) {
					this._iconList = _iconList;
				}
			} else if (changed || !this._iconList.Equals(_iconList)) {
				this._iconList = _iconList;
			}
			return (ClientIconStreamingSetVO) this;
		}

		public string iconList {
			get {
				return _iconList;
			}
			set {
				setIconList(value);
			}
		}

		virtual public void  writeExternal(IDataOutput output) {
			// Both checks run before any byte is written, so a failure leaves the stream
			// untouched.
			if (_acievementName == null) {
				throw new System.ArgumentException("acievementName cannot be null");
			}
			if (_iconList == null) {
				throw new System.ArgumentException("iconList cannot be null");
			}
			// The read order must match: name first, then icon list.
			output.writeUTF(_acievementName);
			output.writeUTF(_iconList);
		}

		virtual public void  readExternal(IDataInput input) {
			// Assigns the fields directly, so the setter's null checks are not applied.
			_acievementName = input.readUTF();
			_iconList = input.readUTF();
		}

		public virtual string toString() {
			return "ClientIconStreamingSetVO [acievementName=" + _acievementName + ", iconList=" + _iconList + "]";
		}

		/// <summary>
		/// Lowercase alias that forwards to Equals.
		/// </summary>
		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Needs the exact same runtime type, then compares both strings by value with null
		/// handling.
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
			BaseClientIconStreamingSetVO other = (BaseClientIconStreamingSetVO) obj;
			if (_acievementName == null) {
				if (other._acievementName != null) {
					return false;
				}
			} else if (!_acievementName.Equals(other._acievementName)) {
				return false;
			}
			if (_iconList == null) {
				if (other._iconList != null) {
					return false;
				}
			} else if (!_iconList.Equals(other._iconList)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes both strings by value, so equal instances hash the same.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + (_acievementName == null ? 0 : _acievementName.GetHashCode());
				result = 31 * result + (_iconList == null ? 0 : _iconList.GetHashCode());
				return result;
			}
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
			// Always builds a ClientIconStreamingSetVO, whatever the runtime type of this.
			ClientIconStreamingSetVO duplicate = (ClientIconStreamingSetVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ClientIconStreamingSetVO));
			// Marked before values are copied, so the subclass hook already sees the flag.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(ClientIconStreamingSetVO duplicate) {
			// Strings are immutable, so sharing the references is enough.
			duplicate._acievementName = _acievementName;
			duplicate._iconList = _iconList;
		}

		protected void initializeDuplicate(ClientIconStreamingSetVO duplicate) {
		}

		/// <summary>
		/// Override point for subclass fields; it runs after the base values are copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(ClientIconStreamingSetVO duplicate) {
		}

		/// <summary>
		/// Type used when the object is serialized, not GetType().
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(ClientIconStreamingSetVO);
		}

		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
