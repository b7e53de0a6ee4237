/*
 * Describes a guild rank: a required name and a vector of permissions. It writes them to AMF3 and
 * back, compares instances by value and makes copies. Both setters reject null and return the
 * instance cast to ClientGuildRankVO. The wire form is the name, an element count, and then for
 * each permission a presence marker followed by its ordinal when present. Duplication gives the
 * copy its own vector, with the same elements, so resizing one vector does not affect the other.
 */
namespace com.alvoria.anno.guild {
	
	using Duplicable = com.alvoria.anno.Duplicable;
	using System;
	public abstract class BaseClientGuildRankVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated = false;
		
		private string _name;
		
		/// <summary>
		/// Starts as an empty vector. setPermissions refuses null, so the field stays non-null
		/// unless readExternal or duplication assigns it.
		/// </summary>
		private flash.Vector<AnnoGuildPermission> _permissions = new flash.Vector<AnnoGuildPermission>();
		
		protected BaseClientGuildRankVO() {
		}
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		public ClientGuildRankVO setName(string _name) {
			if (_name==null) 
			{
				throw new System.ArgumentException( "name cannot be null");
			}
			
			bool isDifferent = false;
			// The argument has already been checked for null. The name is replaced only when the
			// current one is null or not Equals the new one.
			if (this._name==null && _name!=null || isDifferent || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (ClientGuildRankVO) this;
		}
		public string name {
			get {
				return _name;
			}
			set {
				this.setName( value );
			}
		}
		public ClientGuildRankVO setPermissions(flash.Vector<AnnoGuildPermission> _permissions) {
			if (_permissions==null) 
			{
				throw new System.ArgumentException( "permissions cannot be null");
			}
			
			bool isDifferent = false;
			// The field is replaced only when SerializationUtils.ListElementEquals reports a
			// difference. The vector is then stored as passed, not copied, so later changes the
			// caller makes to it show through.
			if (this._permissions==null && _permissions!=null || isDifferent || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<AnnoGuildPermission>(this._permissions, _permissions))
			{
				this._permissions = _permissions;
			}
			return (ClientGuildRankVO) this;
		}
		public flash.Vector<AnnoGuildPermission> permissions {
			get {
				return _permissions;
			}
			set {
				this.setPermissions( value );
			}
		}
		public virtual void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			if (_name==null) 
			{
				throw new System.ArgumentException( "name cannot be null");
			}
			if (_permissions==null) 
			{
				throw new System.ArgumentException( "permissions cannot be null");
			}
			
			output.writeUTF(_name);
			// The count is written before the elements so readExternal knows how many entries to
			// read.
			output.writeInt((_permissions==null)?0:_permissions.length);
			if (_permissions!=null) {
				foreach (AnnoGuildPermission permission in _permissions) {
					
					// A null permission writes only the marker. It comes back as a null entry,
					// which keeps positions and the count intact.
					if (writeNullableObject(permission,output)) 
					{
						output.writeInt(permission.ordinal);
					}
				}
			}
		}
		
		public virtual void readExternal( FluorineFx.AMF3.IDataInput input ) {
			_name = input.readUTF();
			int _permissions_len_ = input.readInt();
			// A negative count is rejected before any element is read. A count of zero yields an
			// empty vector.
			if (_permissions_len_ < 0) 
			{
				throw new System.ArgumentException( "permissions length cannot be negative");
			}
			// Entries are gathered into a List first and then copied into a vector pre-sized to
			// the final count.
			System.Collections.Generic.List<AnnoGuildPermission> _permissions_read_ = new System.Collections.Generic.List<AnnoGuildPermission>();
			for ( int _permissions_i_ = 0; _permissions_i_ < _permissions_len_; _permissions_i_++ ) 
			{
				AnnoGuildPermission _permissions_e_ = null;
				if (readNullableObject(input)) 
				{
					_permissions_e_ = AnnoGuildPermission.byOrdinal( input.readInt());
				}
				_permissions_read_.Add(_permissions_e_);
			}
			_permissions = new flash.Vector<AnnoGuildPermission>( _permissions_read_.Count );
			for ( int _permissions_i_ = 0; _permissions_i_ < _permissions_read_.Count; _permissions_i_++ ) 
			{
				_permissions[ _permissions_i_ ] = _permissions_read_[ _permissions_i_ ];
			}
		}
		
		public virtual string toString() {
			return "ClientGuildRankVO [" + "name=" + _name + ", " + "permissions=" + _permissions + "]";
		}
		
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}
		public override bool Equals(object obj) {
			if (this == obj) 
			{
				return true;
			}
			if (obj == null) 
			{
				return false;
			}
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			BaseClientGuildRankVO other = (BaseClientGuildRankVO) obj;
			if (_name==null) 
			{
				if (other._name!=null) 
				{
					return false;
				}
			}
			else if (!_name.Equals(other._name))
			{
				return false;
			}
			if (_permissions==null) 
			{
				if (other._permissions!=null) 
				{
					return false;
				}
			}
			else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<AnnoGuildPermission>(_permissions,other._permissions))
			{
				return false;
			}
			return true;
		}
		public override int GetHashCode() {
			// Only the name feeds the hash. Equal instances have equal names, so this matches
			// Equals, and ranks that differ only in permissions share a hash.
			return (_name==null) ? 0 : _name.GetHashCode();
		}
		
		protected bool writeNullableObject( object value, FluorineFx.AMF3.IDataOutput output ) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value,output);
		}
		
		protected bool readNullableObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output ) {
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value,output);
		}
		protected VODynamicType readDynamicObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		public virtual VODynamicType duplicate() {
			ClientGuildRankVO duplicate = (ClientGuildRankVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ClientGuildRankVO));
			duplicate.duplicated = true;
			this.initializeDuplicate(duplicate);
			this.duplicateValues(duplicate);
			this.duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(ClientGuildRankVO duplicate) {
			duplicate._name = _name;
			if (_permissions!=null) 
			{
				// A new vector of the same length receives each element by index. Permission
				// values themselves are shared, not duplicated.
				int arraySize = _permissions.length;
				flash.Vector<AnnoGuildPermission> arrayDuplicate = new flash.Vector<AnnoGuildPermission>(arraySize);
				for (int i=0; i<arraySize; i++) 
				{
					AnnoGuildPermission element = _permissions[i];
					arrayDuplicate[ i]= element;
				}
				duplicate._permissions = arrayDuplicate;
			}
		}
		
		protected void initializeDuplicate(ClientGuildRankVO duplicate) {
		}
		protected virtual void duplicateSubclassValues(ClientGuildRankVO duplicate) {
		}
		
		/// <summary>
		/// Returns the concrete ClientGuildRankVO type, matching the type that duplicate creates.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(ClientGuildRankVO);
		}
		
		public virtual bool isDuplicated() {
			return this.duplicated;
		}
	}
}
