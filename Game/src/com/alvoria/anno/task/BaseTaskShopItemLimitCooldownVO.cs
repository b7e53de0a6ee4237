/*
 * Holds the state of a shop-item limit cooldown task on top of GenericTaskVO: a GenericTaskState,
 * an item definition id and a used quantity. The state is sent as its ordinal and rebuilt with
 * GenericTaskState.byOrdinal, so the stream carries three plain numbers after the base fields. The
 * setters raise the MODIFIED dirty flag only on a real change, and setCooldownState rejects null.
 * duplicate creates a concrete TaskShopItemLimitCooldownVO and copies the base fields before its
 * own three.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task
{
    public abstract class BaseTaskShopItemLimitCooldownVO : GenericTaskVO, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Starts as INIT, so a new task can be written before any state is set.
        /// </summary>
        private GenericTaskState _cooldownState = GenericTaskState.INIT;

        private int _itemDefinitionId;
        
        /// <summary>
        /// Stored as a double, so fractional amounts survive both the stream and duplicate.
        /// </summary>
        private double _usedQuantity;
        
        // ---------------------------------------------
        // -  Constructor  ---------------------------------------------
        // ---------------------------------------------

        /**
         * Constructor. 
         */
        protected BaseTaskShopItemLimitCooldownVO()
        {
        }
        
        
        // ---------------------------------------------
        // -  IExternalizable interface ---------------------------------------------
        // ---------------------------------------------
        
        public override void writeExternal( IDataOutput output )
        {
            // The null check runs before base.writeExternal, so a failing write throws before
            // anything reaches the output.
            if ( _cooldownState == null )
            {
                throw new ArgumentException("cooldownState cannot be null");
            }
            base.writeExternal( output );
            // Only the ordinal is written; a state is sent as an int, for example PROGRESS as 1.
            output.writeInt( _cooldownState.ordinal );
            output.writeInt( _itemDefinitionId );
            output.writeDouble( _usedQuantity );
        }
        
        public override void readExternal( IDataInput input )
        {
            base.readExternal( input );
            // byOrdinal maps the int back to a shared GenericTaskState instance and throws
            // ArgumentException for any value other than 0, 1 or 2, so a corrupt stream fails here
            // rather than leaving a bad state.
            _cooldownState = GenericTaskState.byOrdinal( input.readInt() );
            _itemDefinitionId = input.readInt();
            // The order int, int, double must match writeExternal.
            _usedQuantity = input.readDouble();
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
            // cooldownState prints through its string conversion, so it appears as its name, such
            // as INIT.
            return "TaskShopItemLimitCooldownVO [super=" + base.toString() + ", cooldownState=" + _cooldownState + ", itemDefinitionId=" + _itemDefinitionId + ", usedQuantity=" + _usedQuantity + "]";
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
            // Base fields are compared before the runtime type, then the state, id and quantity;
            // the first mismatch returns false.
            if ( !base.Equals( obj ) )
                return false;
            if ( this.GetType() != obj.GetType() )
                return false;
            BaseTaskShopItemLimitCooldownVO other = ( BaseTaskShopItemLimitCooldownVO )obj;
            if ( _cooldownState == null )
            {
                if ( other._cooldownState != null )
                    return false;
            }
            else if ( !_cooldownState.Equals( other._cooldownState ) )
                return false;
            if (_itemDefinitionId != other._itemDefinitionId)
                return false;
            // The quantity is compared exactly: 1.0 and 1.0000001 count as different.
            if (_usedQuantity != other._usedQuantity)
                return false;
            return true;
        }
        
        /**
         * Returns a hash code value for the object.
         * @return a hash code value for the object.
         */     
        public override int GetHashCode()
        {
            // The hash comes from the base class only; none of the three fields here change it.
            int result = base.GetHashCode();
            return result;
        }
        
        // ---------------------------------------------
        // -  Duplicable interface ---------------------------------------------
        // ---------------------------------------------

        public override VODynamicType duplicate()
        {
            // The copy is of the concrete type, as this class is abstract, and is marked
            // duplicated before values are copied.
            TaskShopItemLimitCooldownVO result = ( TaskShopItemLimitCooldownVO )InstantiationUtil.Instantiate(typeof(TaskShopItemLimitCooldownVO));
            result.duplicated = true;
            initializeDuplicate( result );
            duplicateValues( result );
            duplicateSubclassValues( result );
            return result;
        }
        
        protected void duplicateValues( TaskShopItemLimitCooldownVO duplicate )
        {
            base.initializeDuplicate( duplicate );
            base.duplicateValues( duplicate );
            base.duplicateSubclassValues( duplicate );
            // The state instance is shared, not cloned; GenericTaskState values are fixed
            // instances with readonly fields, and their duplicate returns the same object.
            duplicate._cooldownState = _cooldownState;
            duplicate._itemDefinitionId = _itemDefinitionId;
            duplicate._usedQuantity = _usedQuantity;
        }
        
        protected void initializeDuplicate( TaskShopItemLimitCooldownVO duplicate )
        {
        }

        /// <summary>
        /// Empty hook for subclasses; duplicate calls it after this class's values are copied.
        /// </summary>
        protected virtual void duplicateSubclassValues( TaskShopItemLimitCooldownVO duplicate )
        {
        }

        public override Type serializationType()
        {
            return typeof( TaskShopItemLimitCooldownVO );
        }
        
        public override bool isDuplicated()
        {
            return duplicated;
        }
        
        
        // ---------------------------------------------
        // -  Getter & Setter ---------------------------------------------
        // ---------------------------------------------

        /**
         * Sets _cooldownState.
         * @param _cooldownState the value to set
         */
        public TaskShopItemLimitCooldownVO setCooldownState( GenericTaskState _cooldownState )
        {
            // A null state is rejected up front, so the field keeps a non-null value through this
            // setter as well as through writeExternal.
            if ( _cooldownState == null )
            {
                throw new ArgumentException("cooldownState cannot be null");
            }
            bool need = false;
            if ( this._cooldownState == null )
            {
                if ( _cooldownState != null )
                {
                    this._cooldownState = _cooldownState;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if ( need || !this._cooldownState.Equals( _cooldownState ) )
            {
                this._cooldownState = _cooldownState;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShopItemLimitCooldownVO )this;
        }
        
        /**
         * Getter for cooldownState.
         * @return the value of _cooldownState
         */
        public GenericTaskState cooldownState
        {
            get { return _cooldownState; }
            set { setCooldownState( value ); }
        }

        /**
         * Sets _itemDefinitionId.
         * @param _itemDefinitionId the value to set
         */
        public TaskShopItemLimitCooldownVO setItemDefinitionId( int _itemDefinitionId )
        {
            bool need = false;
            if( this._itemDefinitionId != _itemDefinitionId )
            {
                this._itemDefinitionId = _itemDefinitionId;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShopItemLimitCooldownVO )this;
        }
        
        /**
         * Getter for itemDefinitionId.
         * @return the value of _itemDefinitionId
         */
        public int itemDefinitionId
        {
            get { return _itemDefinitionId; }
            set { setItemDefinitionId( value ); }
        }

        /**
         * Sets _usedQuantity.
         * @param _usedQuantity the value to set
         */
        public TaskShopItemLimitCooldownVO setUsedQuantity( double _usedQuantity )
        {
            bool need = false;
            // Exact double comparison decides the change: setting 2.5 when the field is 2.5 raises
            // no flag.
            if( this._usedQuantity != _usedQuantity )
            {
                this._usedQuantity = _usedQuantity;
                setDirtyFlagFor_MODIFIED();
            }
            return( TaskShopItemLimitCooldownVO )this;
        }
        
        /**
         * Getter for usedQuantity.
         * @return the value of _usedQuantity
         */
        public double usedQuantity
        {
            get { return _usedQuantity; }
            // Goes through setUsedQuantity, so property writes also update the dirty flag.
            set { setUsedQuantity( value ); }
        }
    }
}
