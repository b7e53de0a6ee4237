/*
 * Defines a closed set of loading types holding only NORMAL (ordinal 0, persist id 1), which can
 * be found by ordinal, name or persist id. Instances carry no serialized state, and duplicating
 * one yields the same object.
 */
using FluorineFx.AMF3;
using System;
#pragma warning disable 109
namespace com.alvoria.anno.settings{
    /// <summary>
    ///  Type safe enum with a fixed set of values that can be looked up
    ///  by ordinal, name or persist id.
    /// </summary>
    public class LoadingType : flash.Object, IExternalizable, Duplicable, VODynamicType{
        public static readonly LoadingType NORMAL = new LoadingType("NORMAL",0,1);
        /// <summary>
        /// Must follow NORMAL: static field initializers run top to bottom, so makeEnumValues reads
        /// an already built NORMAL.
        /// </summary>
        private static readonly flash.Vector<LoadingType> sEnumValues = makeEnumValues();
        /// <summary>
        /// The only accepted ordinal is 0, and any other value throws ArgumentException. byName and
        /// byPersistId behave the same way for their keys.
        /// </summary>
        public static LoadingType byOrdinal( int ordinal ){
            if ( ordinal == NORMAL.ordinal ){
                return NORMAL;
            }
            throw new ArgumentException("No LoadingType value found for ordinal " + ordinal);
        }

        public static LoadingType byName( string name ){
            // Exact, case-sensitive comparison. Passing null throws NullReferenceException from
            // name.Equals.
            if ( name.Equals( NORMAL.name ) ){
                return NORMAL;
            }
            throw new ArgumentException("No LoadingType value found for name " + name);
        }

        public static LoadingType byPersistId( int persistId ){
            if ( persistId == NORMAL.persistId ){
                return NORMAL;
            }
            throw new ArgumentException("No LoadingType value found for persistId " + persistId);
        }

        private readonly string _name;
        private readonly int _ordinal;
        private readonly int __persistId;
        private LoadingType( string name, int ordinal, int persistId ){
            _name = name;
            _ordinal = ordinal;
            __persistId = persistId;
        }

        private static flash.Vector<LoadingType> makeEnumValues(){
            flash.Vector<LoadingType> enumValues = new flash.Vector<LoadingType>(1);
            enumValues[ 0 ] = NORMAL;
            return enumValues;
        }

        public static flash.Vector<LoadingType> values(){
            return sEnumValues;
        }

        public override string toString(){
            return name;
        }

        public string name{
            get{ return _name; }
        }

        public int ordinal{
            get{ return _ordinal; }
        }

        public int persistId{
            get{ return __persistId; }
        }

        public System.Type serializationType(){
            return typeof(LoadingType);
        }

        /// <summary>
        /// No copy is made: the instance itself is returned, and isDuplicated stays false.
        /// </summary>
        public VODynamicType duplicate(){
            return this;
        }

        public bool isDuplicated(){
            return false;
        }

        /// <summary>
        /// Both stream methods are empty, so nothing is written or consumed for an instance.
        /// </summary>
        public void writeExternal( IDataOutput output ){
        }

        public void readExternal( IDataInput input ){
        }

    }}
