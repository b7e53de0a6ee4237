using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task
{
    /// <summary>
    /// Abstract base for the explore ship task. It adds no fields, so its wire format, equality and
    /// copies come entirely from GenericShipTaskVO.
    /// </summary>
    public abstract class BaseTaskShipExploreVO : GenericShipTaskVO, IExternalizable, Duplicable, VODynamicType
    {

        // ---------------------------------------------
        // -  Constructor  ---------------------------------------------
        // ---------------------------------------------

        /**
         * Constructor. 
         */
        protected BaseTaskShipExploreVO()
        {
        }
        
        
        // ---------------------------------------------
        // -  IExternalizable interface ---------------------------------------------
        // ---------------------------------------------
        
        public override void writeExternal( IDataOutput output )
        {
            // Only the inherited fields are written. readExternal must consume exactly the same
            // sequence, or every later value in the stream shifts.
            base.writeExternal( output );
        }
        
        public override void readExternal( IDataInput input )
        {
            base.readExternal( input );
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
            return "TaskShipExploreVO [super=" + base.toString() + ", ]";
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
            // Reference identity returns early, before the base comparison runs.
            if ( this == obj )
                return true;
            if ( obj == null )
                return false;
            if ( !base.Equals( obj ) )
                return false;
            // The runtime types must match exactly, so two different subclasses never compare
            // equal, even when their base fields match.
            if ( this.GetType() != obj.GetType() )
                return false;
            BaseTaskShipExploreVO other = ( BaseTaskShipExploreVO )obj;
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
            // The copy is always a TaskShipExploreVO, whatever the runtime type of this object. It
            // is flagged as duplicated before any values are copied into it.
            TaskShipExploreVO result = ( TaskShipExploreVO )InstantiationUtil.Instantiate(typeof(TaskShipExploreVO));
            result.duplicated = true;
            initializeDuplicate( result );
            duplicateValues( result );
            duplicateSubclassValues( result );
            return result;
        }
        
        protected void duplicateValues( TaskShipExploreVO duplicate )
        {
            // Base initialization and copying run first, so values this level copies afterwards
            // are not overwritten.
            base.initializeDuplicate( duplicate );
            base.duplicateValues( duplicate );
            base.duplicateSubclassValues( duplicate );
        }
        
        protected void initializeDuplicate( TaskShipExploreVO duplicate )
        {
        }

        /// <summary>
        /// Hook for subclasses to copy their own fields. It runs last, after duplicateValues.
        /// </summary>
        protected virtual void duplicateSubclassValues( TaskShipExploreVO duplicate )
        {
        }

        /// <summary>
        /// Serialization is keyed to the concrete TaskShipExploreVO type, not to this abstract
        /// base.
        /// </summary>
        public override Type serializationType()
        {
            return typeof( TaskShipExploreVO );
        }
        
        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
