/*
 * Records one zone's status report (server id, zone id, time, status type and an optional
 * exception text) on top of the component value object, with AMF3 serialization, value equality
 * and duplication. Each setter stores a value and raises the modified dirty flag only when the
 * value changes, and returns the instance as ZoneStatusVO for chaining. The status type is
 * mandatory: setType and writeExternal both reject null, and on the wire it travels as its
 * ordinal, turned back into a type by ZoneStatusType.byOrdinal on read.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.serverstate {
	public abstract class BaseZoneStatusVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated = false;

		private string _exception ;
		private int _serverId ;
		private double _time ;
		private ZoneStatusType _type ;
		private int _zoneId ;



		/// <summary>
		/// Null is allowed here: null to "x" and "x" to null both store and mark modified, while
		/// null to null or "x" to "x" changes nothing.
		/// </summary>
		public ZoneStatusVO setException(string _exception) {
			bool change = false;
			if (this._exception == null) {
				if (_exception != null) {
					this._exception = _exception;
					setDirtyFlagFor_MODIFIED();
				}
			} else if (change || !this._exception.Equals(_exception)) {
				this._exception = _exception;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneStatusVO)this;
		}
		public string exception {
			get { return _exception; }
			set { setException(value); }
		}
		public ZoneStatusVO setServerId(int _serverId) {
			bool change = false;
			if (this._serverId != _serverId) {
				this._serverId = _serverId;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneStatusVO)this;
		}
		public int serverId {
			get { return _serverId; }
			set { setServerId(value); }
		}
		public ZoneStatusVO setTime(double _time) {
			bool change = false;
			if (this._time != _time) {
				this._time = _time;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneStatusVO)this;
		}
		public double time {
			get { return _time; }
			set { setTime(value); }
		}
		/// <summary>
		/// A null argument throws ArgumentException before the field or the dirty flag is touched.
		/// </summary>
		public ZoneStatusVO setType(ZoneStatusType _type) {
			if (_type == null) {
				throw new ArgumentException("type cannot be null");
			}
			bool change = false;
			if (this._type == null) {
				if (_type != null) {
					this._type = _type;
					setDirtyFlagFor_MODIFIED();
				}
			} else if (change || !this._type.Equals(_type)) {
				this._type = _type;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneStatusVO)this;
		}
		public ZoneStatusType type {
			get { return _type; }
			set { setType(value); }
		}
		public ZoneStatusVO setZoneId(int _zoneId) {
			bool change = false;
			if (this._zoneId != _zoneId) {
				this._zoneId = _zoneId;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneStatusVO)this;
		}
		public int zoneId {
			get { return _zoneId; }
			set { setZoneId(value); }
		}

		public override void writeExternal(IDataOutput output) {
			// The check runs before the base part is written, so a missing type makes the write
			// fail without emitting anything from this object.
			if (_type == null) {
				throw new ArgumentException("type cannot be null");
			}
			base.writeExternal(output);
			if (writeNullableObject(_exception, output)) {
				output.writeUTF(_exception);
			}
			output.writeInt(_serverId);
			output.writeDouble(_time);
			// Only the ordinal goes out and readExternal maps it back with byOrdinal, so writer
			// and reader must agree on each type's ordinal.
			output.writeInt(_type.ordinal);
			output.writeInt(this._zoneId);
		}

		public override void readExternal(IDataInput input) {
			// Reads follow the write order exactly: base part, exception marker and text, server
			// id, time, type ordinal, zone id.
			base.readExternal(input);
			if (readNullableObject(input)) {
				_exception = input.readUTF();
			}
			_serverId = input.readInt();
			_time = input.readDouble();
			_type = ZoneStatusType.byOrdinal(input.readInt());
			_zoneId = input.readInt();
		}

		public override string toString() {
			return "ZoneStatusVO [super=" + base.toString() + ", exception=" + _exception + ", serverId=" + _serverId + ", time=" + _time + ", type=" + _type + ", zoneId=" + _zoneId + "]";
		}

		public override bool equals(object obj) {
			return Equals(obj);
		}

		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType () != obj.GetType ()) {
				return false;
			}
			BaseZoneStatusVO other = (BaseZoneStatusVO) obj;
			if (_exception == null) {
				if (other._exception != null) {
					return false;
				}
			} else if (!_exception.Equals(other._exception)) {
				return false;
			}
			if (_serverId != other._serverId) {
				return false;
			}
			if (_time != other._time) {
				return false;
			}
			if (_type == null) {
				if (other._type != null) {
					return false;
				}
			} else if (!_type.Equals(other._type)) {
				return false;
			}
			if (_zoneId != other._zoneId) {
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			// The hash ignores this class's fields, so statuses differing only in zone, server,
			// time, type or exception share the base hash.
			return base.GetHashCode ();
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


		public override VODynamicType duplicate() {
			ZoneStatusVO vo = (ZoneStatusVO) InstantiationUtil.Instantiate(typeof(ZoneStatusVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}


		protected void duplicateValues(ZoneStatusVO duplicate) {
			base.duplicateValues(duplicate);
			duplicate._exception = _exception;
			duplicate._serverId = _serverId;
			duplicate._time = _time;
			// The type instance is shared rather than duplicated, as is the exception string.
			duplicate._type = _type;
			duplicate._zoneId = _zoneId;
		}


		protected void initializeDuplicate(ZoneStatusVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(ZoneStatusVO duplicate)
		{
		}


		public override Type serializationType() {
			return typeof(ZoneStatusVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}


	}
}
