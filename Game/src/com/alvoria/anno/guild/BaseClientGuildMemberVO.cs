/*
 * Extends FriendVO with guild membership data: entry date, guild id, member state and a rank
 * object. Each setter stores a changed value and then calls the inherited
 * setDirtyFlagFor_MODIFIED; a value equal to the current one marks nothing. The AMF3 form is the
 * FriendVO fields first, then this class's fields. The rank is prefixed with a class identifier so
 * the reader can rebuild the right type. Duplication copies the inherited part first, then
 * deep-copies the rank.
 */
namespace com.alvoria.anno.guild {
	
	using Duplicable = com.alvoria.anno.Duplicable;
	using System;
	public abstract class BaseClientGuildMemberVO : com.alvoria.anno.friend.FriendVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
		
		private double _entryDate;
		
		private double _guildId;
		
		private AnnoGuildMemberState _guildMemberState = AnnoGuildMemberState.UNDEFINED;
		
		private ClientGuildRankVO _guildRankVO;
		
		protected BaseClientGuildMemberVO() : base() {
		}
		
		/// <summary>
		/// The double comparison is exact. For example, 5.0 replacing 5.0 leaves the dirty flag
		/// untouched.
		/// </summary>
		public ClientGuildMemberVO setEntryDate(double _entryDate) {
			bool isDifferent = false;
			if (this._entryDate!=_entryDate) 
			{
				this._entryDate = _entryDate;
				setDirtyFlagFor_MODIFIED();
			}
			return (ClientGuildMemberVO) this;
		}
		public double entryDate {
			get {
				return _entryDate;
			}
			set {
				this.setEntryDate( value );
			}
		}
		public ClientGuildMemberVO setGuildId(double _guildId) {
			bool isDifferent = false;
			if (this._guildId!=_guildId) 
			{
				this._guildId = _guildId;
				setDirtyFlagFor_MODIFIED();
			}
			return (ClientGuildMemberVO) this;
		}
		public double guildId {
			get {
				return _guildId;
			}
			set {
				this.setGuildId( value );
			}
		}
		/// <summary>
		/// A null argument throws before any state changes. The field starts as UNDEFINED, so the
		/// Equals branch is normally what decides.
		/// </summary>
		public ClientGuildMemberVO setGuildMemberState(AnnoGuildMemberState _guildMemberState) {
			if (_guildMemberState==null) 
			{
				throw new System.ArgumentException( "guildMemberState cannot be null");
			}
			
			bool isDifferent = false;
			if (this._guildMemberState==null && _guildMemberState!=null || isDifferent || !this._guildMemberState.Equals(_guildMemberState))
			{
				this._guildMemberState = _guildMemberState;
				setDirtyFlagFor_MODIFIED();
			}
			return (ClientGuildMemberVO) this;
		}
		public AnnoGuildMemberState guildMemberState {
			get {
				return _guildMemberState;
			}
			set {
				this.setGuildMemberState( value );
			}
		}
		public ClientGuildMemberVO setGuildRankVO(ClientGuildRankVO _guildRankVO) {
			if (_guildRankVO==null) 
			{
				throw new System.ArgumentException( "guildRankVO cannot be null");
			}
			
			bool isDifferent = false;
			// A duplicated rank that is a different reference counts as a change even when Equals
			// reports the two ranks equal. Storing it then also sets the dirty flag.
			isDifferent = _guildRankVO.isDuplicated() && (_guildRankVO != this._guildRankVO);
			if (this._guildRankVO==null && _guildRankVO!=null || isDifferent || !this._guildRankVO.Equals(_guildRankVO))
			{
				this._guildRankVO = _guildRankVO;
				setDirtyFlagFor_MODIFIED();
			}
			return (ClientGuildMemberVO) this;
		}
		public ClientGuildRankVO guildRankVO {
			get {
				return _guildRankVO;
			}
			set {
				this.setGuildRankVO( value );
			}
		}
		/// <summary>
		/// Both required fields are checked before anything is written, so a failure leaves no
		/// partial output from this class.
		/// </summary>
		public override void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			if (_guildMemberState==null) 
			{
				throw new System.ArgumentException( "guildMemberState cannot be null");
			}
			if (_guildRankVO==null) 
			{
				throw new System.ArgumentException( "guildRankVO cannot be null");
			}
			
			base.writeExternal(output);
			
