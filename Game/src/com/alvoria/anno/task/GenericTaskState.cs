/*
 * Models a fixed three-value enumeration of task states (INIT, PROGRESS, DONE) as a class with
 * private construction and shared static instances. Each value has a name, an ordinal and a
 * persistence id, and static lookups turn any of these back into the shared instance or throw
 * ArgumentException. Duplication returns the same instance and the external read and write do
 * nothing, so owners stream a state as its ordinal instead.
 */
using System;
using flash;
using String = System.String;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task 
{
    public class GenericTaskState : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Ordinal and persistId are equal for all three values, so byOrdinal and byPersistId give
        /// the same result for 0, 1 and 2.
        /// </summary>
        public static readonly GenericTaskState INIT = new GenericTaskState( "INIT", 0, 0 );
        public static readonly GenericTaskState PROGRESS = new GenericTaskState( "PROGRESS", 1, 1 );
        public static readonly GenericTaskState DONE = new GenericTaskState( "DONE", 2, 2 );

        private readonly String _name;
        private readonly int _ordinal;
        
        // ---------------------------------------------
        // -  Constructor ---------------------------------------------
        // ---------------------------------------------
        
        private GenericTaskState( String name, int ordinal, int persistId )
        {
            _name = name;
            _ordinal = ordinal;
            this.__persistId = persistId;
        }
        
        /// <summary>
        /// Static initializers run in textual order, so INIT, PROGRESS and DONE already exist when
        /// makeEnumValues fills this vector.
        /// </summary>
        private static readonly Vector<GenericTaskState> sEnumValues = makeEnumValues();

        /// <summary>
        /// Compares against each value in turn; for example 2 returns DONE and 5 throws
        /// ArgumentException.
        /// </summary>
        public static GenericTaskState byOrdinal( int ordinal )
        {
            if( ordinal == INIT.ordinal )
            {
                return INIT;
            }
            else if( ordinal == PROGRESS.ordinal )
            {
                return PROGRESS;
            }
            else if( ordinal == DONE.ordinal )
            {
                return DONE;
            }
            throw new ArgumentException( "No GenericTaskState value found for ordinal " + ordinal );
        }
        
        public static GenericTaskState byName( String name )
        {
            // The match is exact and case-sensitive, so "done" does not find DONE; a null name
            // throws on the Equals call.
            if( name.Equals( INIT.name ) )
            {
                return INIT;
            }
            else if( name.Equals( PROGRESS.name ) )
            {
                return PROGRESS;
            }
            else if( name.Equals( DONE.name ) )
            {
                return DONE;
            }
            throw new ArgumentException( "No GenericTaskState value found for name " + name );
        }
        
        public static GenericTaskState byPersistId( int persistId )
        {
            if( persistId == INIT.persistId )
            {
                return INIT;
            }
            else if( persistId == PROGRESS.persistId )
            {
                return PROGRESS;
            }
            else if( persistId == DONE.persistId )
            {
                return DONE;
            }
            throw new ArgumentException( "No GenericTaskState value found for persistId " + persistId );
        }

        private static Vector<GenericTaskState> makeEnumValues()
        {
            Vector<GenericTaskState> result = new Vector<GenericTaskState>( 3 );
            result[0] = GenericTaskState.INIT;
            result[1] = GenericTaskState.PROGRESS;
            result[2] = GenericTaskState.DONE;
            return result;
        }
        
        /// <summary>
        /// The same vector instance is returned on every call.
        /// </summary>
        public static Vector<GenericTaskState> values()
        {
            return sEnumValues;
        }

        public override String toString()
        {
            return this.name;
        }

        // ---------------------------------------------
        // -  Getter and Setter ---------------------------------------------
        // ---------------------------------------------
        
        public String name
        {
            get { return _name; }
        }

        public int ordinal
        {
            get { return _ordinal; }
        }

        private readonly int __persistId;
        public int persistId
        {
            get { return __persistId; }
        }

        public/*See com.alvoria.anno.serialization.Duplicable*/Type serializationType()
        {
            return typeof(GenericTaskState);
        }

        public/*See com.alvoria.anno.serialization.Duplicable*/VODynamicType duplicate()
        {
            // States are shared immutable instances, so the duplicate is the object itself.
            return this;
        }

        public/*See com.alvoria.anno.serialization.Duplicable*/bool isDuplicated()
        {
            // Returns false because duplicate never creates a new instance.
            return false;
        }

        /// <summary>
        /// Nothing is written; owners such as the cooldown task write the ordinal themselves.
        /// </summary>
        public void writeExternal( IDataOutput output )
        {
        }

        public void readExternal( IDataInput input)
        {
        }
    }
}
