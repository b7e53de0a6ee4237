/*
 * Describes one trade: amount, costs, an inter-server id, the owning player's info, a time-out, a
 * numeric trade id and a role-typed kind. It derives from no value-object base, so its setters
 * only store changed values and raise no dirty flag, and serialization writes its own fields with
 * no base header. The nested id and owner travel as a class id short, an optional component header
 * and their body, and readExternal reads them back in the same order. duplicate builds a
 * TradeInfoVO marked as duplicated, with the nested objects taken from their own duplicate calls.
 */
using System;

using FluorineFx;
using FluorineFx.AMF3;

using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.interserver.data.vo;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trade;

namespace com.alvoria.anno.trade {
	public abstract class BaseTradeInfoVO : IExternalizable, Duplicable, VODynamicType {
	
		/// <summary>
		/// Set only on copies made by duplicate, and returned by isDuplicated.
		/// </summary>
		protected bool duplicated; 
		private double _amount;
		private double _costs;
		private InterServerDataID _interServerId;
		private PlayerInfoVO _owner;
		private double _timeOut;
		private int _tradeId;
		private TradeRole _type;
	
		protected BaseTradeInfoVO() { }
		/// <summary>
		/// Shared factory that maps nested objects to class id shorts and back during
		/// serialization.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Returns this cast to TradeInfoVO for chaining, which needs the instance to be a
		/// TradeInfoVO. No change tracking happens here; the setter only stores the value.
		/// </summary>
		public TradeInfoVO setAmount( double _amount ) {
			if ( this._amount != _amount ) {
				this._amount = _amount;
				
			
			}

			return (TradeInfoVO) this;
		}
		
		public double amount {
			get { return _amount; }
			set { setAmount( value ); }
		}
		public TradeInfoVO setCosts( double _costs ) {
			// Bit-pattern comparison treats NaN as equal to itself and 0.0 as distinct from -0.0,
			// unlike the != used for amount and time-out.
			if ( BitConverter.DoubleToInt64Bits(this._costs) != BitConverter.DoubleToInt64Bits(_costs) ) {
				this._costs = _costs;
				
			
			}

			return (TradeInfoVO) this;
		}
		
		public double costs {
			get { return _costs; }
			set { setCosts( value ); }
		}
		public TradeInfoVO setInterServerId( InterServerDataID _interServerId ) {
			if ( _interServerId == null ) {
				throw new ArgumentException( "interServerId cannot be null" );
			}

			bool isForcedChange = false;
			
			// A duplicated id that is a different instance is stored even when Equals finds it
			// equal; otherwise the id changes only when Equals reports a difference.
			isForcedChange = _interServerId.isDuplicated() && ! ReferenceEquals(_interServerId, this._interServerId);

			if ( this._interServerId == null ) {
				if ( _interServerId != null ) {
					this._interServerId = _interServerId;
					
				
				}	
			} else if ( isForcedChange || ! this._interServerId.Equals( _interServerId ) ) {
					this._interServerId = _interServerId;
					
				
			}

			return (TradeInfoVO) this;
		}
		
		public InterServerDataID interServerId {
			get { return _interServerId; }
			set { setInterServerId( value ); }
		}
		public TradeInfoVO setOwner( PlayerInfoVO _owner ) {
			if ( _owner == null ) {
				throw new ArgumentException( "owner cannot be null" );
			}

			bool isForcedChange = false;
			
			// Same rule for the owner: a duplicated, different PlayerInfoVO always replaces the
			// stored one.
			isForcedChange = _owner.isDuplicated() && ! ReferenceEquals(_owner, this._owner);

			if ( this._owner == null ) {
				if ( _owner != null ) {
					this._owner = _owner;
					
				
				}	
			} else if ( isForcedChange || ! this._owner.Equals( _owner ) ) {
					this._owner = _owner;
					
				
			}

			return (TradeInfoVO) this;
		}
		
