/*
 * Holds one guild's state: rank indices, texts, limits, owner, and a list each of member and rank
 * value objects. It moves that state to and from a binary stream. Every field has a chained setter
 * and a property that routes through it. Setters reject null for reference fields and return the
 * instance cast to ClientGuildVO, so the runtime object must be that type. writeExternal and
 * readExternal walk the fields in one fixed order and nest each list element's own serialization.
 * duplicate deep-copies the lists through the elements' own duplicate, and Equals and GetHashCode
 * compare by value.
 */
using System;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.guild {
	/// <summary>
	/// Abstract base whose setters, duplicate and serializationType all name ClientGuildVO;
	/// subclasses extend copying through duplicateSubclassValues.
	/// </summary>
	public abstract class BaseClientGuildVO : IExternalizable, Duplicable, VODynamicType {
	
		/// <summary>
		/// Set to true only on objects produced by duplicate; construction and readExternal leave
		/// it false.
		/// </summary>
		protected bool duplicated;
	
		protected BaseClientGuildVO() {
	
		}
	
		/// <summary>
		/// Shared factory that maps list elements to short class ids and back; both the write and
		/// the read path of each list go through it.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
	
		/// <summary>
		/// Value-type setters all follow this shape: assign only when the value differs, which
		/// leaves the same end state as a plain assignment, then return this for chaining.
		/// </summary>
		public ClientGuildVO setAdminGuildRankIdx(int _adminGuildRankIdx) {
			if(this._adminGuildRankIdx != _adminGuildRankIdx) {
				this._adminGuildRankIdx = _adminGuildRankIdx;
			}
			return (ClientGuildVO)this;
		}
	
		public int adminGuildRankIdx {
			get {
				return _adminGuildRankIdx;
			}
			set {
				setAdminGuildRankIdx(value);
			}
		}
		private int _adminGuildRankIdx;
	
		/// <summary>
		/// Null throws ArgumentException, so the setter can never put the field back to null. When
		/// the stored text is equal by string Equals, the old reference is kept.
		/// </summary>
		public ClientGuildVO setDescription(string _description) {
			if(_description == null) {
				throw new System.ArgumentException("description cannot be null");
			}
			bool changed = false;
			if(this._description == null) {
				if(_description != null) {
					this._description = _description;
				}
			} else {
				if(changed || !this._description.Equals(_description)) {
					this._description = _description;
				}
			}
			return (ClientGuildVO)this;
		}
	
		public string description {
			get {
				return _description;
			}
			set {
				setDescription(value);
			}
		}
		private string _description;
	
		public ClientGuildVO setDisbandDate(double _disbandDate) {
			if(this._disbandDate != _disbandDate) {
				this._disbandDate = _disbandDate;
			}
			return (ClientGuildVO)this;
		}
	
		public double disbandDate {
			get {
				return _disbandDate;
			}
			set {
				setDisbandDate(value);
			}
		}
		/// <summary>
		/// Starts at -1 rather than 0 until it is set or read from a stream.
		/// </summary>
		private double _disbandDate = -1;
	
		/// <summary>
		/// When the new vector is element-equal to the stored one, the stored vector instance is
		/// kept and the argument is not adopted. Later edits to the caller's vector then do not
		/// show up here.
		/// </summary>
		public ClientGuildVO setGuildMemberVOs(flash.Vector<ClientGuildMemberVO> _guildMemberVOs) {
			if(_guildMemberVOs == null) {
				throw new System.ArgumentException("guildMemberVOs cannot be null");
			}
			bool changed = false;
			if(this._guildMemberVOs == null) {
				if(_guildMemberVOs != null) {
					this._guildMemberVOs = _guildMemberVOs;
				}
			} else {
				if(changed || !SerializationUtils.ListElementEquals(this._guildMemberVOs, _guildMemberVOs)) {
					this._guildMemberVOs = _guildMemberVOs;
				}
			}
			return (ClientGuildVO)this;
		}
	
		public flash.Vector<ClientGuildMemberVO> guildMemberVOs {
			get {
				return _guildMemberVOs;
			}
			set {
				setGuildMemberVOs(value);
			}
		}
		/// <summary>
		/// Both lists start as empty vectors, so a fresh instance already passes the list checks in
		/// writeExternal. The string fields start null and must be set first.
		/// </summary>
		private flash.Vector<ClientGuildMemberVO> _guildMemberVOs = new flash.Vector<ClientGuildMemberVO>();
	
		public ClientGuildVO setGuildRankVOs(flash.Vector<ClientGuildRankVO> _guildRankVOs) {
			if(_guildRankVOs == null) {
				throw new System.ArgumentException("guildRankVOs cannot be null");
			}
			bool changed = false;
			if(this._guildRankVOs == null) {
				if(_guildRankVOs != null) {
					this._guildRankVOs = _guildRankVOs;
				}
			} else {
				if(changed || !SerializationUtils.ListElementEquals(this._guildRankVOs, _guildRankVOs)) {
					this._guildRankVOs = _guildRankVOs;
				}
			}
			return (ClientGuildVO)this;
		}
	
		public flash.Vector<ClientGuildRankVO> guildRankVOs {
			get {
				return _guildRankVOs;
			}
			set {
				setGuildRankVOs(value);
			}
		}
		private flash.Vector<ClientGuildRankVO> _guildRankVOs = new flash.Vector<ClientGuildRankVO>();
	
		public ClientGuildVO setId(double _id) {
			if(this._id != _id) {
				this._id = _id;
			}
			return (ClientGuildVO)this;
		}
	
		public double id {
			get {
				return _id;
			}
			set {
				setId(value);
			}
		}
		private double _id;
	
		public ClientGuildVO setMaxMembers(int _maxMembers) {
			if(this._maxMembers != _maxMembers) {
				this._maxMembers = _maxMembers;
			}
			return (ClientGuildVO)this;
		}
	
		public int maxMembers {
			get {
				return _maxMembers;
			}
			set {
				setMaxMembers(value);
			}
		}
		private int _maxMembers;
	
		public ClientGuildVO setMaxTagLetters(int _maxTagLetters) {
			if(this._maxTagLetters != _maxTagLetters) {
				this._maxTagLetters = _maxTagLetters;
			}
			return (ClientGuildVO)this;
		}
	
		public int maxTagLetters {
			get {
				return _maxTagLetters;
			}
			set {
				setMaxTagLetters(value);
			}
		}
		private int _maxTagLetters;
	
		public ClientGuildVO setName(string _name) {
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool changed = false;
			if(this._name == null) {
				if(_name != null) {
					this._name = _name;
				}
			} else {
				if(changed || !this._name.Equals(_name)) {
					this._name = _name;
				}
			}
			return (ClientGuildVO)this;
		}
	
		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}
		private string _name;
	
		public ClientGuildVO setNewMemberGuildRankIdx(int _newMemberGuildRankIdx) {
			if(this._newMemberGuildRankIdx != _newMemberGuildRankIdx) {
				this._newMemberGuildRankIdx = _newMemberGuildRankIdx;
			}
			return (ClientGuildVO)this;
		}
	
		public int newMemberGuildRankIdx {
			get {
				return _newMemberGuildRankIdx;
			}
			set {
				setNewMemberGuildRankIdx(value);
			}
		}
		private int _newMemberGuildRankIdx;
	
		public ClientGuildVO setOwnerId(int _ownerId) {
			if(this._ownerId != _ownerId) {
				this._ownerId = _ownerId;
			}
			return (ClientGuildVO)this;
		}
	
		public int ownerId {
			get {
				return _ownerId;
			}
			set {
				setOwnerId(value);
			}
		}
		private int _ownerId;
	
		public ClientGuildVO setTag(string _tag) {
			if(_tag == null) {
				throw new System.ArgumentException("tag cannot be null");
			}
			bool changed = false;
			if(this._tag == null) {
				if(_tag != null) {
					this._tag = _tag;
				}
			} else {
				if(changed || !this._tag.Equals(_tag)) {
					this._tag = _tag;
				}
			}
			return (ClientGuildVO)this;
		}
	
		public string tag {
			get {
				return _tag;
			}
			set {
				setTag(value);
			}
		}
		private string _tag;
	
		public ClientGuildVO setUuid(string _uuid) {
			if(_uuid == null) {
				throw new System.ArgumentException("uuid cannot be null");
			}
			bool changed = false;
			if(this._uuid == null) {
				if(_uuid != null) {
					this._uuid = _uuid;
				}
			} else {
				if(changed || !this._uuid.Equals(_uuid)) {
					this._uuid = _uuid;
				}
			}
			return (ClientGuildVO)this;
		}
	
		public string uuid {
			get {
				return _uuid;
			}
			set {
				setUuid(value);
			}
		}
		private string _uuid;
	
		/// <summary>
		/// Every reference field is checked before a single byte is written, so a failed check
		/// throws ArgumentException with nothing written. Layout, which readExternal must mirror
		/// field for field: admin rank index, description, disband date, member list, rank list,
		/// id, max members, max tag letters, name, new member rank index, owner id, tag, uuid.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if(_description == null) {
				throw new System.ArgumentException("description cannot be null");
			}
			if(_guildMemberVOs == null) {
				throw new System.ArgumentException("guildMemberVOs cannot be null");
			}
			if(_guildRankVOs == null) {
				throw new System.ArgumentException("guildRankVOs cannot be null");
			}
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if(_tag == null) {
				throw new System.ArgumentException("tag cannot be null");
			}
			if(_uuid == null) {
				throw new System.ArgumentException("uuid cannot be null");
			}
			output.writeInt(_adminGuildRankIdx);
			output.writeUTF(_description);
			output.writeDouble(_disbandDate);
			// Each list goes out as an int count followed by one entry per element. Example:
			// members [A, null] write 2, then A's marker, class id and fields. For the second slot
			// only what writeNullableObject writes is written, since it returns false there.
			output.writeInt(_guildMemberVOs == null ? 0 : _guildMemberVOs.length);
			if(_guildMemberVOs != null) {
				foreach(ClientGuildMemberVO _e_item in _guildMemberVOs) {
					// Only when writeNullableObject returns true do the class id, the optional
					// component header and the element's fields follow; readExternal tests the
					// same condition through readNullableObject.
					if(writeNullableObject(_e_item, output)) {
						// The class id is a short. readExternal reads it back with
						// readShort, so both sides must use the same width.
						short _e_classIdentifier = serializationFactory.getClassIdentifier(_e_item);
						output.writeShort(_e_classIdentifier);
						// Component classes get an extra header before their fields; on read,
						// those ids are routed to readComponent instead of instantiate.
						if(serializationFactory.isComponent(_e_classIdentifier)) {
							_e_item.writeComponentHeader(output);
						}
						_e_item.writeExternal(output);
					}
				}
			}
			output.writeInt(_guildRankVOs == null ? 0 : _guildRankVOs.length);
			if(_guildRankVOs != null) {
				foreach(ClientGuildRankVO _e_item in _guildRankVOs) {
					if(writeNullableObject(_e_item, output)) {
						short _e_classIdentifier = serializationFactory.getClassIdentifier(_e_item);
						output.writeShort(_e_classIdentifier);
						// Rank items reach writeComponentHeader through a ComponentVO cast, which
						// throws InvalidCastException if the element is not a ComponentVO.
						if(serializationFactory.isComponent(_e_classIdentifier)) {
							((ComponentVO)(object)_e_item).writeComponentHeader(output);
						}
						_e_item.writeExternal(output);
					}
				}
			}
			output.writeDouble(_id);
			output.writeInt(_maxMembers);
			output.writeInt(_maxTagLetters);
			output.writeUTF(_name);
			output.writeInt(_newMemberGuildRankIdx);
			output.writeInt(_ownerId);
			output.writeUTF(_tag);
			output.writeUTF(_uuid);
		}
	
		/// <summary>
		/// Assigns fields directly, bypassing the setters and their null checks, and replaces both
		/// lists with new vectors sized from the stream. Reads must keep exactly the order
		/// writeExternal writes, since one mismatch shifts every later field.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			_adminGuildRankIdx = input.readInt();
			_description = input.readUTF();
			_disbandDate = input.readDouble();
			{
				int size = input.readInt();
				// The vector is pre-sized so slots can be filled by index; a slot whose marker
				// reads as null stays null.
				_guildMemberVOs = new flash.Vector<ClientGuildMemberVO>(size);
				for (int i = 0; i < size; i++) {
					ClientGuildMemberVO v = null;
					// The element is created empty, through readComponent for component ids or
					// instantiate otherwise. Its own readExternal then consumes its fields from
					// the same stream.
					if(readNullableObject(input)) {
						short classIdentifier = input.readShort();
						if(serializationFactory.isComponent(classIdentifier)) {
							v = (ClientGuildMemberVO)serializationFactory.readComponent(input, classIdentifier);
						} else {
							v = (ClientGuildMemberVO)serializationFactory.instantiate(classIdentifier);
						}
						v.readExternal(input);
					}
					_guildMemberVOs[i] = v;
				}
			}
			{
				int size = input.readInt();
				_guildRankVOs = new flash.Vector<ClientGuildRankVO>(size);
				for (int i = 0; i < size; i++) {
					ClientGuildRankVO v = null;
					if(readNullableObject(input)) {
						short classIdentifier = input.readShort();
						if(serializationFactory.isComponent(classIdentifier)) {
							v = (ClientGuildRankVO)serializationFactory.readComponent(input, classIdentifier);
						} else {
							v = (ClientGuildRankVO)serializationFactory.instantiate(classIdentifier);
						}
						v.readExternal(input);
					}
					_guildRankVOs[i] = v;
				}
			}
			_id = input.readDouble();
			_maxMembers = input.readInt();
			_maxTagLetters = input.readInt();
			_name = input.readUTF();
			_newMemberGuildRankIdx = input.readInt();
			_ownerId = input.readInt();
			_tag = input.readUTF();
			_uuid = input.readUTF();
		}
	
		public virtual string toString() {
			return string.Concat("ClientGuildVO [adminGuildRankIdx=", _adminGuildRankIdx, ", description=", _description, ", disbandDate=", _disbandDate, ", guildMemberVOs=", _guildMemberVOs, ", guildRankVOs=", _guildRankVOs, ", id=", _id, ", maxMembers=", _maxMembers, ", maxTagLetters=", _maxTagLetters, ", name=", _name, ", newMemberGuildRankIdx=", _newMemberGuildRankIdx, ", ownerId=", _ownerId, ", tag=", _tag, ", uuid=", _uuid, "]");
		}
	
		/// <summary>
		/// Lower-case alias that defers to the Equals override.
		/// </summary>
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
	
		/// <summary>
		/// Requires the exact same runtime type, so instances of different subclasses never compare
		/// equal even when their fields match. Doubles compare with !=, and lists compare element
		/// by element through ListElementEquals.
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			if(obj == null) {
				return false;
			}
			if(GetType() != obj.GetType()) {
				return false;
			}
			BaseClientGuildVO other = (BaseClientGuildVO)obj;
			if(_adminGuildRankIdx != other._adminGuildRankIdx) {
				return false;
			}
			if(_description == null) {
				if(other._description != null) {
					return false;
				}
			} else if(!_description.Equals(other._description)) {
				return false;
			}
			if(_disbandDate != other._disbandDate) {
				return false;
			}
			if(_guildMemberVOs == null) {
				if(other._guildMemberVOs != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals(_guildMemberVOs, other._guildMemberVOs)) {
				return false;
			}
			if(_guildRankVOs == null) {
				if(other._guildRankVOs != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals(_guildRankVOs, other._guildRankVOs)) {
				return false;
			}
			if(_id != other._id) {
				return false;
			}
			if(_maxMembers != other._maxMembers) {
				return false;
			}
			if(_maxTagLetters != other._maxTagLetters) {
				return false;
			}
			if(_name == null) {
				if(other._name != null) {
					return false;
				}
			} else if(!_name.Equals(other._name)) {
				return false;
			}
			if(_newMemberGuildRankIdx != other._newMemberGuildRankIdx) {
				return false;
			}
			if(_ownerId != other._ownerId) {
				return false;
			}
			if(_tag == null) {
				if(other._tag != null) {
					return false;
				}
			} else if(!_tag.Equals(other._tag)) {
				return false;
			}
			if(_uuid == null) {
				if(other._uuid != null) {
					return false;
				}
			} else if(!_uuid.Equals(other._uuid)) {
				return false;
			}
			return true;
		}
	
		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares
		/// element by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + _adminGuildRankIdx;
				result = 31 * result + (_description == null ? 0 : _description.GetHashCode());
				result = 31 * result + _disbandDate.GetHashCode();
				result = 31 * result + _id.GetHashCode();
				result = 31 * result + _maxMembers;
				result = 31 * result + _maxTagLetters;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _newMemberGuildRankIdx;
				result = 31 * result + _ownerId;
				result = 31 * result + (_tag == null ? 0 : _tag.GetHashCode());
				result = 31 * result + (_uuid == null ? 0 : _uuid.GetHashCode());
				return result;
			}
		}
	
		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
	
		/// <summary>
		/// The copy is always created as ClientGuildVO, whatever this instance's runtime type, and
		/// is flagged duplicated before any values go in. Steps run as initializeDuplicate, then
		/// the base fields, then the subclass hook, so an override of duplicateSubclassValues sees
		/// the base values already copied.
		/// </summary>
		public virtual VODynamicType duplicate() {
			ClientGuildVO duplicate = (ClientGuildVO)InstantiationUtil.Instantiate(typeof(ClientGuildVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
	
		/// <summary>
		/// Numbers are copied and strings share their immutable references. Both vectors are
		/// rebuilt with each non-null element replaced by its own duplicate, so edits to copied
		/// members or ranks do not reach this instance.
		/// </summary>
		protected void duplicateValues(ClientGuildVO duplicate) {
			duplicate._adminGuildRankIdx = _adminGuildRankIdx;
			{
				duplicate._description = _description;
			}
			duplicate._disbandDate = _disbandDate;
			if(_guildMemberVOs != null) {
				int _guildMemberVOs_size = _guildMemberVOs.length;
				flash.Vector<ClientGuildMemberVO> _guildMemberVOs_copy = new flash.Vector<ClientGuildMemberVO>(_guildMemberVOs_size);
				for(int _i = 0; _i < _guildMemberVOs_size; _i++) {
					ClientGuildMemberVO _e_item = _guildMemberVOs[_i];
					// Null slots stay null at the same index, keeping the copy's indices aligned
					// with the source.
					if(_e_item != null) {
						_e_item = (ClientGuildMemberVO)_e_item.duplicate();
					}
					_guildMemberVOs_copy[_i] = _e_item;
				}
				duplicate._guildMemberVOs = _guildMemberVOs_copy;
			}
			if(_guildRankVOs != null) {
				int _guildRankVOs_size = _guildRankVOs.length;
				flash.Vector<ClientGuildRankVO> _guildRankVOs_copy = new flash.Vector<ClientGuildRankVO>(_guildRankVOs_size);
				for(int _i = 0; _i < _guildRankVOs_size; _i++) {
					ClientGuildRankVO _e_item = _guildRankVOs[_i];
					if(_e_item != null) {
						_e_item = (ClientGuildRankVO)_e_item.duplicate();
					}
					_guildRankVOs_copy[_i] = _e_item;
				}
				duplicate._guildRankVOs = _guildRankVOs_copy;
			}
			duplicate._id = _id;
			duplicate._maxMembers = _maxMembers;
			duplicate._maxTagLetters = _maxTagLetters;
			{
				duplicate._name = _name;
			}
			duplicate._newMemberGuildRankIdx = _newMemberGuildRankIdx;
			duplicate._ownerId = _ownerId;
			{
				duplicate._tag = _tag;
			}
			{
				duplicate._uuid = _uuid;
			}
		}
	
		protected void initializeDuplicate(ClientGuildVO duplicate) {
	
		}
	
		/// <summary>
		/// Empty hook for fields that subclasses add; it runs after duplicateValues.
		/// </summary>
		protected virtual void duplicateSubclassValues(ClientGuildVO duplicate) {
	
		}
		/// <summary>
		/// Reports ClientGuildVO as the serialized type regardless of the runtime subclass.
		/// </summary>
		public virtual Type serializationType() {
			return typeof(ClientGuildVO);
		}
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
