/*
 * Pairs a list of effect names with a task type and serializes them as an int count, a nullable
 * marker and UTF string per name, then the task type's ordinal. Setters reject null, store a value
 * only when it differs, and return the instance cast to AllowShipEffectsVO for chaining.
 * duplicate() builds an AllowShipEffectsVO with a fresh name vector and the same task type,
 * flagged as duplicated. Equality needs the same runtime type, element-wise equal names and an
 * equal task type.
 */
using com.alvoria.anno.serialization;
using com.alvoria.anno.task;
using FluorineFx.AMF3;
using System;
using flash.utils;
#pragma warning disable 109
namespace com.alvoria.anno.ship{
    /// <summary>
    ///  Value object for ship effects permission caused by a specific task type.
    /// </summary>
    public abstract class BaseAllowShipEffectsVO : IExternalizable, Duplicable, VODynamicType{
        protected bool duplicated;
        protected static SerializationFactory serializationFactory{ get{ return SerializationFactory.INSTANCE; } }
        /// <summary>
        /// Starts as an empty vector, so a new instance can be written before setEffectName is
        /// called. _taskType has no default, and writeExternal throws until it is set or read.
        /// </summary>
        private flash.Vector<string> _effectName = new flash.Vector<string>();
        private TaskType _taskType;
        protected BaseAllowShipEffectsVO(){}
        /// <summary>
        /// Stores the passed vector when the field is null or its elements differ under
        /// ListElementEquals, and an equal list leaves the current vector in place. Returning
        /// (AllowShipEffectsVO)this throws InvalidCastException if the instance is another
        /// subclass.
        /// </summary>
        public AllowShipEffectsVO setEffectName( flash.Vector<string> _effectName ){
            if ( _effectName == null )
            {
                throw new ArgumentException("effectName cannot be null");
            }
            bool _doSetterProcessing = false;
            if (this._effectName == null)
            {
                if (_effectName != null)
                {
                    this._effectName = _effectName;
                }
            }
            else if (_doSetterProcessing || !SerializationUtils.ListElementEquals(this._effectName, _effectName))
            {
                this._effectName = _effectName;
            }
            return (AllowShipEffectsVO)this;
        }
        public flash.Vector<string> effectName{ 
            get{ return _effectName; } set{ setEffectName( value ); } 
        }
        /// <summary>
        /// Compared with Equals rather than by reference, so passing an equal task type leaves the
        /// field unchanged.
        /// </summary>
        public AllowShipEffectsVO setTaskType( TaskType _taskType ){
            if ( _taskType == null )
            {
                throw new ArgumentException("taskType cannot be null");
            }
            bool _doSetterProcessing = false;
            if (this._taskType == null)
            {
                if (_taskType != null)
                {
                    this._taskType = _taskType;
                }
            }
            else if (_doSetterProcessing || !this._taskType.Equals(_taskType))
            {
                this._taskType = _taskType;
            }
            return (AllowShipEffectsVO)this;
        }
        public TaskType taskType{ 
            get{ return _taskType; } set{ setTaskType( value ); } 
        }
        // from IExternalizable
        public virtual void writeExternal( IDataOutput output ){
            // Both null checks run before any write, so an incomplete object puts nothing on the
            // stream.
            if ( _effectName == null )
            {
                throw new ArgumentException("effectName cannot be null");
            }
            if ( _taskType == null )
            {
                throw new ArgumentException("taskType cannot be null");
            }
            // Layout: an int count, then for each name the marker from writeNullableObject,
            // followed by the UTF string only when that call returns true.
            output.writeInt( _effectName == null ? 0 : _effectName.length );
            if ( _effectName != null )
            {
                foreach ( var _element in _effectName ){
                    if ( writeNullableObject( _element , output ) )
                    {
                        output.writeUTF( _element );
                    }
                }
            }
            // The task type is stored only as its ordinal. readExternal turns it back through
            // TaskType.byOrdinal, so the number must map to the same TaskType on both sides.
            output.writeInt( _taskType.ordinal );
        }
        // from IExternalizable
        public virtual void readExternal( IDataInput input ){
            {
                // Mirrors writeExternal: the count, then the names with null slots wherever
                // readNullableObject returns false, then the ordinal.
                int count = input.readInt();
                _effectName = new flash.Vector<string>( count );
                for ( int i = 0; i < count; i++ ){
                    string _element = null;
                    if ( readNullableObject( input ) )
                    {
                        _element = input.readUTF();
                    }
                    _effectName[ i ] = _element;
                }
            }
            _taskType = TaskType.byOrdinal(input.readInt());
        }
        public virtual string toString(){
            return "AllowShipEffectsVO [effectName=" + _effectName + ", taskType=" + _taskType + "]";
        }
        public virtual bool equals(object obj){
            return Equals( obj );
        }
        override public bool Equals(object obj){
            // Same runtime type and element-wise equal names are required; GetHashCode follows
            // this equality.
            if ( this == obj )
                return true;
            if ( obj == null )
                return false;
            if ( GetType() != obj.GetType() )
                return false;
            BaseAllowShipEffectsVO other = (BaseAllowShipEffectsVO)obj;
            if ( _effectName == null )
            {
                if ( other._effectName != null )
                    return false;
            }
            else if ( !SerializationUtils.ListElementEquals(_effectName, other._effectName ) )
                return false;
            if ( _taskType == null )
            {
                if ( other._taskType != null )
                    return false;
            }
            else if ( !_taskType.Equals( other._taskType ) )
                return false;
            return true;
        }
        public override int GetHashCode(){
            // Uses only the task type, which objects equal under Equals always share, so they hash
            // alike. Example: two instances with the same task type but different names get the
            // same hash and are then told apart by Equals.
            return _taskType == null ? 0 : _taskType.GetHashCode();
        }
        protected bool writeNullableObject( object value, IDataOutput output ){
            return SerializationUtils.writeNullableObject( value, output );
        }
        protected bool readNullableObject( IDataInput input ){
            return SerializationUtils.readNullableObject( input );
        }
        protected void writeDynamicObject( VODynamicType value, IDataOutput output ){
            SerializationUtils.writeDynamicObject( value, output );
        }
        protected VODynamicType readDynamicObject( IDataInput input ){
            return SerializationUtils.readDynamicObject( input );
        }
        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public virtual VODynamicType duplicate(){
            // Marks the copy duplicated before anything is copied, then runs initializeDuplicate,
            // duplicateValues and duplicateSubclassValues in that order.
            AllowShipEffectsVO duplicate = (AllowShipEffectsVO)InstantiationUtil.Instantiate(typeof(AllowShipEffectsVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }
        /// <summary>
        /// Performs the cloning of values into the new instance of this class.
        /// </summary>
        /// <param name="duplicate"> is the duplicated instance which contains the duplicated values. </param>
        protected void duplicateValues( AllowShipEffectsVO duplicate ){
            if ( _effectName != null )
            {
                // A new vector of the same length, so changing one list later leaves the other
                // unchanged. The strings themselves are shared.
                int arrayLength = _effectName.length;
                flash.Vector<string> duplicatedValue = new flash.Vector<string>( arrayLength );
                for ( int i = 0; i < arrayLength; i++ ){
                    string arrayValue = _effectName[ i ];
                    duplicatedValue[ i ] = arrayValue;
                }
                duplicate._effectName = duplicatedValue;
            }
            // The task type is assigned, not duplicated, so both instances refer to the same
            // object.
            duplicate._taskType = _taskType;
        }
        /// <summary>
        /// Sets the default values on the new instance of this class.
        /// </summary>
        /// <param name="duplicate"> is new instance for which initial values should be set. </param>
        protected void initializeDuplicate( AllowShipEffectsVO duplicate ){}
        /// <summary>
        /// This method provides capability to subclasses on how to clone their
        /// values. Its default implementation only clones the values specific to
        /// BaseAllowShipEffectsVO , but subclasses should override this method, call the super method and then
        /// clone their own values.
        /// </summary>
        /// <param name="duplicate"> is a duplicated instance to which the values should be cloned. </param>
        protected virtual void duplicateSubclassValues( AllowShipEffectsVO duplicate ){}
        /// <summary>
        /// Reports AllowShipEffectsVO as the serialization type for any runtime subclass unless
        /// overridden.
        /// </summary>
        public virtual System.Type serializationType(){
            return typeof(AllowShipEffectsVO);
        }
        public virtual bool isDuplicated(){
            return duplicated;
         }
    }
}
