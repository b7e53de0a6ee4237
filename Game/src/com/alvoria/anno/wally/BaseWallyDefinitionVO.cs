/*
 * Describes one entry by an amount, a comparison, grid and near-building/near-grid ids, two flags,
 * a position, a type and a string value, and carries it through AMF3 externalization, equality,
 * hashing and copying. The setters are protected, but the public properties route to them, so
 * outside code still assigns through the same checks. writeExternal refuses to send data while any
 * of the four reference fields is null. The three enum-like fields travel as ints from ordinal and
 * are restored with byOrdinal. duplicate builds a WallyDefinitionVO, flags it, then runs the
 * initialize, copy and subclass steps in that order.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trigger;
using com.alvoria.anno.wally;
using FluorineFx.AMF3;
namespace com.alvoria.anno.wally {
	public abstract class BaseWallyDefinitionVO : IExternalizable, Duplicable, VODynamicType  {
	protected bool duplicated = false;
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}

		private int _amount;
		/// <summary>
		/// Like every setter here, this returns this cast to WallyDefinitionVO for chaining, which
		/// throws on any other runtime type.
		/// </summary>
		protected WallyDefinitionVO setAmount(int _amount) {
			if (this._amount != _amount)
				this._amount=_amount;
			return (WallyDefinitionVO)this;
		}
		public int amount {
				get {return _amount;}
				set {setAmount(value);}
		}

		private CompareType _compare;
		protected WallyDefinitionVO setCompare(CompareType _compare) {
			// The null check comes before the change test, so null never reaches the field through
			// this setter or the compare property. setPosition, setType and setValue guard in the
			// same way.
			if (_compare==null) throw new System.ArgumentException("compare cannot be null");
			bool changed = false;
			if (this._compare==null) {
				if (_compare!=null)
					this._compare=_compare;
			} else {
				if (changed || !this._compare.Equals(_compare))
					this._compare=_compare;
			}
			return (WallyDefinitionVO)this;
		}
		public CompareType compare {
				get {return _compare;}
				set {setCompare(value);}
		}

		private int _gridId;
		protected WallyDefinitionVO setGridId(int _gridId) {
			if (this._gridId != _gridId)
				this._gridId=_gridId;
			return (WallyDefinitionVO)this;
		}
		public int gridId {
				get {return _gridId;}
				set {setGridId(value);}
		}

		private bool _highlight;
		protected WallyDefinitionVO setHighlight(bool _highlight) {
			if (this._highlight != _highlight)
				this._highlight=_highlight;
			return (WallyDefinitionVO)this;
		}
		public bool highlight {
				get {return _highlight;}
				set {setHighlight(value);}
		}

		private bool _interactive;
		protected WallyDefinitionVO setInteractive(bool _interactive) {
			if (this._interactive != _interactive)
				this._interactive=_interactive;
			return (WallyDefinitionVO)this;
		}
		public bool interactive {
				get {return _interactive;}
				set {setInteractive(value);}
		}

		private int _nearBuildingId;
		protected WallyDefinitionVO setNearBuildingId(int _nearBuildingId) {
			if (this._nearBuildingId != _nearBuildingId)
				this._nearBuildingId=_nearBuildingId;
			return (WallyDefinitionVO)this;
		}
		public int nearBuildingId {
				get {return _nearBuildingId;}
				set {setNearBuildingId(value);}
		}

		private int _nearGridId;
		protected WallyDefinitionVO setNearGridId(int _nearGridId) {
			if (this._nearGridId != _nearGridId)
				this._nearGridId=_nearGridId;
			return (WallyDefinitionVO)this;
		}
		public int nearGridId {
				get {return _nearGridId;}
				set {setNearGridId(value);}
		}

		private WallyPosition _position;
		protected WallyDefinitionVO setPosition(WallyPosition _position) {
			if (_position==null) throw new System.ArgumentException("position cannot be null");
			bool changed = false;
			if (this._position==null) {
				if (_position!=null)
					this._position=_position;
			} else {
				if (changed || !this._position.Equals(_position))
					this._position=_position;
			}
			return (WallyDefinitionVO)this;
		}
		public WallyPosition position {
				get {return _position;}
				set {setPosition(value);}
		}

		private WallyType _type;
		protected WallyDefinitionVO setType(WallyType _type) {
			if (_type==null) throw new System.ArgumentException("type cannot be null");
			bool changed = false;
			if (this._type==null) {
				if (_type!=null)
					this._type=_type;
			} else {
				if (changed || !this._type.Equals(_type))
					this._type=_type;
			}
			return (WallyDefinitionVO)this;
		}
		public WallyType type {
				get {return _type;}
				set {setType(value);}
		}

		private String _value;
		protected WallyDefinitionVO setValue(String _value) {
			if (_value==null) throw new System.ArgumentException("value cannot be null");
			bool changed = false;
			if (this._value==null) {
				if (_value!=null)
					this._value=_value;
			} else {
				if (changed || !this._value.Equals(_value))
					this._value=_value;
			}
			return (WallyDefinitionVO)this;
		}
		public String value {
				get {return _value;}
				set {setValue(value);}
		}

		/// <summary>
		/// All four null checks run before the first write, so a failure throws with nothing
		/// written. Fields that readExternal assigned directly can still be null here.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if (_compare==null) throw new System.ArgumentException("compare cannot be null");
			if (_position==null) throw new System.ArgumentException("position cannot be null");
			if (_type==null) throw new System.ArgumentException("type cannot be null");
			if (_value==null) throw new System.ArgumentException("value cannot be null");
			output.writeInt(_amount);
			// Sends the ordinal int rather than the object. readExternal maps it back with
			// CompareType.byOrdinal, so both sides must agree on ordinal numbering.
			output.writeInt(_compare.ordinal);
			output.writeInt(_gridId);
			output.writeBoolean(_highlight);
			output.writeBoolean(_interactive);
			output.writeInt(_nearBuildingId);
			output.writeInt(_nearGridId);
			output.writeInt(_position.ordinal);
			output.writeInt(_type.ordinal);
			output.writeUTF(_value);
		}

		/// <summary>
		/// Reads in exactly the order writeExternal wrote: int, int, int, bool, bool, int, int,
		/// int, int, UTF. Fields are assigned directly, bypassing the setters' null checks.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			_amount = input.readInt();
			_compare = CompareType.byOrdinal(input.readInt());
			_gridId = input.readInt();
			_highlight = input.readBoolean();
			_interactive = input.readBoolean();
			_nearBuildingId = input.readInt();
			_nearGridId = input.readInt();
			_position = WallyPosition.byOrdinal(input.readInt());
			_type = WallyType.byOrdinal(input.readInt());
			_value = input.readUTF();
		}

		public virtual String toString() {
			return "WallyDefinitionVO [amount="+_amount+", compare="+_compare+", gridId="+_gridId+", highlight="+_highlight+", interactive="+_interactive+", nearBuildingId="+_nearBuildingId+", nearGridId="+_nearGridId+", position="+_position+", type="+_type+", value="+_value+"]";
		}
		public virtual bool equals(Object obj) {
			return Equals(obj);
		}
		public override bool Equals(Object obj) {
			if (this==obj) 
				return true;
			if (obj==null) 
				return false;
			// Requires identical runtime types before comparing the ten fields, the same set that
			// GetHashCode mixes.
			if (GetType() != obj.GetType()) 
				return false;
			BaseWallyDefinitionVO instance = (BaseWallyDefinitionVO)obj;
			if (_amount != instance._amount) 
				return false;
			// Handles a null field on this side explicitly: two nulls count as equal, and null
			// against non-null does not.
			if (_compare==null) {
				if (instance._compare!=null) 
					return false;
			} else {
				if (!_compare.Equals(instance._compare)) 
					return false;
			}
			if (_gridId != instance._gridId) 
				return false;
			if (_highlight != instance._highlight) 
				return false;
			if (_interactive != instance._interactive) 
				return false;
			if (_nearBuildingId != instance._nearBuildingId) 
				return false;
			if (_nearGridId != instance._nearGridId) 
				return false;
			if (_position==null) {
				if (instance._position!=null) 
					return false;
			} else {
				if (!_position.Equals(instance._position)) 
					return false;
			}
			if (_type==null) {
				if (instance._type!=null) 
					return false;
			} else {
				if (!_type.Equals(instance._type)) 
					return false;
			}
			if (_value==null) {
				if (instance._value!=null) 
					return false;
			} else {
				if (!_value.Equals(instance._value)) 
					return false;
			}
			return true;
		}



		public override int GetHashCode() {
			unchecked {
				int hash = 17;
				hash = hash * 31 + _amount;
				hash = hash * 31 + (_compare==null ? 0 : _compare.GetHashCode());
				hash = hash * 31 + _gridId;
				// Booleans add 1 for true and 0 for false. For example, with every earlier step
				// yielding h, flipping highlight from false to true raises the result at this step
				// by exactly 1.
				hash = hash * 31 + (_highlight ? 1 : 0);
				hash = hash * 31 + (_interactive ? 1 : 0);
				hash = hash * 31 + _nearBuildingId;
				hash = hash * 31 + _nearGridId;
				hash = hash * 31 + (_position==null ? 0 : _position.GetHashCode());
				hash = hash * 31 + (_type==null ? 0 : _type.GetHashCode());
				hash = hash * 31 + (_value==null ? 0 : _value.GetHashCode());
				return hash;
			}
		}


			protected bool writeNullableObject(Object value, IDataOutput output) {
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
				// Always creates WallyDefinitionVO, not the runtime type, unless a subclass
				// overrides duplicate.
				WallyDefinitionVO copy = (WallyDefinitionVO)InstantiationUtil.Instantiate(typeof(WallyDefinitionVO));
				copy.duplicated = true;
				initializeDuplicate(copy);
				duplicateValues(copy);
				duplicateSubclassValues(copy);
				return copy;
			}

			/// <summary>
			/// Reference fields are assigned as-is, so the copy refers to the same compare,
			/// position, type and value objects as the source.
			/// </summary>
			protected void duplicateValues(WallyDefinitionVO duplicate) {
			   duplicate._amount = _amount;
			   duplicate._compare = _compare;
			   duplicate._gridId = _gridId;
			   duplicate._highlight = _highlight;
			   duplicate._interactive = _interactive;
			   duplicate._nearBuildingId = _nearBuildingId;
			   duplicate._nearGridId = _nearGridId;
			   duplicate._position = _position;
			   duplicate._type = _type;
			   duplicate._value = _value;
			}

			protected void initializeDuplicate(WallyDefinitionVO duplicate) {
			}


			protected virtual void duplicateSubclassValues(WallyDefinitionVO duplicate) {
			}


			/// <summary>
			/// Reports WallyDefinitionVO whatever the runtime type, unless a subclass overrides it.
			/// </summary>
			public virtual System.Type serializationType() {
			   return typeof(WallyDefinitionVO);
			}

			public virtual bool isDuplicated() {
			   return duplicated;
			}
	}
}
