/*
 * Holds the state of a ship goods-transfer task on top of GenericShipTaskVO: an integer phase and
 * an optional TradeRouteVO. The two fields are streamed after the base fields, phase first and
 * then the nullable trade block, and readExternal must read them in that same order. The setters
 * raise the MODIFIED dirty flag only on a real change. duplicate creates a concrete
 * TaskShipTransferGoodsVO, copies base fields first, then copies phase and clones trade.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task
{
    public abstract class BaseTaskShipTransferGoodsVO : GenericShipTaskVO, IExternalizable, Duplicable, VODynamicType
    {
        private int _phase;

        private com.alvoria.anno.ship.TradeRouteVO _trade;
        
        // ---------------------------------------------
        // -  Constructor  ---------------------------------------------
        // ---------------------------------------------

        /**
         * Constructor. 
         */
        protected BaseTaskShipTransferGoodsVO()
        {
        }
        
        
        // ---------------------------------------------
        // -  IExternalizable interface ---------------------------------------------
        // ---------------------------------------------
        
        public override void writeExternal( IDataOutput output )
        {
            base.writeExternal( output );
            // Unlike the trade-goods task, phase is written before the object block here; a reader
            // that swaps the order would misread the stream.
            output.writeInt( _phase );
            // A short class id and, for component classes, a component header come before trade's
            // own fields, and the whole block is written only when writeNullableObject returns
            // true.
            if( writeNullableObject( _trade, output ) )
            {
                short classId = ComponentVO.serializationFactory.getClassIdentifier( _trade );
                output.writeShort( classId );
                if( ComponentVO.serializationFactory.isComponent( classId ) )
                {
                    (( ComponentVO )( object )_trade).writeComponentHeader( output );
                }
                _trade.writeExternal( output );
            }
        }
        
        /// <summary>
        /// Reads base fields, phase, then the optional trade block, matching writeExternal exactly.
        /// </summary>
        public override void readExternal( IDataInput input )
        {
            base.readExternal( input );
            _phase = input.readInt();
            if( readNullableObject( input ) )
            {
                // The class id decides whether trade is rebuilt through readComponent or through a
                // plain instantiate; in both cases its own readExternal fills in the fields
                // afterwards.
                short classId = input.readShort();
                if( ComponentVO.serializationFactory.isComponent( classId ) )
                {
                    _trade = ( com.alvoria.anno.ship.TradeRouteVO )( object )ComponentVO.serializationFactory.readComponent( input, classId );
                }
                else
                {
                    _trade = ( com.alvoria.anno.ship.TradeRouteVO )( object )ComponentVO.serializationFactory.instantiate( classId );
                }
                (( IExternalizable )_trade).readExternal( input );
            }
        }

        // ---------------------------------------------
        // -  Object ---------------------------------------------
        // ---------------------------------------------
        
        /**
         * Returns a string representation of the object.
         * 
         * @return a string representation of the object.
         */
        public override string toString()
        {
            return "TaskShipTransferGoodsVO [super=" + base.toString() + ", phase=" + _phase + ", trade=" + _trade + "]";
        }

        public override bool equals( object obj )
        {
            return Equals( obj );
        }

        /**
         * Determines whether the specified object is equal to the current object.
         * @param obj The object to compare with the current object.
         * @return true if the specified object is equal to the current object; otherwise, false.
         */     
        public override bool Equals( object obj )
        {
            if ( this == obj )
                return true;
            if ( obj == null )
                return false;
            if ( !base.Equals( obj ) )
                return false;
            // Only objects of exactly the same runtime type can be equal, so two different
            // subclasses with matching fields still compare unequal.
            if ( this.GetType() != obj.GetType() )
                return false;
            BaseTaskShipTransferGoodsVO other = ( BaseTaskShipTransferGoodsVO )obj;
            if (_phase != other._phase)
                return false;
            // trade compares equal when both sides are null or when its Equals accepts the other
            // side's value.
            if ( _trade == null )
            {
                if ( other._trade != null )
                    return false;
            }
            else if ( !_trade.Equals( other._trade ) )
                return false;
            return true;
        }
        
        /**
         * Returns a hash code value for the object.
         * @return a hash code value for the object.
         */     
        public override int GetHashCode()
        {
            // Only the base hash is returned; phase and trade do not affect it.
            int result = base.GetHashCode();
            return result;
        }
        
        // ---------------------------------------------
        // -  Duplicable interface ---------------------------------------------
        // ---------------------------------------------

        public override VODynamicType duplicate()
        {
            TaskShipTransferGoodsVO result = ( TaskShipTransferGoodsVO )InstantiationUtil.Instantiate(typeof(TaskShipTransferGoodsVO));
            result.duplicated = true;
            initializeDuplicate( result );
            // Because result has the concrete type, this call picks this class's duplicateValues
            // overload, which in turn runs the three base steps before copying phase and trade.
            duplicateValues( result );
            duplicateSubclassValues( result );
            return result;
        }
        
        protected void duplicateValues( TaskShipTransferGoodsVO duplicate )
        {
            base.initializeDuplicate( duplicate );
            base.duplicateValues( duplicate );
            base.duplicateSubclassValues( duplicate );
            duplicate._phase = _phase;
            // trade is cloned through its own duplicate, so the copy does not hold the same route
            // instance; a null trade is left as the fresh instance has it.
            if( _trade != null )
            {
                duplicate._trade = ( com.alvoria.anno.ship.TradeRouteVO )_trade.duplicate();
            }
        }
        
        protected void initializeDuplicate( TaskShipTransferGoodsVO duplicate )
        {
        }

        /// <summary>
        /// Empty hook for subclasses to copy their extra fields; duplicate calls it after
        /// duplicateValues.
        /// </summary>
        protected virtual void duplicateSubclassValues( TaskShipTransferGoodsVO duplicate )
        {
        }

        public override Type serializationType()
        {
            return typeof( TaskShipTransferGoodsVO );
        }
        
        public override bool isDuplicated()
        {
            return duplicated;
        }
        
        
        // ---------------------------------------------
        // -  Getter & Setter ---------------------------------------------
        // ---------------------------------------------

        /**
         * Sets _phase.
         * @param _phase the value to set
         */
        public TaskShipTransferGoodsVO setPhase( int _phase )
        {
            bool need = false;
            // Writing the value it already holds, for example setPhase(3) when phase is 3, raises
            // no dirty flag.
            if( this._phase != _phase )
            {
                this._phase = _phase;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShipTransferGoodsVO )this;
        }
        
        /**
         * Getter for phase.
         * @return the value of _phase
         */
        public int phase
        {
            get { return _phase; }
            set { setPhase( value ); }
        }

        /**
         * Sets _trade.
         * @param _trade the value to set
         */
        public TaskShipTransferGoodsVO setTrade( com.alvoria.anno.ship.TradeRouteVO _trade )
        {
            bool need = false;
            // need forces replacement when clearing to null or when the argument is a duplicated
            // object other than the one already held; otherwise replacement happens only when
            // Equals reports a difference. Example: the field holds route R and the argument is a
            // duplicated copy of R; it is stored and flagged although the two are equal.
            need = _trade == null || ( _trade.isDuplicated() && _trade != this._trade);
            // With no current route, only a non-null argument is stored and flagged.
            if ( this._trade == null )
            {
                if ( _trade != null )
                {
                    this._trade = _trade;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if ( need || !this._trade.Equals( _trade ) )
            {
                this._trade = _trade;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShipTransferGoodsVO )this;
        }
        
        /**
         * Getter for trade.
         * @return the value of _trade
         */
        public com.alvoria.anno.ship.TradeRouteVO trade
        {
            get { return _trade; }
            // Assignments through the property go through setTrade and obey its rules.
            set { setTrade( value ); }
        }
    }
}