		public PlayerInfoVO owner {
			get { return _owner; }
			set { setOwner( value ); }
		}
		public TradeInfoVO setTimeOut( double _timeOut ) {
			if ( this._timeOut != _timeOut ) {
				this._timeOut = _timeOut;
				
			
			}

			return (TradeInfoVO) this;
		}
		
		public double timeOut {
			get { return _timeOut; }
			set { setTimeOut( value ); }
		}
		public TradeInfoVO setTradeId( int _tradeId ) {
			if ( this._tradeId != _tradeId ) {
				this._tradeId = _tradeId;
				
			
			}

			return (TradeInfoVO) this;
		}
		
		public int tradeId {
			get { return _tradeId; }
			set { setTradeId( value ); }
		}
		/// <summary>
		/// Type must not be null, and it is replaced only when Equals reports a different role.
		/// </summary>
		public TradeInfoVO setType( TradeRole _type ) {
			if ( _type == null ) {
				throw new ArgumentException( "type cannot be null" );
			}

			bool isForcedChange = false;
			
			if ( this._type == null ) {
				if ( _type != null ) {
					this._type = _type;
					
				
				}	
			} else if ( isForcedChange || ! this._type.Equals( _type ) ) {
					this._type = _type;
					
				
			}

			return (TradeInfoVO) this;
		}
		
		public TradeRole type {
			get { return _type; }
			set { setType( value ); }
		}
		/// <summary>
		/// All three required references are checked before anything is written, so a missing one
		/// throws with no partial output from this call.
		/// </summary>
		public virtual void writeExternal( IDataOutput output ) {
			if ( _interServerId == null ) {
				throw new ArgumentException( "interServerId cannot be null" );
			}
			if ( _owner == null ) {
				throw new ArgumentException( "owner cannot be null" );
			}
			if ( _type == null ) {
				throw new ArgumentException( "type cannot be null" );
			}

			output.writeDouble( _amount );
			output.writeDouble( _costs );
			var _interServerIdTypeIdentifier = serializationFactory.getClassIdentifier(_interServerId); 
			output.writeShort(_interServerIdTypeIdentifier);
			if(serializationFactory.isComponent(_interServerIdTypeIdentifier)) {
				((ComponentVO)(object) _interServerId).writeComponentHeader(output);
			}
			_interServerId.writeExternal( output );
			var _ownerTypeIdentifier = serializationFactory.getClassIdentifier(_owner); 
			output.writeShort(_ownerTypeIdentifier);
			if(serializationFactory.isComponent(_ownerTypeIdentifier)) {
				((ComponentVO)(object) _owner).writeComponentHeader(output);
			}
			_owner.writeExternal( output );
			output.writeDouble( _timeOut );
			output.writeInt( _tradeId );
			// The type is sent as its ordinal and rebuilt in readExternal with
			// TradeRole.byOrdinal.
			output.writeInt( _type.ordinal );
		}
		
		/// <summary>
		/// Must mirror writeExternal field for field. The nested id and owner are always present on
		/// the wire, so no null marker is read for them.
		/// </summary>
		public virtual void readExternal( IDataInput input ) {
			var _amountTemp = input.readDouble();
			_amount = _amountTemp;
			_costs = input.readDouble();
			var _interServerIdTypeIdentifier = input.readShort();
			// Component class ids go through readComponent and the rest through instantiate; the
			// result is then filled by its own readExternal.
			if(serializationFactory.isComponent(_interServerIdTypeIdentifier)) {
				_interServerId = (InterServerDataID) serializationFactory.readComponent(input, _interServerIdTypeIdentifier);
			}
			else {
				_interServerId = (InterServerDataID) serializationFactory.instantiate(_interServerIdTypeIdentifier);
			}
			((IExternalizable)_interServerId).readExternal( input );
			var _ownerTypeIdentifier = input.readShort();
			if(serializationFactory.isComponent(_ownerTypeIdentifier)) {
				_owner = (PlayerInfoVO) serializationFactory.readComponent(input, _ownerTypeIdentifier);
			}
			else {
				_owner = (PlayerInfoVO) serializationFactory.instantiate(_ownerTypeIdentifier);
			}
			((IExternalizable)_owner).readExternal( input );
			var _timeOutTemp = input.readDouble();
			_timeOut = _timeOutTemp;
			_tradeId = input.readInt();
			_type = TradeRole.byOrdinal( input.readInt() );
		}
		
