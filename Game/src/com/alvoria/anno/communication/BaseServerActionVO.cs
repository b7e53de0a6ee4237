/*
 * Carries a server action: an optional dynamically typed payload plus the int fields endGrid, grid
 * and type. It serializes these for AMF3 exchange, with the payload first behind a presence marker
 * and class identifier, then the three ints in that order. readExternal must mirror that order
 * exactly. Setters return the concrete ServerActionVO for chaining. Equals compares every field,
 * and duplicate produces a copy with its own payload object, flagged as duplicated.
 */
namespace com.alvoria.anno.communication {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using System;
	
	public abstract class BaseServerActionVO : IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated;
		private VODynamicType _data;
		private int _endGrid;
		private int _grid;
		private int _type;
		protected BaseServerActionVO() {}
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		/// <summary>
		/// A null argument, or a duplicated value that is not the held reference, forces the
		/// assignment. Otherwise an equal payload leaves the existing reference in place, and a
		/// null argument on an empty field changes nothing.
		/// </summary>
		public ServerActionVO setData(VODynamicType _data) {
			var changed = false;
			changed = _data == null || _data.isDuplicated() && _data != this._data;
			if (this._data == null) {
				if (_data != null) {
					this._data = _data;
				}
			} else if (changed || !this._data.Equals(_data)) {
				this._data = _data;
			}
			// Throws InvalidCastException if the runtime object is not a ServerActionVO. The int
			// setters use the same cast.
			return (ServerActionVO) this;
		}
		public VODynamicType data {
			get {
				return _data;
			}
			set {
				setData(value);
			}
		}
		public ServerActionVO setEndGrid(int _endGrid) {
			var changed = false;
			if (this._endGrid != _endGrid) {
				this._endGrid = _endGrid;
			}
			return (ServerActionVO) this;
		}
		public int endGrid {
			get {
				return _endGrid;
			}
			set {
				setEndGrid(value);
			}
		}
		public ServerActionVO setGrid(int _grid) {
			var changed = false;
			if (this._grid != _grid) {
				this._grid = _grid;
			}
			return (ServerActionVO) this;
		}
		public int grid {
			get {
				return _grid;
			}
			set {
				setGrid(value);
			}
		}
		public ServerActionVO setType(int _type) {
			var changed = false;
			if (this._type != _type) {
				this._type = _type;
			}
			return (ServerActionVO) this;
		}
		public int type {
			get {
				return _type;
			}
			set {
				setType(value);
			}
		}
		/// <summary>
		/// The payload is optional and self-describing: a marker, then the class identifier, then a
		/// component header for component identifiers, then its fields. The three ints have no
		/// markers, so they are always present on the wire.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if (writeNullableObject(_data, output)) {
				var serializationClazz = serializationFactory.getClassIdentifier(_data);
				output.writeShort(serializationClazz);
				if (serializationFactory.isComponent(serializationClazz)) {
					((ComponentVO) _data).writeComponentHeader(output);
				}
                _data.writeExternal(output);
			}
			output.writeInt(_endGrid);
			output.writeInt(_grid);
			output.writeInt(_type);
		}
		public virtual void readExternal(IDataInput input) {
			if (readNullableObject(input)) {
				var serializationClazz = input.readShort();
				// Component identifiers are built by readComponent from the stream and others by
				// instantiate. Both are then filled by the object's own readExternal.
				if (serializationFactory.isComponent(serializationClazz)) {
					_data = serializationFactory.readComponent(input, serializationClazz);
				} else {
					_data = serializationFactory.instantiate(serializationClazz);
				}
                _data.readExternal(input);
			}
			// These reads must follow the write order endGrid, grid, type. Swapping two of them
			// would silently exchange their values, because all three are plain ints.
			_endGrid = input.readInt();
			_grid = input.readInt();
			_type = input.readInt();
		}
		public virtual string toString() {
			return "ServerActionVO [data=" + _data + ", endGrid=" + _endGrid + ", grid=" + _grid + ", type=" + _type + "]";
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
			// Requires an exact runtime type match, so different subclasses never compare equal.
			if (GetType() != obj.GetType()) {
				return false;
			}
			var other = (BaseServerActionVO) obj;
			if (_data == null) {
				if (other._data != null) {
					return false;
				}
			} else if (!_data.Equals(other._data)) {
				return false;
			}
			if (_endGrid != other._endGrid) {
				return false;
			}
			if (_grid != other._grid) {
				return false;
			}
			if (_type != other._type) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				// Worked example: endGrid 1, grid 2, type 3 give 17·31+1 = 528, then 528·31+2 =
				// 16370, then 16370·31+3 = 507473. unchecked lets larger values wrap instead of
				// throwing.
				result = 31 * result + _endGrid;
				result = 31 * result + _grid;
				result = 31 * result + _type;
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
		public virtual VODynamicType duplicate() {
			// Always creates a ServerActionVO regardless of the runtime type of this object. Base
			// fields are copied before the subclass hook runs.
			var duplicate = (ServerActionVO) (InstantiationUtil.Instantiate(typeof(ServerActionVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		protected void duplicateValues(ServerActionVO duplicate) {
			// The payload is copied through its own duplicate method. The ints are copied by
			// value.
			if (_data != null) {
				duplicate._data = _data.duplicate();
			}
			duplicate._endGrid = _endGrid;
			duplicate._grid = _grid;
			duplicate._type = _type;
		}
		protected void initializeDuplicate(ServerActionVO duplicate) {}
		protected virtual void duplicateSubclassValues(ServerActionVO duplicate) {}
		public virtual Type serializationType() {
			return typeof(ServerActionVO);
		}
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
