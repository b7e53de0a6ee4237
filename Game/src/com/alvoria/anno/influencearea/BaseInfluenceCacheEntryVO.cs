/*
 * Holds one cached pair of a target entity id and a waylen and carries it through serialization,
 * equality and copying. The setters cast this to InfluenceCacheEntryVO so calls can chain, so an
 * instance of any other type fails the cast. writeExternal and readExternal share one fixed order:
 * an int id, then a 16-bit waylen. duplicate builds a fresh instance, marks it, and then fills it
 * through the copy hooks.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.influencearea
{
	/// <summary>
	/// A single cached distance to one target entity. This is not a component, so its setters set
	/// no dirty flag.
	/// </summary>
	public abstract class BaseInfluenceCacheEntryVO : IExternalizable, Duplicable, VODynamicType {
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// The field is written only when the value differs, and nothing else happens either way.
		/// The same instance is returned for chaining.
		/// </summary>
		public InfluenceCacheEntryVO setTargetEntityID(int _targetEntityID) {
			bool setterRequiredConditionsFulfilled = false;
			if( (this._targetEntityID != _targetEntityID) ) {
				this._targetEntityID = _targetEntityID;
			}
			return (InfluenceCacheEntryVO)this;
		}
		
		public int targetEntityID {
			get { return _targetEntityID; }
			set { setTargetEntityID(value); }
		}
	
		public InfluenceCacheEntryVO setWaylen(int _waylen) {
			bool setterRequiredConditionsFulfilled = false;
			if( (this._waylen != _waylen) ) {
				this._waylen = _waylen;
			}
			return (InfluenceCacheEntryVO)this;
		}
		
		public int waylen {
			get { return _waylen; }
			set { setWaylen(value); }
		}
	
		private int _targetEntityID;
		private int _waylen;
		protected bool duplicated;

		protected BaseInfluenceCacheEntryVO() {
		}

		/// <summary>
		/// waylen is truncated to 16 bits on write. For example, 70000 is read back as 4464. Any
		/// value outside -32768..32767 will not round-trip.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			output.writeInt(_targetEntityID);
			output.writeShort((short)_waylen);
		}

		public virtual void readExternal(IDataInput input) {
			_targetEntityID = input.readInt();
			// The value read is a signed 16-bit short widened to int, so after reading, waylen
			// always lies in -32768..32767.
			_waylen = input.readShort();
		}

		public virtual String toString() {
			return "InfluenceCacheEntryVO "
				 + "[targetEntityID=" + _targetEntityID + ", waylen=" + _waylen + "]";
		}
		
		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Two entries are equal only with the same exact type, target and waylen.
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseInfluenceCacheEntryVO other = (BaseInfluenceCacheEntryVO) obj;
			if (_targetEntityID != other._targetEntityID) {
				return false;
			}
			if (_waylen != other._waylen) {
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() {
			// The hash combines the same two fields Equals compares, so equal entries hash alike.
			// Example: id 2 and waylen 5 give 31*2+5 = 67. unchecked lets large ids wrap around
			// instead of throwing.
			return unchecked(31 * _targetEntityID + _waylen);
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

		/// <summary>
		/// Always creates a plain InfluenceCacheEntryVO and copies both ints.
		/// </summary>
		public virtual VODynamicType duplicate() {
			InfluenceCacheEntryVO duplicate = (InfluenceCacheEntryVO)InstantiationUtil.Instantiate(typeof(InfluenceCacheEntryVO));
			// The flag is set before anything is copied. The hooks then run in a fixed order, with
			// duplicateSubclassValues last, so a subclass override can overwrite the base values
			// already copied.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);

			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(InfluenceCacheEntryVO duplicate) {
			duplicate._targetEntityID = _targetEntityID;
			duplicate._waylen = _waylen;
		}

		protected void initializeDuplicate(InfluenceCacheEntryVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(InfluenceCacheEntryVO duplicate) {
		}

		public virtual Type serializationType() {
			return typeof(InfluenceCacheEntryVO);
		}
		
		/// <summary>
		/// Only copies made by duplicate report true. Neither the constructor nor readExternal sets
		/// the flag, so new and deserialized entries report false.
		/// </summary>
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