			output.writeDouble(_entryDate);
			output.writeDouble(_guildId);
			output.writeInt(_guildMemberState.ordinal);
			// A short class identifier goes first. For component types, a component header is
			// written next, and then the rank's own fields.
			short _guildRankVO_type_ = com.alvoria.anno.component.ComponentVO.serializationFactory.getClassIdentifier(_guildRankVO);
			output.writeShort(_guildRankVO_type_);
			if (com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(_guildRankVO_type_)) 
			{
				((com.alvoria.anno.component.ComponentVO)(object) _guildRankVO).writeComponentHeader(output);
			}
			_guildRankVO.writeExternal(output);
		}
		
		/// <summary>
		/// Fields are read in exactly the order writeExternal wrote them, starting with the base
		/// class.
		/// </summary>
		public override void readExternal( FluorineFx.AMF3.IDataInput input ) {
			base.readExternal(input);
			
			_entryDate = input.readDouble();
			_guildId = input.readDouble();
			// The state is rebuilt from the int ordinal written by writeExternal.
			_guildMemberState = AnnoGuildMemberState.byOrdinal( input.readInt());
			short _guildRankVO_type_ = input.readShort();
			// Component types are created through readComponent and all other types through
			// instantiate. In both cases, readExternal below then fills in the rank's fields.
			if (com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(_guildRankVO_type_)) 
			{
				_guildRankVO = (ClientGuildRankVO) com.alvoria.anno.component.ComponentVO.serializationFactory.readComponent(input, _guildRankVO_type_);
			} 
			else 
			{
				_guildRankVO = (ClientGuildRankVO) com.alvoria.anno.component.ComponentVO.serializationFactory.instantiate( _guildRankVO_type_ );
			}
			((FluorineFx.AMF3.IExternalizable) _guildRankVO).readExternal(input);
		}
		
		public override string toString() {
			return "ClientGuildMemberVO [" + "super=" + base.toString() + ", " + "entryDate=" + _entryDate + ", " + "guildId=" + _guildId + ", " + "guildMemberState=" + _guildMemberState + ", " + "guildRankVO=" + _guildRankVO + "]";
		}
		
		public override bool equals(object obj) {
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
			// The inherited fields are compared before the type check and before this class's
			// fields.
			if (!base.Equals(obj)) 
			{
				return false;
			}
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			BaseClientGuildMemberVO other = (BaseClientGuildMemberVO) obj;
			if (_entryDate != other._entryDate) 
			{
				return false;
			}
			if (_guildId != other._guildId) 
			{
				return false;
			}
			if (_guildMemberState==null) 
			{
				if (other._guildMemberState!=null) 
				{
					return false;
				}
			}
			else if (!_guildMemberState.Equals(other._guildMemberState))
			{
				return false;
			}
			if (_guildRankVO==null) 
			{
				if (other._guildRankVO!=null) 
				{
					return false;
				}
			}
			else if (!_guildRankVO.Equals(other._guildRankVO))
			{
				return false;
			}
			return true;
		}
		public override int GetHashCode() {
			// The hash comes only from the inherited part. This stays consistent with Equals,
			// which also requires base.Equals to pass.
			return base.GetHashCode();
		}
		
		public override VODynamicType duplicate() {
			ClientGuildMemberVO duplicate = (ClientGuildMemberVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ClientGuildMemberVO));
			duplicate.duplicated = true;
			this.initializeDuplicate(duplicate);
			this.duplicateValues(duplicate);
			this.duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Runs the base class's initialize, copy and subclass steps first, so the FriendVO fields
		/// are in place before this class's fields are copied.
		/// </summary>
		protected void duplicateValues(ClientGuildMemberVO duplicate) {
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._entryDate = _entryDate;
			duplicate._guildId = _guildId;
			duplicate._guildMemberState = _guildMemberState;
			if (_guildRankVO!=null) 
			{
				// The rank is deep-copied rather than shared, so later changes to this instance's
				// rank do not reach the copy's rank. The copied rank reports isDuplicated as true.
				duplicate._guildRankVO = (ClientGuildRankVO)_guildRankVO.duplicate();
			}
		}
		
		protected void initializeDuplicate(ClientGuildMemberVO duplicate) {
		}
		protected virtual void duplicateSubclassValues(ClientGuildMemberVO duplicate) {
		}
		
		public override System.Type serializationType() {
			return typeof(ClientGuildMemberVO);
		}
		
		public override bool isDuplicated() {
			return this.duplicated;
		}
	}
}
