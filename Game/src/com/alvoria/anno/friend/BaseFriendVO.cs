/*
 * Abstract component value object describing a friend: avatar image name, id, name, FriendType,
 * level, a list of island ints, a note and an OnlineState. Setters store a new value and mark the
 * object modified only when it differs. Every setter except the avatar one rejects null
 * references. writeExternal first checks the required fields, then writes base data and each field
 * in a fixed order. readExternal must read them back in that same order. duplicate copies every
 * field into a new FriendVO and gives the island list its own copy.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.entity;
using com.alvoria.anno.player;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.friend {
	public abstract class BaseFriendVO : ComponentVO, IExternalizable, Duplicable, VODynamicType{
		protected bool duplicated = false;


		/// <summary>
		/// The only optional reference field. It starts null and is written with a presence marker,
		/// so null survives a round trip.
		/// </summary>
		private string _friendAvatarImageName;
		private int _friendId = 0;
		private string _friendName = null;
		private FriendType _friendType = null;
		private int _level = 0;
		/// <summary>
		/// Starts as an empty vector rather than null, so a new object can be written with zero
		/// islands.
		/// </summary>
		private flash.Vector<int> _monumentConstructionIslands = new flash.Vector<int>();
		private string _note = null;
		private OnlineState _onlineState = null;
	
		protected BaseFriendVO () 
		{
		}
	
	
		/// <summary>
		/// Accepts null. If the stored value is null and null is passed, nothing changes. If a
		/// value is stored and null is passed, Equals returns false, so the field becomes null and
		/// is marked modified.
		/// </summary>
		public FriendVO setFriendAvatarImageName (string _friendAvatarImageName) {
			bool needDirtyFlag = false;
	
			if(this._friendAvatarImageName == null)
			{
				if(_friendAvatarImageName != null)
				{
					this._friendAvatarImageName = _friendAvatarImageName;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}else
			{
				if (needDirtyFlag || this._friendAvatarImageName.Equals(_friendAvatarImageName) == false)
				{
	
					this._friendAvatarImageName = _friendAvatarImageName;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}
	
	
			return (FriendVO)this;
		}
		public string friendAvatarImageName {
			get { 
				return _friendAvatarImageName;
			}
			set {
				this.setFriendAvatarImageName(value);
			}
			
		}
	
		/// <summary>
		/// A value equal to the current id changes nothing and sets no flag.
		/// </summary>
		public FriendVO setFriendId (int _friendId) {
			bool needDirtyFlag = false;
	
			if(needDirtyFlag || (this._friendId.Equals(_friendId) == false))
			{
				this._friendId = _friendId;
				this.setDirtyFlagFor_MODIFIED();
				
			}
	
			return (FriendVO)this;
		}
		public int friendId {
			get { 
				return _friendId;
			}
			set {
				this.setFriendId(value);
			}
			
		}
	
		/// <summary>
		/// Null throws first, so the inner null test always passes and the first assignment always
		/// marks the object modified.
		/// </summary>
		public FriendVO setFriendName (string _friendName) {
			if (_friendName == null) 
			{
				throw new System.ArgumentException("friendName cannot be null");
			}
			bool needDirtyFlag = false;
	
			if(this._friendName == null)
			{
				if(_friendName != null)
				{
					this._friendName = _friendName;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}else
			{
				if (needDirtyFlag || this._friendName.Equals(_friendName) == false)
				{
	
					this._friendName = _friendName;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}
	
	
			return (FriendVO)this;
		}
		public string friendName {
			get { 
				return _friendName;
			}
			set {
				this.setFriendName(value);
			}
			
		}
	
		/// <summary>
		/// The stored FriendType is compared with Equals. Passing the constant that is already
		/// stored sets no flag.
		/// </summary>
		public FriendVO setFriendType (FriendType _friendType) {
			if (_friendType == null) 
			{
				throw new System.ArgumentException("friendType cannot be null");
			}
			bool needDirtyFlag = false;
	
			if(this._friendType == null)
			{
				if(_friendType != null)
				{
					this._friendType = _friendType;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}else
			{
				if (needDirtyFlag || this._friendType.Equals(_friendType) == false)
				{
	
					this._friendType = _friendType;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}
	
	
			return (FriendVO)this;
		}
		public FriendType friendType {
			get { 
				return _friendType;
			}
			set {
				this.setFriendType(value);
			}
			
		}
	
		/// <summary>
		/// Marks the object modified only on a real level change, for example 3 to 4.
		/// </summary>
		public FriendVO setLevel (int _level) {
			bool needDirtyFlag = false;
	
			if(needDirtyFlag || (this._level.Equals(_level) == false))
			{
				this._level = _level;
				this.setDirtyFlagFor_MODIFIED();
				
			}
	
			return (FriendVO)this;
		}
		public int level {
			get { 
				return _level;
			}
			set {
				this.setLevel(value);
			}
			
		}
	
		/// <summary>
		/// Compares lists element by element. Passing a new vector with the same contents keeps the
		/// old one and sets no flag. Otherwise the caller's vector is stored by reference, so later
		/// changes made through that reference reach this object without marking it modified.
		/// </summary>
		public FriendVO setMonumentConstructionIslands (flash.Vector<int> _monumentConstructionIslands) {
			if (_monumentConstructionIslands == null) 
			{
				throw new System.ArgumentException("monumentConstructionIslands cannot be null");
			}
			bool needDirtyFlag = false;
	
			if(this._monumentConstructionIslands == null)
			{
				if(_monumentConstructionIslands != null)
				{
					this._monumentConstructionIslands = _monumentConstructionIslands;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}else
			{
				if (needDirtyFlag || SerializationUtils.ListElementEquals<int>(this._monumentConstructionIslands, _monumentConstructionIslands) == false)
				{
	
					this._monumentConstructionIslands = _monumentConstructionIslands;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}
	
	
			return (FriendVO)this;
		}
		public flash.Vector<int> monumentConstructionIslands {
			get { 
				return _monumentConstructionIslands;
			}
			set {
				this.setMonumentConstructionIslands(value);
			}
			
		}
	
		/// <summary>
		/// Null throws, but an empty string is accepted and stored like any other value.
		/// </summary>
		public FriendVO setNote (string _note) {
			if (_note == null) 
			{
				throw new System.ArgumentException("note cannot be null");
			}
			bool needDirtyFlag = false;
	
			if(this._note == null)
			{
				if(_note != null)
				{
					this._note = _note;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}else
			{
				if (needDirtyFlag || this._note.Equals(_note) == false)
				{
	
					this._note = _note;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}
	
	
			return (FriendVO)this;
		}
		public string note {
			get { 
				return _note;
			}
			set {
				this.setNote(value);
			}
			
		}
	
		/// <summary>
		/// Same rules as the other required reference setters: null throws, and an equal state sets
		/// no flag.
		/// </summary>
		public FriendVO setOnlineState (OnlineState _onlineState) {
			if (_onlineState == null) 
			{
				throw new System.ArgumentException("onlineState cannot be null");
			}
			bool needDirtyFlag = false;
	
			if(this._onlineState == null)
			{
				if(_onlineState != null)
				{
					this._onlineState = _onlineState;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}else
			{
				if (needDirtyFlag || this._onlineState.Equals(_onlineState) == false)
				{
	
					this._onlineState = _onlineState;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}
	
	
			return (FriendVO)this;
		}
		public OnlineState onlineState {
			get { 
				return _onlineState;
			}
			set {
				this.setOnlineState(value);
			}
			
		}
	


		//------ START Externalizable methods -------------//

	public override void writeExternal(IDataOutput output){
		// All five required fields are checked before base.writeExternal runs, so a failure leaves
		// the stream untouched.
		if(_friendName == null)	
		{
			throw new System.ArgumentException("friendName cannot be null");
		}
		
		if(_friendType == null)	
		{
			throw new System.ArgumentException("friendType cannot be null");
		}
		
		if(_monumentConstructionIslands == null){
			throw new System.ArgumentException("monumentConstructionIslands cannot be null");
		}
		
		
		if(_note == null)	
		{
			throw new System.ArgumentException("note cannot be null");
		}
		
		if(_onlineState == null)	
		{
			throw new System.ArgumentException("onlineState cannot be null");
		}
		
		// Start writing
		// base/super class write method
		base.writeExternal(output);
		// The helper's result decides whether the string follows. readExternal reads the string
		// only when readNullableObject returns true, so the two helpers must agree on the marker.
		if(writeNullableObject(_friendAvatarImageName, output))
		{
			output.writeUTF(_friendAvatarImageName);
		}
		
		output.writeInt(_friendId);
		
		output.writeUTF(_friendName);
		
		// Enum-like fields are stored as their ordinal ints and rebuilt with byOrdinal when read.
		output.writeInt(_friendType.ordinal);
		
		output.writeInt(_level);
		
		// The list is written as a count followed by each int. For example, islands [3, 7] are
		// written as 2, 3, 7.
		output.writeInt(_monumentConstructionIslands == null ? 0 : _monumentConstructionIslands.length);
		
		if(_monumentConstructionIslands != null){
			foreach (int value in _monumentConstructionIslands)
			{
				
			
			output.writeInt(value);
			}
		}
		
		output.writeUTF(_note);
		
		output.writeInt(_onlineState.ordinal);
	
	}


	public override void readExternal(IDataInput input){
		// base/super class read method
		base.readExternal(input);
		
		// When the marker says the value is absent, the field keeps whatever value it already had
		// instead of being reset to null.
		if(readNullableObject(input))
		{
			
			_friendAvatarImageName = input.readUTF();
			
		}
		
		_friendId = input.readInt();
		_friendName = input.readUTF();
		_friendType = FriendType.byOrdinal(input.readInt());
		_level = input.readInt();
		// A vector of the read size is created first, then filled by index with exactly that many
		// ints.
		int monumentConstructionIslandsSize = input.readInt();
		_monumentConstructionIslands =  new flash.Vector<int>(monumentConstructionIslandsSize);
		for(int i = 0; i < monumentConstructionIslandsSize; ++i) {
			_monumentConstructionIslands[i] = input.readInt();
		}
		// The note is read after the islands, matching the write order.
		_note = input.readUTF();
		_onlineState = OnlineState.byOrdinal(input.readInt());
	}
		//------ END Externalizable methods -------------//

		public override string toString(){
		return "FriendVO " + "[super=" + base.toString() + ", friendAvatarImageName=" + _friendAvatarImageName + ", friendId=" + _friendId + ", friendName=" + _friendName + ", friendType=" + _friendType + ", level=" + _level + ", monumentConstructionIslands=" + _monumentConstructionIslands + ", note=" + _note + ", onlineState=" + _onlineState + "]";
	}
	
		public override bool equals(object obj){ 
		return this.Equals(obj);
	}

	/// <summary>
	/// All eight fields take part after base.Equals and the runtime type check. Strings and enum
	/// values use Equals, and the island lists are compared element by element.
	/// </summary>
	public override bool Equals( object obj ) { 
		if (this == obj) {
			return true;
		}
		if (obj == null) {
			return false;
		}
		if (!base.Equals(obj)) {
			return false;
		}

		if (this.GetType() != obj.GetType()) {
			return false;
		}

		BaseFriendVO other = (BaseFriendVO) obj;

		if (_friendAvatarImageName == null) {
			if (other._friendAvatarImageName != null) {
				return false;
			}
		} else if (!_friendAvatarImageName.Equals(other._friendAvatarImageName)) {
			return false;
		}
		if (_friendId != other._friendId) {
			return false;
		}
		if (_friendName == null) {
			if (other._friendName != null) {
				return false;
			}
		} else if (!_friendName.Equals(other._friendName)) {
			return false;
		}
		if (_friendType == null) {
			if (other._friendType != null) {
				return false;
			}
		} else if (!_friendType.Equals(other._friendType)) {
			return false;
		}
		if (_level != other._level) {
			return false;
		}
		if (_monumentConstructionIslands == null) {
			if (other._monumentConstructionIslands != null) {
				return false;
			}
		} else if (!SerializationUtils.ListElementEquals<int>(_monumentConstructionIslands, other._monumentConstructionIslands)) {
			return false;
		}
		if (_note == null) {
			if (other._note != null) {
				return false;
			}
		} else if (!_note.Equals(other._note)) {
			return false;
		}
		if (_onlineState == null) {
			if (other._onlineState != null) {
				return false;
			}
		} else if (!_onlineState.Equals(other._onlineState)) {
			return false;
		}
		return true;
	}

	public override int GetHashCode() { return base.GetHashCode();}


	protected bool writeNullableObject (object value, IDataOutput output) {
		return SerializationUtils.writeNullableObject(value, output);
	}

	protected bool readNullableObject (IDataInput input) {
		return SerializationUtils.readNullableObject(input);
	}

	protected void writeDynamicObject (VODynamicType value, IDataOutput output) 
	{
		SerializationUtils.writeDynamicObject(value, output);
	
	}


	protected VODynamicType readDynamicObject (IDataInput input) 
	{
		return SerializationUtils.readDynamicObject(input);
	}

	/// <summary>
	/// The duplicate is flagged first, then base and own values are copied, then subclass values
	/// through the virtual hook.
	/// </summary>
	public override VODynamicType duplicate() 
	{
		FriendVO duplicate = (FriendVO)InstantiationUtil.Instantiate (typeof(FriendVO));
	
		// Make sure that the duplicate knows that it is a
		// duplicate until its deserialization is complete.
		duplicate.duplicated = true;
	
		initializeDuplicate (duplicate);
	
		// Now copy internal values.
		duplicateValues (duplicate);
	
		duplicateSubclassValues (duplicate);
	
		return duplicate;
	}


	protected void duplicateValues (FriendVO duplicate) {
	
		base.duplicateValues (duplicate);

		// Strings and enum instances are shared by reference.
		duplicate._friendAvatarImageName = _friendAvatarImageName;

		duplicate._friendId = _friendId;

		duplicate._friendName = _friendName;

		duplicate._friendType = _friendType;

		duplicate._level = _level;
		// Only the island list is copied element by element into a new vector, so changing the
		// duplicate's list does not affect the original.
		if(_monumentConstructionIslands != null){
			int _monumentConstructionIslandsLength = _monumentConstructionIslands.length;
			flash.Vector<int>  _monumentConstructionIslands_clone = new flash.Vector<int>(_monumentConstructionIslandsLength);
			for(int i = 0; i < _monumentConstructionIslandsLength; ++i){
				int _monumentConstructionIslandsElement = _monumentConstructionIslands[i];
				
				
				_monumentConstructionIslands_clone[i] = _monumentConstructionIslandsElement;
				
			}
			duplicate._monumentConstructionIslands = _monumentConstructionIslands_clone;
		}
		duplicate._note = _note;

		duplicate._onlineState = _onlineState;
	}

	protected void initializeDuplicate (FriendVO duplicate) {
    }

	/* Override to duplicate other fields. */
	
	virtual protected void duplicateSubclassValues (FriendVO duplicate) {
	}

	/// <summary>
	/// Reports FriendType's owner type, FriendVO, for every subclass.
	/// </summary>
	public override System.Type serializationType() 
	{
		return typeof(FriendVO);
	}


	public override bool isDuplicated() 
	{
		return this.duplicated;
	}
}
}
