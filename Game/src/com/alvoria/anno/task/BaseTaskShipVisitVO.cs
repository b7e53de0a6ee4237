using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task
{
    /// <summary>
    /// Abstract base for the visit ship task. It adds no fields, so its wire format, equality and
    /// copies come entirely from GenericShipTaskVO.
    /// </summary>
    public abstract class BaseTaskShipVisitVO : GenericShipTaskVO, IExternalizable, Duplicable, VODynamicType
    {

        // ---------------------------------------------
        // -  Constructor  ---------------------------------------------
        // ---------------------------------------------

        /**
         * Constructor. 
         */
        protected BaseTaskShipVisitVO()
        {
        }
        
        
        // ---------------------------------------------
        // -  IExternalizable interface ---------------------------------------------
        // ---------------------------------------------
        
        public override void writeExternal( IDataOutput output )
        {
            // Only the inherited fields are written. readExternal must read the same sequence.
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
            return "TaskShipVisitVO [super=" + base.toString() + ", ]";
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
            // The runtime types must match exactly, so different subclasses never compare equal.
            if ( this.GetType() != obj.GetType() )
                return false;
            BaseTaskShipVisitVO other = ( BaseTaskShipVisitVO )obj;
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
            // The copy is always a TaskShipVisitVO and is flagged as duplicated before any values
            // are copied.
            TaskShipVisitVO result = ( TaskShipVisitVO )InstantiationUtil.Instantiate(typeof(TaskShipVisitVO));
            result.duplicated = true;
            initializeDuplicate( result );
            duplicateValues( result );
            duplicateSubclassValues( result );
            return result;
        }
        
        protected void duplicateValues( TaskShipVisitVO duplicate )
        {
            // Base initialization and copying come first, so later subclass copying is not
            // overwritten.
            base.initializeDuplicate( duplicate );
            base.duplicateValues( duplicate );
            base.duplicateSubclassValues( duplicate );
        }
        
        protected void initializeDuplicate( TaskShipVisitVO duplicate )
        {
        }

        /// <summary>
        /// Hook for subclasses to copy their own fields, run after duplicateValues.
        /// </summary>
        protected virtual void duplicateSubclassValues( TaskShipVisitVO duplicate )
        {
        }

        public override Type serializationType()
        {
            return typeof( TaskShipVisitVO );
        }
        
        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