		public virtual string toString() {
			return "TradeInfoVO [amount=" + _amount + ", costs=" + _costs + ", interServerId=" + _interServerId + ", owner=" + _owner + ", timeOut=" + _timeOut + ", tradeId=" + _tradeId + ", type=" + _type + "]";
		}
		
		public virtual bool equals( object obj ) {
			return Equals( obj );
		}
		
		/// <summary>
		/// Compares runtime type and then every field, with nested objects going through their own
		/// Equals. No base equality is consulted.
		/// </summary>
		public override bool Equals( object obj ) {
			if ( this == obj ) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if ( this.GetType() != obj.GetType() ) {
				return false;
			}

			var other = (BaseTradeInfoVO) obj;
			if ( _amount != other._amount ) {
				return false;
			}
			if ( BitConverter.DoubleToInt64Bits(_costs) != BitConverter.DoubleToInt64Bits(other._costs) ) {
				return false;
			}
			if ( _interServerId == null ) {
				if ( other._interServerId != null ) {
					return false;
				}
			} else if ( ! _interServerId.Equals( other._interServerId ) ) {
				return false;
			}
			if ( _owner == null ) {
				if ( other._owner != null ) {
					return false;
				}
			} else if ( ! _owner.Equals( other._owner ) ) {
				return false;
			}
			if ( _timeOut != other._timeOut ) {
				return false;
			}
			if ( _tradeId != other._tradeId ) {
				return false;
			}
			if ( _type == null ) {
				if ( other._type != null ) {
					return false;
				}
			} else if ( ! _type.Equals( other._type ) ) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects), so
		/// equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// unchecked lets 31 * result wrap on overflow instead of throwing in a checked
			// context. With every part zero, the result is 17 times 31 to the fifth, which is
			// 486695567; larger field hashes push it past int range and it wraps.
			unchecked {
				int result = 17;
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + _costs.GetHashCode();
				result = 31 * result + _timeOut.GetHashCode();
				result = 31 * result + _tradeId;
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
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
				/// <summary>
				/// Always instantiates TradeInfoVO, even from a subclass, and marks it duplicated
				/// before any values are copied. It then runs initialize, field copy and the
				/// subclass hook.
				/// </summary>
				public virtual VODynamicType duplicate() {
			var duplicate = (TradeInfoVO) InstantiationUtil.Instantiate(
				typeof(TradeInfoVO));

			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;

		}

		/// <summary>
		/// Id and owner are copied through their own duplicate calls, while the type role is shared
		/// by reference and the numeric fields are copied by value.
		/// </summary>
		protected void duplicateValues( TradeInfoVO duplicate ) {
			duplicate._amount = _amount;
			duplicate._costs = _costs;
			if (_interServerId != null) {
				duplicate._interServerId = (InterServerDataID) _interServerId.duplicate();
			}		
			if (_owner != null) {
				duplicate._owner = (PlayerInfoVO) _owner.duplicate();
			}	
			duplicate._timeOut = _timeOut;
			duplicate._tradeId = _tradeId;
			duplicate._type = _type;		
		}

		protected void initializeDuplicate( TradeInfoVO duplicate ) {
		}

		/// <summary>
		/// Empty hook for subclasses to copy their own fields after the base values.
		/// </summary>
		protected virtual void duplicateSubclassValues( TradeInfoVO duplicate) {
		}

		public virtual Type serializationType() {
			return typeof(TradeInfoVO);
		}

		public virtual bool isDuplicated() {
			return duplicated;
		}	}
}
