using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task
{
    /// <summary>
    /// Abstract base for the move ship task. It adds a target island id to the generic ship task
    /// fields.
    /// </summary>
    public abstract class BaseTaskShipMoveVO : GenericShipTaskVO, IExternalizable, Duplicable, VODynamicType
    {
        private int _islandId;
        
        // ---------------------------------------------
        // -  Constructor  ---------------------------------------------
        // ---------------------------------------------

        /**
         * Constructor. 
         */
        protected BaseTaskShipMoveVO()
        {
        }
        
        
        // ---------------------------------------------
        // -  IExternalizable interface ---------------------------------------------
        // ---------------------------------------------
        
        public override void writeExternal( IDataOutput output )
        {
            base.writeExternal( output );
            // The island id follows the base fields. readExternal reads it in the same position.
            output.writeInt( _islandId );
        }
        
        public override void readExternal( IDataInput input )
        {
            base.readExternal( input );
            _islandId = input.readInt();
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
            return "TaskShipMoveVO [super=" + base.toString() + ", islandId=" + _islandId + "]";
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
            if ( this.GetType() != obj.GetType() )
                return false;
            BaseTaskShipMoveVO other = ( BaseTaskShipMoveVO )obj;
            // The island id takes part in equality. The hash code comes from the base fields
            // alone, and equal objects have equal base fields, so they still share a hash.
            if (_islandId != other._islandId)
                return false;
            return true;
        }
        
        /**
         * Returns a hash code value for the object.
         * @return a hash code value for the object.
         */     
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            return result;
        }
        
        // ---------------------------------------------
        // -  Duplicable interface ---------------------------------------------
        // ---------------------------------------------

        public override VODynamicType duplicate()
        {
            // The copy is always a TaskShipMoveVO and is flagged as duplicated before any values
            // are copied.
            TaskShipMoveVO result = ( TaskShipMoveVO )InstantiationUtil.Instantiate(typeof(TaskShipMoveVO));
            result.duplicated = true;
            initializeDuplicate( result );
            duplicateValues( result );
            duplicateSubclassValues( result );
            return result;
        }
        
        protected void duplicateValues( TaskShipMoveVO duplicate )
        {
            base.initializeDuplicate( duplicate );
            base.duplicateValues( duplicate );
            base.duplicateSubclassValues( duplicate );
            // The island id is copied after the base steps, so those steps cannot overwrite it.
            duplicate._islandId = _islandId;
        }
        
        protected void initializeDuplicate( TaskShipMoveVO duplicate )
        {
        }

        protected virtual void duplicateSubclassValues( TaskShipMoveVO duplicate )
        {
        }

        public override Type serializationType()
        {
            return typeof( TaskShipMoveVO );
        }
        
        public override bool isDuplicated()
        {
            return duplicated;
        }
        
        
        // ---------------------------------------------
        // -  Getter & Setter ---------------------------------------------
        // ---------------------------------------------

        /**
         * Sets _islandId.
         * @param _islandId the value to set
         */
        public TaskShipMoveVO setIslandId( int _islandId )
        {
            bool need = false;
            // The dirty flag is set only on a real change. With the id at 5, setIslandId(5) leaves
            // the object unmodified, while setIslandId(7) stores 7 and marks it modified.
            if( this._islandId != _islandId )
            {
                this._islandId = _islandId;
                setDirtyFlagFor_MODIFIED();
            }
            // Returns this so calls can be chained. The cast throws InvalidCastException if the
            // instance is not a TaskShipMoveVO.
            return( TaskShipMoveVO )this;
        }
        
        /**
         * Getter for islandId.
         * @return the value of _islandId
         */
        public int islandId
        {
            get { return _islandId; }
            // Assigning the property goes through setIslandId, so dirty tracking applies here too.
            set { setIslandId( value ); }
        }
    }
}
