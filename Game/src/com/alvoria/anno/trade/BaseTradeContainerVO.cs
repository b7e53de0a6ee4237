/*
 * Holds one trade container's values (amount, coins, costs, good id, role, time-out and an
 * optional inter-server trade id) as a component value object that can be serialized, compared and
 * duplicated. Each fluent setter stores a value only when it differs from the current one and then
 * calls setDirtyFlagFor_MODIFIED, so setting the same value again leaves the flag alone.
 * writeExternal and readExternal walk the fields in one fixed order after the base component data,
 * and that order is the wire format. duplicate builds a fresh TradeContainerVO marked as
 * duplicated, copies the fields into it and then runs a hook that subclasses can use for their own
 * values.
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
	public abstract class BaseTradeContainerVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
	
		/// <summary>
		/// Set to true only on copies made by duplicate, and reported by isDuplicated.
		/// </summary>
		protected bool duplicated; 
		private double _amount;
		private double _coins;
		private double _costs;
		private int _goodId;
		private TradeRole _role;
		private double _timeOut;
		private InterServerDataID _tradeId;
	
			protected BaseTradeContainerVO() { }
		/// <summary>
		/// Returns this cast to TradeContainerVO so calls can be chained, which requires the
		/// runtime instance to be a TradeContainerVO. Plain != means a NaN amount never equals the
		/// stored one, so setting NaN marks the object modified every time.
		/// </summary>
		public TradeContainerVO setAmount( double _amount ) {
			if ( this._amount != _amount ) {
				this._amount = _amount;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeContainerVO) this;
		}
		
		public double amount {
			get { return _amount; }
			set { setAmount( value ); }
		}
		public TradeContainerVO setCoins( double _coins ) {
			if ( this._coins != _coins ) {
				this._coins = _coins;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeContainerVO) this;
		}
		
		public double coins {
			get { return _coins; }
			set { setCoins( value ); }
		}
		public TradeContainerVO setCosts( double _costs ) {
			// Costs compare by bit pattern rather than by !=: setting NaN over NaN is no change,
			// while 0.0 over -0.0 counts as one and marks the object modified.
			if ( BitConverter.DoubleToInt64Bits(this._costs) != BitConverter.DoubleToInt64Bits(_costs) ) {
				this._costs = _costs;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeContainerVO) this;
		}
		
		public double costs {
			get { return _costs; }
			set { setCosts( value ); }
		}
		public TradeContainerVO setGoodId( int _goodId ) {
			if ( this._goodId != _goodId ) {
				this._goodId = _goodId;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeContainerVO) this;
		}
		
		public int goodId {
			get { return _goodId; }
			set { setGoodId( value ); }
		}
		/// <summary>
		/// Role may not be null, and the stored role is replaced and flagged only when Equals
		/// reports a different value.
		/// </summary>
		public TradeContainerVO setRole( TradeRole _role ) {
			if ( _role == null ) {
				throw new ArgumentException( "role cannot be null" );
			}

			bool isForcedChange = false;
			
			if ( this._role == null ) {
				if ( _role != null ) {
					this._role = _role;
					
				setDirtyFlagFor_MODIFIED();
				}	
			} else if ( isForcedChange || ! this._role.Equals( _role ) ) {
					this._role = _role;
					
				setDirtyFlagFor_MODIFIED();
			}

			return (TradeContainerVO) this;
		}
		
		public TradeRole role {
			get { return _role; }
			set { setRole( value ); }
		}
		public TradeContainerVO setTimeOut( double _timeOut ) {
			if ( this._timeOut != _timeOut ) {
				this._timeOut = _timeOut;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeContainerVO) this;
		}
		
		public double timeOut {
			get { return _timeOut; }
			set { setTimeOut( value ); }
		}
		public TradeContainerVO setTradeId( InterServerDataID _tradeId ) {
			bool isForcedChange = false;
			
			// A null argument, or a duplicated id that is a different instance, forces the
			// replacement even when Equals would call the two equal. With a non-null current id,
			// setTradeId(null) therefore clears it and flags the change; with no current id, null
			// leaves it unset.
			isForcedChange = _tradeId == null || _tradeId.isDuplicated() && ! ReferenceEquals(_tradeId, this._tradeId);

			if ( this._tradeId == null ) {
				if ( _tradeId != null ) {
					this._tradeId = _tradeId;
					
				setDirtyFlagFor_MODIFIED();
				}	
			} else if ( isForcedChange || ! this._tradeId.Equals( _tradeId ) ) {
					this._tradeId = _tradeId;
					
				setDirtyFlagFor_MODIFIED();
			}

			return (TradeContainerVO) this;
		}
		
		public InterServerDataID tradeId {
			get { return _tradeId; }
			set { setTradeId( value ); }
		}
		/// <summary>
		/// Role is checked before anything is written, so a null role throws with nothing from this
		/// call in the output.
		/// </summary>
		public override void writeExternal( IDataOutput output ) {
			if ( _role == null ) {
				throw new ArgumentException( "role cannot be null" );
			}

			base.writeExternal( output );
			output.writeDouble( _amount );
			output.writeDouble( _coins );
			output.writeDouble( _costs );
			output.writeInt( _goodId );
			// Role travels as its ordinal int, and readExternal rebuilds it with
			// TradeRole.byOrdinal.
			output.writeInt( _role.ordinal );
			output.writeDouble( _timeOut );
			// When the nullable marker reports a value, the class id short, an optional component
			// header and the id body follow, matching the branch in readExternal.
			if ( writeNullableObject( _tradeId, output ) ) {
				var _tradeIdTypeIdentifier = serializationFactory.getClassIdentifier(_tradeId); 
				output.writeShort(_tradeIdTypeIdentifier);
				if(serializationFactory.isComponent(_tradeIdTypeIdentifier)) {
					((ComponentVO)(object) _tradeId).writeComponentHeader(output);
				}
				_tradeId.writeExternal( output );
			}
		}
		
		/// <summary>
		/// Must read exactly what writeExternal wrote, in the same order; moving or adding a field
		/// on one side only misaligns every later read.
		/// </summary>
		public override void readExternal( IDataInput input ) {
			base.readExternal( input );
			var _amountTemp = input.readDouble();
			_amount = _amountTemp;
			var _coinsTemp = input.readDouble();
			_coins = _coinsTemp;
			_costs = input.readDouble();
			_goodId = input.readInt();
			_role = TradeRole.byOrdinal( input.readInt() );
			var _timeOutTemp = input.readDouble();
			_timeOut = _timeOutTemp;
			if ( readNullableObject( input ) ) {
				var _tradeIdTypeIdentifier = input.readShort();
				if(serializationFactory.isComponent(_tradeIdTypeIdentifier)) {
					// Class ids for component types go through readComponent, and others are
					// instantiated bare; both are then filled by their own readExternal.
					_tradeId = (InterServerDataID) serializationFactory.readComponent(input, _tradeIdTypeIdentifier);
				}
				else {
					_tradeId = (InterServerDataID) serializationFactory.instantiate(_tradeIdTypeIdentifier);
				}
				((IExternalizable)_tradeId).readExternal( input );
			}
		}
		
		public override string toString() {
			return "TradeContainerVO [super=" + base.toString() + ", amount=" + _amount + ", coins=" + _coins + ", costs=" + _costs + ", goodId=" + _goodId + ", role=" + _role + ", timeOut=" + _timeOut + ", tradeId=" + _tradeId + "]";
		}
		
		public override bool equals( object obj ) {
			return Equals( obj );
		}
		
		/// <summary>
		/// Requires base equality and identical runtime types, then compares each field in turn.
		/// Doubles use != except costs, which compare by bit pattern as in setCosts.
		/// </summary>
		public override bool Equals( object obj ) {
			if ( this == obj ) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if ( base.Equals( obj ) == false ) {
				return false;
			}
			if ( this.GetType() != obj.GetType() ) {
				return false;
			}

			var other = (BaseTradeContainerVO) obj;
			if ( _amount != other._amount ) {
				return false;
			}
			if ( _coins != other._coins ) {
				return false;
			}
			if ( BitConverter.DoubleToInt64Bits(_costs) != BitConverter.DoubleToInt64Bits(other._costs) ) {
				return false;
			}
			if ( _goodId != other._goodId ) {
				return false;
			}
			if ( _role == null ) {
				if ( other._role != null ) {
					return false;
				}
			} else if ( ! _role.Equals( other._role ) ) {
				return false;
			}
			if ( _timeOut != other._timeOut ) {
				return false;
			}
			if ( _tradeId == null ) {
				if ( other._tradeId != null ) {
					return false;
				}
			} else if ( ! _tradeId.Equals( other._tradeId ) ) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only the base component hash is used; none of this class's fields feed into it.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode( );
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
				/// The copy is always a TradeContainerVO, whatever subclass this is. The steps run
				/// as initialize, copy this class's fields, then the subclass hook.
				/// </summary>
				public override VODynamicType duplicate() {
			var duplicate = (TradeContainerVO) InstantiationUtil.Instantiate(
				typeof(TradeContainerVO));

			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;

		}

		protected void duplicateValues( TradeContainerVO duplicate ) {
			base.duplicateValues( duplicate );
			duplicate._amount = _amount;
			duplicate._coins = _coins;
			duplicate._costs = _costs;
			duplicate._goodId = _goodId;
			// Role is shared by reference, while the trade id is replaced by whatever its own
			// duplicate returns; a null id is not copied.
			duplicate._role = _role;
			duplicate._timeOut = _timeOut;
			if (_tradeId != null) {
				duplicate._tradeId = (InterServerDataID) _tradeId.duplicate();
			}		
		}

		protected void initializeDuplicate( TradeContainerVO duplicate ) {
		}

		protected virtual void duplicateSubclassValues( TradeContainerVO duplicate) {
		}

		public override Type serializationType() {
			return typeof(TradeContainerVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}	}
}
