/*
 * Holds the global game settings and moves them through a binary stream. Each field has a setter
 * that stores a new value only when it differs and returns the instance cast to SettingsVO, so
 * calls can be chained. writeExternal emits the fields in one fixed order, and readExternal must
 * consume them in exactly that order. Nested value objects are written as a short class id from
 * the shared SerializationFactory, an optional component header, then their own body, and are
 * rebuilt from that id on read. duplicate() builds a SettingsVO copy flagged as duplicated, and
 * the object setters use that flag to accept a copy even when it equals the current value.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.shop;
using com.alvoria.anno.wally;
using FluorineFx.AMF3;
using System;
using flash.utils;
#pragma warning disable 109
namespace com.alvoria.anno.settings{
    /// <summary>
    ///  Settings VO holding the global game setting values.
    /// </summary>
    public abstract class BaseSettingsVO : IExternalizable, Duplicable, VODynamicType{
        /// <summary>
        /// True only on copies made by duplicate(). isDuplicated reports it, and the object setters
        /// call isDuplicated on incoming values.
        /// </summary>
        protected bool duplicated;
        /// <summary>
        /// Returns SerializationFactory.INSTANCE on every access. The factory maps nested objects
        /// to the short class ids used by writeExternal and readExternal.
        /// </summary>
        protected static SerializationFactory serializationFactory{ get{ return SerializationFactory.INSTANCE; } }
        private int _disablePendigIslandExpirationCost;
        private int _foreignZoneBuffMultiplier;
        /// <summary>
        /// Starts as an empty vector. setSectorUnlockingAchievements rejects null, and
        /// writeExternal throws if this field is null.
        /// </summary>
        private flash.Vector<string> _sectorUnlockingAchievements = new flash.Vector<string>();
        /// <summary>
        /// _shopContent, _supportedLanguages and _guildSettings have no initializer. writeExternal
        /// throws ArgumentException until all three have been set or read.
        /// </summary>
        private ShopContentVO _shopContent;
        private flash.Vector<string> _supportedLanguages;
        private double _tradeDuration;
        /// <summary>
        /// Created eagerly, so a fresh instance has a value to compare against. The first
        /// setWallyBaseDefinition call therefore already goes through the Equals and duplicate
        /// test.
        /// </summary>
        private WallyBaseDefinitionVO _wallyBaseDefinition = new WallyBaseDefinitionVO();
        private double _globalTimeScale;
        private double _warehouseCapacity;
        private GuildSettingsVO _guildSettings;
        private int _neededInfluenceCoverage;
        protected BaseSettingsVO(){}
        /// <summary>
        /// Assigns only when the value differs, then returns this cast to SettingsVO for chaining.
        /// The cast throws InvalidCastException if the runtime instance is not a SettingsVO. The
        /// other int and double setters follow the same shape.
        /// </summary>
        public SettingsVO setDisablePendigIslandExpirationCost( int _disablePendigIslandExpirationCost ){
            bool _doSetterProcessing = false;
            if (this._disablePendigIslandExpirationCost != _disablePendigIslandExpirationCost)
            {
                this._disablePendigIslandExpirationCost = _disablePendigIslandExpirationCost;
            }
            return (SettingsVO)this;
        }
        public int disablePendigIslandExpirationCost{ 
            // The property setter forwards to the set method, so assigning the property and
            // calling the method apply the same comparison.
            get{ return _disablePendigIslandExpirationCost; } set{ setDisablePendigIslandExpirationCost( value ); } 
        }
        public SettingsVO setForeignZoneBuffMultiplier( int _foreignZoneBuffMultiplier ){
            bool _doSetterProcessing = false;
            if (this._foreignZoneBuffMultiplier != _foreignZoneBuffMultiplier)
            {
                this._foreignZoneBuffMultiplier = _foreignZoneBuffMultiplier;
            }
            return (SettingsVO)this;
        }
        public int foreignZoneBuffMultiplier{ 
            get{ return _foreignZoneBuffMultiplier; } set{ setForeignZoneBuffMultiplier( value ); } 
        }
        public SettingsVO setGlobalTimeScale( double _globalTimeScale ){
            bool _doSetterProcessing = false;
            // Compares the two values as converted by SerializationUtils.FloatToBinaryInt, the
            // same test Equals applies to this field. tradeDuration and warehouseCapacity use
            // plain double inequality instead.
            if (SerializationUtils.FloatToBinaryInt(this._globalTimeScale) != SerializationUtils.FloatToBinaryInt(_globalTimeScale))
            {
                this._globalTimeScale = _globalTimeScale;
            }
            return (SettingsVO)this;
        }
        public double globalTimeScale{ 
            get{ return _globalTimeScale; } set{ setGlobalTimeScale( value ); } 
        }
        /// <summary>
        /// Rejects null with ArgumentException. If the field is null, any value is stored.
        /// Otherwise the value is replaced when it is not Equal to the current one, or when it is a
        /// copy made by duplicate() held by a different reference. The object is stored by
        /// reference.
        /// </summary>
        public SettingsVO setGuildSettings( GuildSettingsVO _guildSettings ){
            if ( _guildSettings == null )
            {
                throw new ArgumentException("guildSettings cannot be null");
            }
            bool _doSetterProcessing = false;
            // Example: the field holds x and the caller passes x2 = x.duplicate(), which is equal
            // to x. The field becomes x2 because x2 is flagged duplicated. An equal object that is
            // not a duplicate would leave x in place.
            _doSetterProcessing = _guildSettings.isDuplicated() && !ReferenceEquals( _guildSettings, this._guildSettings );
            if (this._guildSettings == null)
            {
                if (_guildSettings != null)
                {
                    this._guildSettings = _guildSettings;
                }
            }
            else if (_doSetterProcessing || !this._guildSettings.Equals(_guildSettings))
            {
                this._guildSettings = _guildSettings;
            }
            return (SettingsVO)this;
        }
        public GuildSettingsVO guildSettings{ 
            get{ return _guildSettings; } set{ setGuildSettings( value ); } 
        }
        public SettingsVO setNeededInfluenceCoverage( int _neededInfluenceCoverage ){
            bool _doSetterProcessing = false;
            if (this._neededInfluenceCoverage != _neededInfluenceCoverage)
            {
                this._neededInfluenceCoverage = _neededInfluenceCoverage;
            }
            return (SettingsVO)this;
        }
        public int neededInfluenceCoverage{ 
            get{ return _neededInfluenceCoverage; } set{ setNeededInfluenceCoverage( value ); } 
        }
        /// <summary>
        /// Rejects null, then stores the passed vector when the field is null or the elements
        /// differ under SerializationUtils.ListElementEquals. An element-wise equal vector leaves
        /// the current vector in place, so the caller's vector is not kept.
        /// </summary>
        public SettingsVO setSectorUnlockingAchievements( flash.Vector<string> _sectorUnlockingAchievements ){
            if ( _sectorUnlockingAchievements == null )
            {
                throw new ArgumentException("sectorUnlockingAchievements cannot be null");
            }
            bool _doSetterProcessing = false;
            if (this._sectorUnlockingAchievements == null)
            {
                if (_sectorUnlockingAchievements != null)
                {
                    this._sectorUnlockingAchievements = _sectorUnlockingAchievements;
                }
            }
            else if (_doSetterProcessing || !SerializationUtils.ListElementEquals(this._sectorUnlockingAchievements, _sectorUnlockingAchievements))
            {
                this._sectorUnlockingAchievements = _sectorUnlockingAchievements;
            }
            return (SettingsVO)this;
        }
        public flash.Vector<string> sectorUnlockingAchievements{ 
            get{ return _sectorUnlockingAchievements; } set{ setSectorUnlockingAchievements( value ); } 
        }
        /// <summary>
        /// Same rules as setGuildSettings. Null is rejected, and the field is replaced by an
        /// unequal value or by a duplicate held by a different reference.
        /// </summary>
        public SettingsVO setShopContent( ShopContentVO _shopContent ){
            if ( _shopContent == null )
            {
                throw new ArgumentException("shopContent cannot be null");
            }
            bool _doSetterProcessing = false;
            _doSetterProcessing = _shopContent.isDuplicated() && !ReferenceEquals( _shopContent, this._shopContent );
            if (this._shopContent == null)
            {
                if (_shopContent != null)
                {
                    this._shopContent = _shopContent;
                }
            }
            else if (_doSetterProcessing || !this._shopContent.Equals(_shopContent))
            {
                this._shopContent = _shopContent;
            }
            return (SettingsVO)this;
        }
        public ShopContentVO shopContent{ 
            get{ return _shopContent; } set{ setShopContent( value ); } 
        }
        /// <summary>
        /// Same element-wise rule as setSectorUnlockingAchievements. Because this field starts
        /// null, the first non-null vector passed is always stored.
        /// </summary>
        public SettingsVO setSupportedLanguages( flash.Vector<string> _supportedLanguages ){
            if ( _supportedLanguages == null )
            {
                throw new ArgumentException("supportedLanguages cannot be null");
            }
            bool _doSetterProcessing = false;
            if (this._supportedLanguages == null)
            {
                if (_supportedLanguages != null)
                {
                    this._supportedLanguages = _supportedLanguages;
                }
            }
            else if (_doSetterProcessing || !SerializationUtils.ListElementEquals(this._supportedLanguages, _supportedLanguages))
            {
                this._supportedLanguages = _supportedLanguages;
            }
            return (SettingsVO)this;
        }
        public flash.Vector<string> supportedLanguages{ 
            get{ return _supportedLanguages; } set{ setSupportedLanguages( value ); } 
        }
        /// <summary>
        /// Plain double comparison. The field is written and read as a full 64-bit double, unlike
        /// globalTimeScale.
        /// </summary>
        public SettingsVO setTradeDuration( double _tradeDuration ){
            bool _doSetterProcessing = false;
            if (this._tradeDuration != _tradeDuration)
            {
                this._tradeDuration = _tradeDuration;
            }
            return (SettingsVO)this;
        }
        public double tradeDuration{ 
            get{ return _tradeDuration; } set{ setTradeDuration( value ); } 
        }
        /// <summary>
        /// Same rules as setGuildSettings. Since the field starts with a new instance, even the
        /// first call is decided by Equals and the duplicate flag.
        /// </summary>
        public SettingsVO setWallyBaseDefinition( WallyBaseDefinitionVO _wallyBaseDefinition ){
            if ( _wallyBaseDefinition == null )
            {
                throw new ArgumentException("wallyBaseDefinition cannot be null");
            }
            bool _doSetterProcessing = false;
            _doSetterProcessing = _wallyBaseDefinition.isDuplicated() && !ReferenceEquals( _wallyBaseDefinition, this._wallyBaseDefinition );
            if (this._wallyBaseDefinition == null)
            {
                if (_wallyBaseDefinition != null)
                {
                    this._wallyBaseDefinition = _wallyBaseDefinition;
                }
            }
            else if (_doSetterProcessing || !this._wallyBaseDefinition.Equals(_wallyBaseDefinition))
            {
                this._wallyBaseDefinition = _wallyBaseDefinition;
            }
            return (SettingsVO)this;
        }
        public WallyBaseDefinitionVO wallyBaseDefinition{ 
            get{ return _wallyBaseDefinition; } set{ setWallyBaseDefinition( value ); } 
        }
        public SettingsVO setWarehouseCapacity( double _warehouseCapacity ){
            bool _doSetterProcessing = false;
            if (this._warehouseCapacity != _warehouseCapacity)
            {
                this._warehouseCapacity = _warehouseCapacity;
            }
            return (SettingsVO)this;
        }
        public double warehouseCapacity{ 
            get{ return _warehouseCapacity; } set{ setWarehouseCapacity( value ); } 
        }
        // from IExternalizable
        public virtual void writeExternal( IDataOutput output ){
            // Refuses to write while any object or list field is null, and throws before anything
            // reaches the output. The writes below define the stream layout, and readExternal must
            // follow it field for field.
            if ( _guildSettings == null )
            {
                throw new ArgumentException("guildSettings cannot be null");
            }
            if ( _sectorUnlockingAchievements == null )
            {
                throw new ArgumentException("sectorUnlockingAchievements cannot be null");
            }
            if ( _shopContent == null )
            {
                throw new ArgumentException("shopContent cannot be null");
            }
            if ( _supportedLanguages == null )
            {
                throw new ArgumentException("supportedLanguages cannot be null");
            }
            if ( _wallyBaseDefinition == null )
            {
                throw new ArgumentException("wallyBaseDefinition cannot be null");
            }
            output.writeInt( _disablePendigIslandExpirationCost );
            output.writeInt( _foreignZoneBuffMultiplier );
            // Narrowed to a 32-bit float, and readExternal widens it back to double. A round trip
            // therefore keeps only float precision, e.g. 1.1 comes back as about 1.100000024.
            output.writeFloat( (float)_globalTimeScale );
            {
                // Nested object header: a short class id from the factory, followed by a component
                // header only when the factory reports that id as a component. readExternal reads
                // this id to choose how to rebuild the object before reading its body.
                short __persistId = serializationFactory.getClassIdentifier( _guildSettings );
                output.writeShort( __persistId );
                if ( serializationFactory.isComponent( __persistId ) )
                {
                    ((ComponentVO)(object)_guildSettings).writeComponentHeader( output );
                }
            }
            // The body follows its header directly. readExternal calls the rebuilt object's
            // readExternal at the same point.
            _guildSettings.writeExternal( output );
            output.writeInt( _neededInfluenceCoverage );
            // List layout: an int count, then for each element the marker written by
            // writeNullableObject. The UTF string follows only when that call returns true.
            // readExternal mirrors this and leaves a slot null when readNullableObject returns
            // false.
            output.writeInt( _sectorUnlockingAchievements == null ? 0 : _sectorUnlockingAchievements.length );
            if ( _sectorUnlockingAchievements != null )
            {
                foreach ( var _element in _sectorUnlockingAchievements ){
                    if ( writeNullableObject( _element , output ) )
                    {
                        output.writeUTF( _element );
                    }
                }
            }
            {
                // Same header-then-body layout as guildSettings.
                short __persistId = serializationFactory.getClassIdentifier( _shopContent );
                output.writeShort( __persistId );
                if ( serializationFactory.isComponent( __persistId ) )
                {
                    ((ComponentVO)(object)_shopContent).writeComponentHeader( output );
                }
            }
            _shopContent.writeExternal( output );
            // Same count, marker and string layout as sectorUnlockingAchievements.
            output.writeInt( _supportedLanguages == null ? 0 : _supportedLanguages.length );
            if ( _supportedLanguages != null )
            {
                foreach ( var _element in _supportedLanguages ){
                    if ( writeNullableObject( _element , output ) )
                    {
                        output.writeUTF( _element );
                    }
                }
            }
            output.writeDouble( _tradeDuration );
            {
                short __persistId = serializationFactory.getClassIdentifier( _wallyBaseDefinition );
                output.writeShort( __persistId );
                if ( serializationFactory.isComponent( __persistId ) )
                {
                    ((ComponentVO)(object)_wallyBaseDefinition).writeComponentHeader( output );
                }
            }
            _wallyBaseDefinition.writeExternal( output );
            // Final value in the layout. readExternal ends by reading it.
            output.writeDouble( _warehouseCapacity );
        }
        // from IExternalizable
        public virtual void readExternal( IDataInput input ){
            // Reads in exactly the order writeExternal writes. No tags or lengths separate fields,
            // so a mismatch shifts every later read.
            _disablePendigIslandExpirationCost = input.readInt();
            _foreignZoneBuffMultiplier = input.readInt();
            _globalTimeScale = input.readFloat();
            {
                short __persistId = input.readShort();
                // The class id picks the construction path: component ids go through
                // readComponent, others through instantiate. In both cases the object's own
                // readExternal then reads its body. The cast throws InvalidCastException if the id
                // maps to another type.
                if ( serializationFactory.isComponent( __persistId ) )
                {
                    _guildSettings = (GuildSettingsVO)serializationFactory.readComponent( input, __persistId );
                }
                else
                {
                    _guildSettings = (GuildSettingsVO)serializationFactory.instantiate( __persistId );
                }
                ((IExternalizable)_guildSettings).readExternal( input );
            }
            _neededInfluenceCoverage = input.readInt();
            {
                // Allocates a vector of exactly count slots and fills them in order. An element
                // stays null when readNullableObject returns false.
                int count = input.readInt();
                _sectorUnlockingAchievements = new flash.Vector<string>( count );
                for ( int i = 0; i < count; i++ ){
                    string _element = null;
                    if ( readNullableObject( input ) )
                    {
                        _element = input.readUTF();
                    }
                    _sectorUnlockingAchievements[ i ] = _element;
                }
            }
            {
                short __persistId = input.readShort();
                if ( serializationFactory.isComponent( __persistId ) )
                {
                    _shopContent = (ShopContentVO)serializationFactory.readComponent( input, __persistId );
                }
                else
                {
                    _shopContent = (ShopContentVO)serializationFactory.instantiate( __persistId );
                }
                ((IExternalizable)_shopContent).readExternal( input );
            }
            {
                int count = input.readInt();
                _supportedLanguages = new flash.Vector<string>( count );
                for ( int i = 0; i < count; i++ ){
                    string _element = null;
                    if ( readNullableObject( input ) )
                    {
                        _element = input.readUTF();
                    }
                    _supportedLanguages[ i ] = _element;
                }
            }
            _tradeDuration = input.readDouble();
            {
                short __persistId = input.readShort();
                if ( serializationFactory.isComponent( __persistId ) )
                {
                    _wallyBaseDefinition = (WallyBaseDefinitionVO)serializationFactory.readComponent( input, __persistId );
                }
                else
                {
                    _wallyBaseDefinition = (WallyBaseDefinitionVO)serializationFactory.instantiate( __persistId );
                }
                _wallyBaseDefinition.readExternal( input );
            }
            _warehouseCapacity = input.readDouble();
        }
        /// <summary>
        /// The prefix reads SettingsVO whatever the runtime type. Nested objects and vectors are
        /// appended through their own string conversion.
        /// </summary>
        public virtual string toString(){
            return "SettingsVO [disablePendigIslandExpirationCost=" + _disablePendigIslandExpirationCost + ", foreignZoneBuffMultiplier=" + _foreignZoneBuffMultiplier + ", globalTimeScale=" + _globalTimeScale + ", guildSettings=" + _guildSettings + ", neededInfluenceCoverage=" + _neededInfluenceCoverage + ", sectorUnlockingAchievements=" + _sectorUnlockingAchievements + ", shopContent=" + _shopContent + ", supportedLanguages=" + _supportedLanguages + ", tradeDuration=" + _tradeDuration + ", wallyBaseDefinition=" + _wallyBaseDefinition + ", warehouseCapacity=" + _warehouseCapacity + "]";
        }
        /// <summary>
        /// Lower-case alias that forwards to Equals, so both give the same answer.
        /// </summary>
        public virtual bool equals(object obj){
            return Equals( obj );
        }
        override public bool Equals(object obj){
            // Requires identical runtime types, so instances of two different subclasses are never
            // equal. globalTimeScale is compared through FloatToBinaryInt and the other doubles
            // with !=. Lists are compared element-wise and nested objects through their Equals.
            if ( this == obj )
                return true;
            if ( obj == null )
                return false;
            if ( GetType() != obj.GetType() )
                return false;
            BaseSettingsVO other = (BaseSettingsVO)obj;
            if ( _disablePendigIslandExpirationCost != other._disablePendigIslandExpirationCost )
                return false;
            if ( _foreignZoneBuffMultiplier != other._foreignZoneBuffMultiplier )
                return false;
            if (SerializationUtils.FloatToBinaryInt(_globalTimeScale) != SerializationUtils.FloatToBinaryInt(other._globalTimeScale))
                return false;
            if ( _guildSettings == null )
            {
                if ( other._guildSettings != null )
                    return false;
            }
            else if ( !_guildSettings.Equals( other._guildSettings ) )
                return false;
            if ( _neededInfluenceCoverage != other._neededInfluenceCoverage )
                return false;
            if ( _sectorUnlockingAchievements == null )
            {
                if ( other._sectorUnlockingAchievements != null )
                    return false;
            }
            else if ( !SerializationUtils.ListElementEquals(_sectorUnlockingAchievements, other._sectorUnlockingAchievements ) )
                return false;
            if ( _shopContent == null )
            {
                if ( other._shopContent != null )
                    return false;
            }
            else if ( !_shopContent.Equals( other._shopContent ) )
                return false;
            if ( _supportedLanguages == null )
            {
                if ( other._supportedLanguages != null )
                    return false;
            }
            else if ( !SerializationUtils.ListElementEquals(_supportedLanguages, other._supportedLanguages ) )
                return false;
            if ( _tradeDuration != other._tradeDuration )
                return false;
            if ( _wallyBaseDefinition == null )
            {
                if ( other._wallyBaseDefinition != null )
                    return false;
            }
            else if ( !_wallyBaseDefinition.Equals( other._wallyBaseDefinition ) )
                return false;
            if ( _warehouseCapacity != other._warehouseCapacity )
                return false;
            return true;
        }
        /// <summary>
        /// Hash built from the simple fields Equals compares (not its lists or nested objects), so
        /// equal instances hash alike.
        /// </summary>
        public override int GetHashCode(){
            // unchecked lets the multiply-by-31 chain wrap on overflow instead of throwing in a
            // checked build. Example: with disablePendigIslandExpirationCost 2 and
            // foreignZoneBuffMultiplier 3, result goes 17, then 31*17+2 = 529, then 31*529+3 =
            // 16402, before the remaining fields are mixed in.
            unchecked {
                int result = 17;
                result = 31 * result + _disablePendigIslandExpirationCost;
                result = 31 * result + _foreignZoneBuffMultiplier;
                result = 31 * result + _globalTimeScale.GetHashCode();
                result = 31 * result + _neededInfluenceCoverage;
                result = 31 * result + _tradeDuration.GetHashCode();
                result = 31 * result + _warehouseCapacity.GetHashCode();
                return result;
            }
        }
        /// <summary>
        /// Protected pass-throughs to SerializationUtils. Subclasses can reach them as well as the
        /// list loops in this class.
        /// </summary>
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
            // Creates a SettingsVO and marks it duplicated before any values are copied. It then
            // runs initializeDuplicate, duplicateValues and duplicateSubclassValues in that order,
            // so a subclass override sees the base values already in place.
            SettingsVO duplicate = (SettingsVO)InstantiationUtil.Instantiate(typeof(SettingsVO));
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
        protected void duplicateValues( SettingsVO duplicate ){
            // Nested objects are copied through their own duplicate(). Vectors are rebuilt element
            // by element, with the strings themselves shared. When a source field is null, the
            // copy's field keeps whatever the new instance already held.
            duplicate._disablePendigIslandExpirationCost = _disablePendigIslandExpirationCost;
            duplicate._foreignZoneBuffMultiplier = _foreignZoneBuffMultiplier;
            duplicate._globalTimeScale = _globalTimeScale;
            if ( _guildSettings != null )
            {
                duplicate._guildSettings = (GuildSettingsVO)_guildSettings.duplicate();
            }
            duplicate._neededInfluenceCoverage = _neededInfluenceCoverage;
            if ( _sectorUnlockingAchievements != null )
            {
                // Builds a new vector of the same length, so later edits to one instance's list
                // leave the other's unchanged.
                int arrayLength = _sectorUnlockingAchievements.length;
                flash.Vector<string> duplicatedValue = new flash.Vector<string>( arrayLength );
                for ( int i = 0; i < arrayLength; i++ ){
                    string arrayValue = _sectorUnlockingAchievements[ i ];
                    duplicatedValue[ i ] = arrayValue;
                }
                duplicate._sectorUnlockingAchievements = duplicatedValue;
            }
            if ( _shopContent != null )
            {
                duplicate._shopContent = (ShopContentVO)_shopContent.duplicate();
            }
            if ( _supportedLanguages != null )
            {
                int arrayLength = _supportedLanguages.length;
                flash.Vector<string> duplicatedValue = new flash.Vector<string>( arrayLength );
                for ( int i = 0; i < arrayLength; i++ ){
                    string arrayValue = _supportedLanguages[ i ];
                    duplicatedValue[ i ] = arrayValue;
                }
                duplicate._supportedLanguages = duplicatedValue;
            }
            duplicate._tradeDuration = _tradeDuration;
            if ( _wallyBaseDefinition != null )
            {
                duplicate._wallyBaseDefinition = (WallyBaseDefinitionVO)_wallyBaseDefinition.duplicate();
            }
            duplicate._warehouseCapacity = _warehouseCapacity;
        }
        /// <summary>
        /// Sets the default values on the new instance of this class.
        /// </summary>
        /// <param name="duplicate"> is new instance for which initial values should be set. </param>
        protected void initializeDuplicate( SettingsVO duplicate ){}
        /// <summary>
        /// This method provides capability to subclasses on how to clone their
        /// values. Its default implementation only clones the values specific to
        /// BaseSettingsVO , but subclasses should override this method, call the super method and then
        /// clone their own values.
        /// </summary>
        /// <param name="duplicate"> is a duplicated instance to which the values should be cloned. </param>
        protected virtual void duplicateSubclassValues( SettingsVO duplicate ){}
        /// <summary>
        /// Reports SettingsVO as the serialization type for any runtime subclass unless overridden.
        /// </summary>
        public virtual System.Type serializationType(){
            return typeof(SettingsVO);
        }
        public virtual bool isDuplicated(){
            return duplicated;
         }
    }
}
