/*
 * Holds the state of a ship trade-goods task on top of GenericShipTaskVO: two container ids, an
 * optional TradeExecutionDataVO and an integer phase. writeExternal and readExternal move these
 * fields in one fixed order after the base fields, so the two methods must change together. The
 * setters and properties raise the MODIFIED dirty flag only when a value actually differs.
 * duplicate builds a concrete TaskShipTradeGoodsVO and fills it base-first, copying the ints and
 * cloning execData through its own duplicate.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task
{
    public abstract class BaseTaskShipTradeGoodsVO : GenericShipTaskVO, IExternalizable, Duplicable, VODynamicType
    {
        private int _containerEntityId;

        private int _containerIslandId;

        /// <summary>
        /// Optional nested trade data; the stream, Equals, duplicate and setter code each handle a
        /// null value on their own.
        /// </summary>
        private com.alvoria.anno.trade.TradeExecutionDataVO _execData;

        private int _phase;
        
        // ---------------------------------------------
        // -  Constructor  ---------------------------------------------
        // ---------------------------------------------

        /**
         * Constructor. 
         */
        protected BaseTaskShipTradeGoodsVO()
        {
        }
        
        
        // ---------------------------------------------
        // -  IExternalizable interface ---------------------------------------------
        // ---------------------------------------------
        
        public override void writeExternal( IDataOutput output )
        {
            // Base fields come first and readExternal reads them back in the same position; this
            // order is the wire format.
            base.writeExternal( output );
            output.writeInt( _containerEntityId );
            output.writeInt( _containerIslandId );
            // The body is written only when writeNullableObject returns true; it is a short class
            // id, a component header when the factory reports that id as a component, and then
            // execData's own fields.
            if( writeNullableObject( _execData, output ) )
            {
                short classId = ComponentVO.serializationFactory.getClassIdentifier( _execData );
                output.writeShort( classId );
                if( ComponentVO.serializationFactory.isComponent( classId ) )
                {
                    (( ComponentVO )( object )_execData).writeComponentHeader( output );
                }
                _execData.writeExternal( output );
            }
            // Phase comes after the execData block, so a reader must consume that whole block
            // before reading it.
            output.writeInt( _phase );
        }
        
        /// <summary>
        /// Mirrors writeExternal step for step (base fields, the two ints, the optional execData
        /// block, phase); a change on one side needs the same change on the other.
        /// </summary>
        public override void readExternal( IDataInput input )
        {
            base.readExternal( input );
            _containerEntityId = input.readInt();
            _containerIslandId = input.readInt();
            if( readNullableObject( input ) )
            {
                // The class id picks how the instance is built: component ids go to readComponent,
                // which receives the stream where writeExternal put the component header, and
                // other ids get a plain instance from instantiate. Either way readExternal then
                // fills its fields.
                short classId = input.readShort();
                if( ComponentVO.serializationFactory.isComponent( classId ) )
                {
                    _execData = ( com.alvoria.anno.trade.TradeExecutionDataVO )( object )ComponentVO.serializationFactory.readComponent( input, classId );
                }
                else
                {
                    _execData = ( com.alvoria.anno.trade.TradeExecutionDataVO )( object )ComponentVO.serializationFactory.instantiate( classId );
                }
                (( IExternalizable )_execData).readExternal( input );
            }
            _phase = input.readInt();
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
            return "TaskShipTradeGoodsVO [super=" + base.toString() + ", containerEntityId=" + _containerEntityId + ", containerIslandId=" + _containerIslandId + ", execData=" + _execData + ", phase=" + _phase + "]";
        }

        public override bool equals( object obj )
        {
            // Forwards to the Equals override below, so both names always give the same answer.
            return Equals( obj );
        }

        /**
         * Determines whether the specified object is equal to the current object.
         * @param obj The object to compare with the current object.
         * @return true if the specified object is equal to the current object; otherwise, false.
         */     
        public override bool Equals( object obj )
        {
            // The checks run in order: same reference, null, base fields, then exact runtime type,
            // so an instance of a subclass never equals a plain TaskShipTradeGoodsVO even when the
            // fields match.
            if ( this == obj )
                return true;
            if ( obj == null )
                return false;
            if ( !base.Equals( obj ) )
                return false;
            if ( this.GetType() != obj.GetType() )
                return false;
            BaseTaskShipTradeGoodsVO other = ( BaseTaskShipTradeGoodsVO )obj;
            if (_containerEntityId != other._containerEntityId)
                return false;
            if (_containerIslandId != other._containerIslandId)
                return false;
            // execData matches when both sides are null or when its Equals accepts the other
            // side's value.
            if ( _execData == null )
            {
                if ( other._execData != null )
                    return false;
            }
            else if ( !_execData.Equals( other._execData ) )
                return false;
            if (_phase != other._phase)
                return false;
            return true;
        }
        
        /**
         * Returns a hash code value for the object.
         * @return a hash code value for the object.
         */     
        public override int GetHashCode()
        {
            // The result is the base hash alone; none of this class's four fields feed into it.
            int result = base.GetHashCode();
            return result;
        }
        
        // ---------------------------------------------
        // -  Duplicable interface ---------------------------------------------
        // ---------------------------------------------

        public override VODynamicType duplicate()
        {
            // The concrete TaskShipTradeGoodsVO is created because this class is abstract, and the
            // copy is marked as duplicated before any values are copied.
            TaskShipTradeGoodsVO result = ( TaskShipTradeGoodsVO )InstantiationUtil.Instantiate(typeof(TaskShipTradeGoodsVO));
            result.duplicated = true;
            initializeDuplicate( result );
            // result is typed TaskShipTradeGoodsVO, so these calls bind to this class's overloads
            // rather than the base ones.
            duplicateValues( result );
            duplicateSubclassValues( result );
            return result;
        }
        
        protected void duplicateValues( TaskShipTradeGoodsVO duplicate )
        {
            // The base class runs its own three duplicate steps first, so base fields are in place
            // before this class's fields are copied.
            base.initializeDuplicate( duplicate );
            base.duplicateValues( duplicate );
            base.duplicateSubclassValues( duplicate );
            duplicate._containerEntityId = _containerEntityId;
            duplicate._containerIslandId = _containerIslandId;
            // execData is deep-copied through its own duplicate; when it is null the copy keeps
            // the value its fresh instance was created with.
            if( _execData != null )
            {
                duplicate._execData = ( com.alvoria.anno.trade.TradeExecutionDataVO )_execData.duplicate();
            }
            duplicate._phase = _phase;
        }
        
        protected void initializeDuplicate( TaskShipTradeGoodsVO duplicate )
        {
        }

        /// <summary>
        /// Empty hook for subclasses to copy their own fields; duplicate calls it last.
        /// </summary>
        protected virtual void duplicateSubclassValues( TaskShipTradeGoodsVO duplicate )
        {
        }

        public override Type serializationType()
        {
            return typeof( TaskShipTradeGoodsVO );
        }
        
        public override bool isDuplicated()
        {
            return duplicated;
        }
        
        
        // ---------------------------------------------
        // -  Getter & Setter ---------------------------------------------
        // ---------------------------------------------

        /**
         * Sets _containerEntityId.
         * @param _containerEntityId the value to set
         */
        public TaskShipTradeGoodsVO setContainerEntityId( int _containerEntityId )
        {
            bool need = false;
            // The dirty flag is raised only on a real change: calling setContainerEntityId(5) when
            // the field already holds 5 changes nothing. Returning this typed as the concrete
            // class lets setter calls be chained.
            if( this._containerEntityId != _containerEntityId )
            {
                this._containerEntityId = _containerEntityId;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShipTradeGoodsVO )this;
        }
        
        /**
         * Getter for containerEntityId.
         * @return the value of _containerEntityId
         */
        public int containerEntityId
        {
            get { return _containerEntityId; }
            set { setContainerEntityId( value ); }
        }

        /**
         * Sets _containerIslandId.
         * @param _containerIslandId the value to set
         */
        public TaskShipTradeGoodsVO setContainerIslandId( int _containerIslandId )
        {
            bool need = false;
            if( this._containerIslandId != _containerIslandId )
            {
                this._containerIslandId = _containerIslandId;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShipTradeGoodsVO )this;
        }
        
        /**
         * Getter for containerIslandId.
         * @return the value of _containerIslandId
         */
        public int containerIslandId
        {
            get { return _containerIslandId; }
            set { setContainerIslandId( value ); }
        }

        /**
         * Sets _execData.
         * @param _execData the value to set
         */
        public TaskShipTradeGoodsVO setExecData( com.alvoria.anno.trade.TradeExecutionDataVO _execData )
        {
            bool need = false;
            // need is true when clearing to null, or when the argument is a duplicated object that
            // is a different reference from the current one. Example: the current value is X and
            // the argument is a duplicated copy equal to X; Equals alone would skip it, but need
            // stores the copy and raises the flag. A non-duplicated equal object leaves X in
            // place.
            need = _execData == null || ( _execData.isDuplicated() && _execData != this._execData);
            // From a null field only a non-null argument is stored; passing null again changes
            // nothing and raises no flag.
            if ( this._execData == null )
            {
                if ( _execData != null )
                {
                    this._execData = _execData;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if ( need || !this._execData.Equals( _execData ) )
            {
                this._execData = _execData;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShipTradeGoodsVO )this;
        }
        
        /**
         * Getter for execData.
         * @return the value of _execData
         */
        public com.alvoria.anno.trade.TradeExecutionDataVO execData
        {
            get { return _execData; }
            // The property setter runs through setExecData, so the same change and dirty-flag
            // rules apply.
            set { setExecData( value ); }
        }

        /**
         * Sets _phase.
         * @param _phase the value to set
         */
        public TaskShipTradeGoodsVO setPhase( int _phase )
        {
            bool need = false;
            if( this._phase != _phase )
            {
                this._phase = _phase;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShipTradeGoodsVO )this;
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
    }
}
