/*
 * Carries the data for carrying out one trade: amount and costs, two nested TradePlayerVO records
 * for the coins side and the goods side, and the ship, trade-container entity and island ids. As a
 * component value object it flags itself modified through setDirtyFlagFor_MODIFIED whenever a
 * setter actually changes a value. Serialization writes the base component data and then the
 * fields in a fixed order, with each player record prefixed by its class id and an optional
 * component header; readExternal consumes the same sequence. duplicate produces a
 * TradeExecutionDataVO marked as duplicated, holding the player records returned by their own
 * duplicate calls.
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
	public abstract class BaseTradeExecutionDataVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
	
		/// <summary>
		/// True only on copies made by duplicate, and exposed by isDuplicated.
		/// </summary>
		protected bool duplicated; 
		private double _amount;
		/// <summary>
		/// Both player records start as empty instances, so a new object can be written without
		/// either setter being called first.
		/// </summary>
		private TradePlayerVO _coinsPlayer = new TradePlayerVO(); 
		private double _costs;
		private TradePlayerVO _goodsPlayer = new TradePlayerVO(); 
		private int _shipEntityId;
		private int _tradeContainerEntityId;
		private int _tradeContainerIslandId;
	
			protected BaseTradeExecutionDataVO() { }
		/// <summary>
		/// Returns this cast to TradeExecutionDataVO for chaining. The dirty flag is raised only
		/// when the stored amount actually changes, and under != a NaN amount always counts as a
		/// change.
		/// </summary>
		public TradeExecutionDataVO setAmount( double _amount ) {
			if ( this._amount != _amount ) {
				this._amount = _amount;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeExecutionDataVO) this;
		}
		
		public double amount {
			get { return _amount; }
			set { setAmount( value ); }
		}
		public TradeExecutionDataVO setCoinsPlayer( TradePlayerVO _coinsPlayer ) {
			if ( _coinsPlayer == null ) {
				throw new ArgumentException( "coinsPlayer cannot be null" );
			}

			bool isForcedChange = false;
			
			// A duplicated record that is not the stored instance is always swapped in and
			// flagged, even when Equals finds it equal, so the copy replaces the original object
			// reference.
			isForcedChange = _coinsPlayer.isDuplicated() && ! ReferenceEquals(_coinsPlayer, this._coinsPlayer);

			if ( this._coinsPlayer == null ) {
				if ( _coinsPlayer != null ) {
					this._coinsPlayer = _coinsPlayer;
					
				setDirtyFlagFor_MODIFIED();
				}	
			} else if ( isForcedChange || ! this._coinsPlayer.Equals( _coinsPlayer ) ) {
					this._coinsPlayer = _coinsPlayer;
					
				setDirtyFlagFor_MODIFIED();
			}

			return (TradeExecutionDataVO) this;
		}
		
		public TradePlayerVO coinsPlayer {
			get { return _coinsPlayer; }
			set { setCoinsPlayer( value ); }
		}
		public TradeExecutionDataVO setCosts( double _costs ) {
			// Bit-pattern comparison: NaN over NaN is no change, while 0.0 over -0.0 is a change.
			if ( BitConverter.DoubleToInt64Bits(this._costs) != BitConverter.DoubleToInt64Bits(_costs) ) {
				this._costs = _costs;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeExecutionDataVO) this;
		}
		
		public double costs {
			get { return _costs; }
			set { setCosts( value ); }
		}
		public TradeExecutionDataVO setGoodsPlayer( TradePlayerVO _goodsPlayer ) {
			if ( _goodsPlayer == null ) {
				throw new ArgumentException( "goodsPlayer cannot be null" );
			}

			bool isForcedChange = false;
			
			// Same forced-replacement rule as setCoinsPlayer: a duplicated, different instance is
			// stored and flagged regardless of Equals.
			isForcedChange = _goodsPlayer.isDuplicated() && ! ReferenceEquals(_goodsPlayer, this._goodsPlayer);

			if ( this._goodsPlayer == null ) {
				if ( _goodsPlayer != null ) {
					this._goodsPlayer = _goodsPlayer;
					
				setDirtyFlagFor_MODIFIED();
				}	
			} else if ( isForcedChange || ! this._goodsPlayer.Equals( _goodsPlayer ) ) {
					this._goodsPlayer = _goodsPlayer;
					
				setDirtyFlagFor_MODIFIED();
			}

			return (TradeExecutionDataVO) this;
		}
		
		public TradePlayerVO goodsPlayer {
			get { return _goodsPlayer; }
			set { setGoodsPlayer( value ); }
		}
		public TradeExecutionDataVO setShipEntityId( int _shipEntityId ) {
			if ( this._shipEntityId != _shipEntityId ) {
				this._shipEntityId = _shipEntityId;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeExecutionDataVO) this;
		}
		
		public int shipEntityId {
			get { return _shipEntityId; }
			set { setShipEntityId( value ); }
		}
		public TradeExecutionDataVO setTradeContainerEntityId( int _tradeContainerEntityId ) {
			if ( this._tradeContainerEntityId != _tradeContainerEntityId ) {
				this._tradeContainerEntityId = _tradeContainerEntityId;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeExecutionDataVO) this;
		}
		
		public int tradeContainerEntityId {
			get { return _tradeContainerEntityId; }
			set { setTradeContainerEntityId( value ); }
		}
		public TradeExecutionDataVO setTradeContainerIslandId( int _tradeContainerIslandId ) {
			if ( this._tradeContainerIslandId != _tradeContainerIslandId ) {
				this._tradeContainerIslandId = _tradeContainerIslandId;
				
			setDirtyFlagFor_MODIFIED();
			}

			return (TradeExecutionDataVO) this;
		}
		
		public int tradeContainerIslandId {
			get { return _tradeContainerIslandId; }
			set { setTradeContainerIslandId( value ); }
		}
		/// <summary>
		/// Both player records are checked before the base data is written, so a null one throws
		/// with nothing from this call in the output.
		/// </summary>
		public override void writeExternal( IDataOutput output ) {
			if ( _coinsPlayer == null ) {
				throw new ArgumentException( "coinsPlayer cannot be null" );
			}
			if ( _goodsPlayer == null ) {
				throw new ArgumentException( "goodsPlayer cannot be null" );
			}

			base.writeExternal( output );
			output.writeDouble( _amount );
			// Each player record is written as a class id short, then a component header when the
			// factory classifies the id as a component, then the record body. No null marker is
			// used, unlike a nullable field.
			var _coinsPlayerTypeIdentifier = serializationFactory.getClassIdentifier(_coinsPlayer); 
			output.writeShort(_coinsPlayerTypeIdentifier);
			if(serializationFactory.isComponent(_coinsPlayerTypeIdentifier)) {
				((ComponentVO)(object) _coinsPlayer).writeComponentHeader(output);
			}
			_coinsPlayer.writeExternal( output );
			output.writeDouble( _costs );
			var _goodsPlayerTypeIdentifier = serializationFactory.getClassIdentifier(_goodsPlayer); 
			output.writeShort(_goodsPlayerTypeIdentifier);
			if(serializationFactory.isComponent(_goodsPlayerTypeIdentifier)) {
				((ComponentVO)(object) _goodsPlayer).writeComponentHeader(output);
			}
			_goodsPlayer.writeExternal( output );
			output.writeInt( _shipEntityId );
			output.writeInt( _tradeContainerEntityId );
			output.writeInt( _tradeContainerIslandId );
		}
		
		/// <summary>
		/// Reads in writeExternal's order. The player records are replaced by freshly built
		/// instances, so the default records from construction do not survive a read.
		/// </summary>
		public override void readExternal( IDataInput input ) {
			base.readExternal( input );
			var _amountTemp = input.readDouble();
			_amount = _amountTemp;
			var _coinsPlayerTypeIdentifier = input.readShort();
			// The stored class id picks the path: component types come from readComponent, and
			// others from a bare instantiate. Each is then filled by its own readExternal.
			if(serializationFactory.isComponent(_coinsPlayerTypeIdentifier)) {
				_coinsPlayer = (TradePlayerVO) serializationFactory.readComponent(input, _coinsPlayerTypeIdentifier);
			}
			else {
				_coinsPlayer = (TradePlayerVO) serializationFactory.instantiate(_coinsPlayerTypeIdentifier);
			}
			((IExternalizable)_coinsPlayer).readExternal( input );
			_costs = input.readDouble();
			var _goodsPlayerTypeIdentifier = input.readShort();
			if(serializationFactory.isComponent(_goodsPlayerTypeIdentifier)) {
				_goodsPlayer = (TradePlayerVO) serializationFactory.readComponent(input, _goodsPlayerTypeIdentifier);
			}
			else {
				_goodsPlayer = (TradePlayerVO) serializationFactory.instantiate(_goodsPlayerTypeIdentifier);
			}
			((IExternalizable)_goodsPlayer).readExternal( input );
			_shipEntityId = input.readInt();
			_tradeContainerEntityId = input.readInt();
			_tradeContainerIslandId = input.readInt();
		}
		
		public override string toString() {
			return "TradeExecutionDataVO [super=" + base.toString() + ", amount=" + _amount + ", coinsPlayer=" + _coinsPlayer + ", costs=" + _costs + ", goodsPlayer=" + _goodsPlayer + ", shipEntityId=" + _shipEntityId + ", tradeContainerEntityId=" + _tradeContainerEntityId + ", tradeContainerIslandId=" + _tradeContainerIslandId + "]";
		}
		
		public override bool equals( object obj ) {
			return Equals( obj );
		}
		
		/// <summary>
		/// Equal only for the same runtime type with base equality and matching fields. Player
		/// records compare through their own Equals, and costs by bit pattern.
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

			var other = (BaseTradeExecutionDataVO) obj;
			if ( _amount != other._amount ) {
				return false;
			}
			if ( _coinsPlayer == null ) {
				if ( other._coinsPlayer != null ) {
					return false;
				}
			} else if ( ! _coinsPlayer.Equals( other._coinsPlayer ) ) {
				return false;
			}
			if ( BitConverter.DoubleToInt64Bits(_costs) != BitConverter.DoubleToInt64Bits(other._costs) ) {
				return false;
			}
			if ( _goodsPlayer == null ) {
				if ( other._goodsPlayer != null ) {
					return false;
				}
			} else if ( ! _goodsPlayer.Equals( other._goodsPlayer ) ) {
				return false;
			}
			if ( _shipEntityId != other._shipEntityId ) {
				return false;
			}
			if ( _tradeContainerEntityId != other._tradeContainerEntityId ) {
				return false;
			}
			if ( _tradeContainerIslandId != other._tradeContainerIslandId ) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only the base component hash is used; no field of this class affects it.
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
				/// Always creates a TradeExecutionDataVO, whatever subclass this is, then runs
				/// initialize, field copy and the subclass hook in that order.
				/// </summary>
				public override VODynamicType duplicate() {
			var duplicate = (TradeExecutionDataVO) InstantiationUtil.Instantiate(
				typeof(TradeExecutionDataVO));

			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;

		}

		/// <summary>
		/// Player records are taken from their own duplicate calls rather than shared, so the copy
		/// holds the objects those calls return instead of the original references. Ids and doubles
		/// are copied by value.
		/// </summary>
		protected void duplicateValues( TradeExecutionDataVO duplicate ) {
			base.duplicateValues( duplicate );
			duplicate._amount = _amount;
			if (_coinsPlayer != null) {
				duplicate._coinsPlayer = (TradePlayerVO) _coinsPlayer.duplicate();
			}	
			duplicate._costs = _costs;
			if (_goodsPlayer != null) {
				duplicate._goodsPlayer = (TradePlayerVO) _goodsPlayer.duplicate();
			}	
			duplicate._shipEntityId = _shipEntityId;
			duplicate._tradeContainerEntityId = _tradeContainerEntityId;
			duplicate._tradeContainerIslandId = _tradeContainerIslandId;		
		}

		protected void initializeDuplicate( TradeExecutionDataVO duplicate ) {
		}

		/// <summary>
		/// Empty hook that subclasses override to copy their own fields after the base values are
		/// in place.
		/// </summary>
		protected virtual void duplicateSubclassValues( TradeExecutionDataVO duplicate) {
		}

		public override Type serializationType() {
			return typeof(TradeExecutionDataVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}	}
}
