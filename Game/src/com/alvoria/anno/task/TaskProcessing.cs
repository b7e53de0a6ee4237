/*
 * Models a fixed four-value enumeration of task processing stages (WAITING, RUNNING, FINISHED,
 * STOPPED) as a class with private construction and shared static instances. Each value carries a
 * name, an ordinal, a persistence id and a lower-case XML name, and static lookups map each of
 * these back to the shared instance or throw ArgumentException. Duplication returns the same
 * instance and the external read and write do nothing.
 */
using System;
using flash;
using String = System.String;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.task 
{
    public class TaskProcessing : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// persistId runs one above the ordinal: WAITING has ordinal 0 but persistId 1, so
        /// byOrdinal(1) returns RUNNING while byPersistId(1) returns WAITING, and the two ids must
        /// not be swapped.
        /// </summary>
        public static readonly TaskProcessing WAITING = new TaskProcessing( "WAITING", 0, 1, "waiting" );
        public static readonly TaskProcessing RUNNING = new TaskProcessing( "RUNNING", 1, 2, "running" );
        public static readonly TaskProcessing FINISHED = new TaskProcessing( "FINISHED", 2, 3, "finished" );
        public static readonly TaskProcessing STOPPED = new TaskProcessing( "STOPPED", 3, 4, "stopped" );

        private readonly String _name;
        private readonly int _ordinal;
        
        // ---------------------------------------------
        // -  Constructor ---------------------------------------------
        // ---------------------------------------------
        
        private TaskProcessing( String name, int ordinal, int persistId, string XMLName )
        {
            _name = name;
            _ordinal = ordinal;
            this.__persistId = persistId;
            this.__xMLName = XMLName;
        }
        
        /// <summary>
        /// Declared after the four values, so their static initializers have already run when
        /// makeEnumValues reads them.
        /// </summary>
        private static readonly Vector<TaskProcessing> sEnumValues = makeEnumValues();

        /// <summary>
        /// A value outside 0 to 3, such as 4, throws ArgumentException.
        /// </summary>
        public static TaskProcessing byOrdinal( int ordinal )
        {
            if( ordinal == WAITING.ordinal )
            {
                return WAITING;
            }
            else if( ordinal == RUNNING.ordinal )
            {
                return RUNNING;
            }
            else if( ordinal == FINISHED.ordinal )
            {
                return FINISHED;
            }
            else if( ordinal == STOPPED.ordinal )
            {
                return STOPPED;
            }
            throw new ArgumentException( "No TaskProcessing value found for ordinal " + ordinal );
        }
        
        /// <summary>
        /// Matches the upper-case name exactly; "running" finds nothing here and throws.
        /// </summary>
        public static TaskProcessing byName( String name )
        {
            if( name.Equals( WAITING.name ) )
            {
                return WAITING;
            }
            else if( name.Equals( RUNNING.name ) )
            {
                return RUNNING;
            }
            else if( name.Equals( FINISHED.name ) )
            {
                return FINISHED;
            }
            else if( name.Equals( STOPPED.name ) )
            {
                return STOPPED;
            }
            throw new ArgumentException( "No TaskProcessing value found for name " + name );
        }
        
        /// <summary>
        /// Accepts 1 to 4; 0 is not a valid persistId and throws.
        /// </summary>
        public static TaskProcessing byPersistId( int persistId )
        {
            if( persistId == WAITING.persistId )
            {
                return WAITING;
            }
            else if( persistId == RUNNING.persistId )
            {
                return RUNNING;
            }
            else if( persistId == FINISHED.persistId )
            {
                return FINISHED;
            }
            else if( persistId == STOPPED.persistId )
            {
                return STOPPED;
            }
            throw new ArgumentException( "No TaskProcessing value found for persistId " + persistId );
        }
        
        /// <summary>
        /// Matches the lower-case XML name with case-sensitive string equality: "finished" returns
        /// FINISHED, "Finished" throws, and a null argument throws on the Equals call.
        /// </summary>
        public static TaskProcessing byXMLName( string XMLName )
        {
            if( XMLName.Equals( WAITING.XMLName ) )
            {
                return WAITING;
            }
            else if( XMLName.Equals( RUNNING.XMLName ) )
            {
                return RUNNING;
            }
            else if( XMLName.Equals( FINISHED.XMLName ) )
            {
                return FINISHED;
            }
            else if( XMLName.Equals( STOPPED.XMLName ) )
            {
                return STOPPED;
            }
            throw new ArgumentException( "No TaskProcessing value found for XMLName " + XMLName );
        }

        private static Vector<TaskProcessing> makeEnumValues()
        {
            // The vector is filled in ordinal order, so values()[i] has ordinal i.
            Vector<TaskProcessing> result = new Vector<TaskProcessing>( 4 );
            result[0] = TaskProcessing.WAITING;
            result[1] = TaskProcessing.RUNNING;
            result[2] = TaskProcessing.FINISHED;
            result[3] = TaskProcessing.STOPPED;
            return result;
        }
        
        public static Vector<TaskProcessing> values()
        {
            // The shared vector is returned, not a copy.
            return sEnumValues;
        }

        public override String toString()
        {
            // Gives the upper-case name, not the XML name.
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

        private readonly string __xMLName;
        public string XMLName
        {
            get { return __xMLName; }
        }


        public/*See com.alvoria.anno.serialization.Duplicable*/Type serializationType()
        {
            return typeof(TaskProcessing);
        }

        public/*See com.alvoria.anno.serialization.Duplicable*/VODynamicType duplicate()
        {
            // Stages are shared immutable instances, so duplicate hands back the same object and
            // isDuplicated reports false.
            return this;
        }

        public/*See com.alvoria.anno.serialization.Duplicable*/bool isDuplicated()
        {
            return false;
        }

        /// <summary>
        /// Nothing is written or read; holders of a TaskProcessing stream its identity themselves.
        /// </summary>
        public void writeExternal( IDataOutput output )
        {
        }

        public void readExternal( IDataInput input)
        {
        }
    }
}
