/*
 * Extends the component value object with the server's uptime in seconds, adding that field to the
 * component's serialization, equality and duplication. The setter raises the modified dirty flag
 * only when the value actually changes. Stream, compare and copy steps each run the base part
 * first, then this field.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.serverstate {
	public abstract class BaseServerStateVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated = false;

		private double _serverUpTimeInSec ;



		/// <summary>
		/// Setting the same value again leaves the dirty flag untouched: 120.0 to 120.0 does
		/// nothing, while 120.0 to 121.0 stores the value and marks the component modified.
		/// </summary>
		public ServerStateVO setServerUpTimeInSec(double _serverUpTimeInSec) {
			bool change = false;
			if (this._serverUpTimeInSec != _serverUpTimeInSec) {
				this._serverUpTimeInSec = _serverUpTimeInSec;
				setDirtyFlagFor_MODIFIED();
			}
			return (ServerStateVO)this;
		}
		public double serverUpTimeInSec {
			get { return _serverUpTimeInSec; }
			set { setServerUpTimeInSec(value); }
		}

		public override void writeExternal(IDataOutput output) {
			// The base component data must come first on the wire because readExternal reads the
			// base part before the uptime double.
			base.writeExternal(output);
			output.writeDouble(_serverUpTimeInSec);
		}

		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			_serverUpTimeInSec = input.readDouble();
		}

		public override string toString() {
			return "ServerStateVO [super=" + base.toString() + ", serverUpTimeInSec=" + _serverUpTimeInSec + "]";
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
			// Base fields are compared before the exact-type check; both must pass, and the uptime
			// must match, for equality.
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType () != obj.GetType ()) {
				return false;
			}
			BaseServerStateVO other = (BaseServerStateVO) obj;
			if (_serverUpTimeInSec != other._serverUpTimeInSec) {
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			// Only the base hash is used, so changing the uptime never alters the hash code.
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
			ServerStateVO vo = (ServerStateVO) InstantiationUtil.Instantiate(typeof(ServerStateVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}


		protected void duplicateValues(ServerStateVO duplicate) {
			base.duplicateValues(duplicate);
			duplicate._serverUpTimeInSec = _serverUpTimeInSec;
		}


		protected void initializeDuplicate(ServerStateVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(ServerStateVO duplicate)
		{
		}


		public override Type serializationType() {
			return typeof(ServerStateVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}


	}
}
