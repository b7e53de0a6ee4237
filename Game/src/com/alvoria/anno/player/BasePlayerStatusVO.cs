/*
 * Carries a player's status fields, among them a host server id, an online state, an optional
 * title and avatar image name, and a list of island ids. Setters assign on change and return the
 * object as PlayerStatusVO; the island list, online state and name reject null, while title and
 * avatar image accept it. writeExternal and readExternal share one field order, packing the host
 * server id into a byte, sending the online state as an ordinal and marking the two optional
 * strings. Equals compares every field, GetHashCode all but the list, and duplicate() copies the
 * list into a new vector.
 */
using flash;
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.player
{
	abstract public class BasePlayerStatusVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Lies in the -128 to 127 range that survives the single-byte encoding, so it comes back
		/// from readExternal as -1.
		/// </summary>
		public const int HOST_SERVER_NOT_SET = -1;
		protected bool duplicated = false;
		private int _accountStatus;
		private int _hardCurrency;
		private int _hostServerId;
		private int _intermediateLevel;
		/// <summary>
		/// The initializer gives constructed objects an empty list, so they pass the null check in
		/// writeExternal and send a count of zero.
		/// </summary>
		private Vector<int> _monumentConstructionIslands = new Vector<int>();
		/// <summary>
		/// Has no initializer, so writeExternal throws until setOnline or readExternal has set it;
		/// the same holds for the player name.
		/// </summary>
		private OnlineState _online;
		private string _playerAvatarImageName;
		private int _playerId;
		private int _playerLevel;
		private string _playerName;
		private string _title;
		private bool _valid;
		private int _xp;

		protected BasePlayerStatusVO()
		{
		}

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory { get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; } }

		/// <summary>
		/// Each int setter assigns only when the value differs and returns this object cast to
		/// PlayerStatusVO, so calls can chain.
		/// </summary>
		public PlayerStatusVO setAccountStatus(int _accountStatus)
		{
			if (this._accountStatus != _accountStatus) {
				this._accountStatus = _accountStatus;
			}
			return (PlayerStatusVO)this;
		}

		public int accountStatus {
			get { return _accountStatus; }
			set { setAccountStatus(value); }
		}

		public PlayerStatusVO setHardCurrency(int _hardCurrency)
		{
			if (this._hardCurrency != _hardCurrency) {
				this._hardCurrency = _hardCurrency;
			}
			return (PlayerStatusVO)this;
		}

		public int hardCurrency {
			get { return _hardCurrency; }
			set { setHardCurrency(value); }
		}

		public PlayerStatusVO setHostServerId(int _hostServerId)
		{
			if (this._hostServerId != _hostServerId) {
				this._hostServerId = _hostServerId;
			}
			return (PlayerStatusVO)this;
		}

		public int hostServerId {
			get { return _hostServerId; }
			set { setHostServerId(value); }
		}

		public PlayerStatusVO setIntermediateLevel(int _intermediateLevel)
		{
			if (this._intermediateLevel != _intermediateLevel) {
				this._intermediateLevel = _intermediateLevel;
			}
			return (PlayerStatusVO)this;
		}

		public int intermediateLevel {
			get { return _intermediateLevel; }
			set { setIntermediateLevel(value); }
		}

		/// <summary>
		/// Rejects null; the vector is stored by reference unless it already matches element by
		/// element, in which case the current vector is kept.
		/// </summary>
		public PlayerStatusVO setMonumentConstructionIslands(Vector<int> _monumentConstructionIslands)
		{
			if (_monumentConstructionIslands == null) {
				throw new System.ArgumentException("monumentConstructionIslands cannot be null");
			}
			var writeMonumentConstructionIslands = false;
			if (this._monumentConstructionIslands == null) {
				if (_monumentConstructionIslands != null) {
					this._monumentConstructionIslands = _monumentConstructionIslands;
				}
			}
			else if (writeMonumentConstructionIslands || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<int>(this._monumentConstructionIslands, _monumentConstructionIslands)) {
				this._monumentConstructionIslands = _monumentConstructionIslands;
			}
			return (PlayerStatusVO)this;
		}

		public Vector<int> monumentConstructionIslands {
			get { return _monumentConstructionIslands; }
			set { setMonumentConstructionIslands(value); }
		}

		public PlayerStatusVO setOnline(OnlineState _online)
		{
			if (_online == null) {
				throw new System.ArgumentException("online cannot be null");
			}
			var writeOnline = false;
			if (this._online == null) {
				if (_online != null) {
					this._online = _online;
				}
			}
			else if (writeOnline || !this._online.Equals(_online)) {
				this._online = _online;
			}
			return (PlayerStatusVO)this;
		}

		public OnlineState online {
			get { return _online; }
			set { setOnline(value); }
		}

		/// <summary>
		/// Unlike the required fields, null is accepted: passing null over a non-null name stores
		/// null, since Equals(null) is false.
		/// </summary>
		public PlayerStatusVO setPlayerAvatarImageName(string _playerAvatarImageName)
		{
			var writePlayerAvatarImageName = false;
			if (this._playerAvatarImageName == null) {
				if (_playerAvatarImageName != null) {
					this._playerAvatarImageName = _playerAvatarImageName;
				}
			}
			else if (writePlayerAvatarImageName || !this._playerAvatarImageName.Equals(_playerAvatarImageName)) {
				this._playerAvatarImageName = _playerAvatarImageName;
			}
			return (PlayerStatusVO)this;
		}

		public string playerAvatarImageName {
			get { return _playerAvatarImageName; }
			set { setPlayerAvatarImageName(value); }
		}

		public PlayerStatusVO setPlayerId(int _playerId)
		{
			if (this._playerId != _playerId) {
				this._playerId = _playerId;
			}
			return (PlayerStatusVO)this;
		}

		public int playerId {
			get { return _playerId; }
			set { setPlayerId(value); }
		}

		public PlayerStatusVO setPlayerLevel(int _playerLevel)
		{
			if (this._playerLevel != _playerLevel) {
				this._playerLevel = _playerLevel;
			}
			return (PlayerStatusVO)this;
		}

		public int playerLevel {
			get { return _playerLevel; }
			set { setPlayerLevel(value); }
		}

		public PlayerStatusVO setPlayerName(string _playerName)
		{
			if (_playerName == null) {
				throw new System.ArgumentException("playerName cannot be null");
			}
			var writePlayerName = false;
			if (this._playerName == null) {
				if (_playerName != null) {
					this._playerName = _playerName;
				}
			}
			else if (writePlayerName || !this._playerName.Equals(_playerName)) {
				this._playerName = _playerName;
			}
			return (PlayerStatusVO)this;
		}

		public string playerName {
			get { return _playerName; }
			set { setPlayerName(value); }
		}

		/// <summary>
		/// Accepts null the same way, which clears the title.
		/// </summary>
		public PlayerStatusVO setTitle(string _title)
		{
			var writeTitle = false;
			if (this._title == null) {
				if (_title != null) {
					this._title = _title;
				}
			}
			else if (writeTitle || !this._title.Equals(_title)) {
				this._title = _title;
			}
			return (PlayerStatusVO)this;
		}

		public string title {
			get { return _title; }
			set { setTitle(value); }
		}

		public PlayerStatusVO setValid(bool _valid)
		{
			if (this._valid != _valid) {
				this._valid = _valid;
			}
			return (PlayerStatusVO)this;
		}

		public bool valid {
			get { return _valid; }
			set { setValid(value); }
		}

		public PlayerStatusVO setXp(int _xp)
		{
			if (this._xp != _xp) {
				this._xp = _xp;
			}
			return (PlayerStatusVO)this;
		}

		public int xp {
			get { return _xp; }
			set { setXp(value); }
		}

		public virtual void writeExternal(IDataOutput output)
		{
			// All three required fields are checked before the first write, so a failure leaves
			// the output untouched.
			if (_monumentConstructionIslands == null) {
				throw new System.ArgumentException("monumentConstructionIslands cannot be null");
			}
			if (_online == null) {
				throw new System.ArgumentException("online cannot be null");
			}
			if (_playerName == null) {
				throw new System.ArgumentException("playerName cannot be null");
			}
			output.writeInt(_accountStatus);
			output.writeInt(_hardCurrency);
			// Only the low eight bits are sent: -1 goes out as 255 and reads back as -1, but 200
			// goes out as 200 and comes back as -56, so only values from -128 to 127 round-trip.
			output.writeByte((byte)_hostServerId);
			output.writeInt(_intermediateLevel);
			// The list goes out as an int count followed by one int per island.
			output.writeInt(_monumentConstructionIslands == null ? 0 : _monumentConstructionIslands.length);
			if (_monumentConstructionIslands != null) {
				foreach (var item in _monumentConstructionIslands) {
					output.writeInt(item);
				}
			}
			// Sent as the ordinal and read back through OnlineState.byOrdinal, so both sides
			// depend on the same ordering of states.
			output.writeInt(_online.ordinal);
			// The string is written only when the helper reports a value; readExternal reads the
			// matching marker before deciding whether to read it.
			if (writeNullableObject(_playerAvatarImageName, output)) {
				output.writeUTF(_playerAvatarImageName);
			}
			output.writeInt(_playerId);
			output.writeInt(_playerLevel);
			output.writeUTF(_playerName);
			if (writeNullableObject(_title, output)) {
				output.writeUTF(_title);
			}
			output.writeBoolean(_valid);
			output.writeInt(_xp);
		}

		/// <summary>
		/// Must read in the write order: account status, currency, host server byte, intermediate
		/// level, island count and ids, online ordinal, optional avatar image, player id, level,
		/// name, optional title, valid flag, xp.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_accountStatus = input.readInt();
			_hardCurrency = input.readInt();
			// The byte is masked to 0..255 and cast to sbyte, undoing the truncation in
			// writeExternal for values from -128 to 127.
			_hostServerId = (sbyte)(input.readByte() & 0xff);
			_intermediateLevel = input.readInt();
			var returnVarLength = input.readInt();
			// A negative island count aborts with an IOException; zero gives an empty vector.
			if (returnVarLength < 0) {
				throw new System.IO.IOException("monumentConstructionIslands length cannot be negative");
			}
			var monumentConstructionIslandsItems = new System.Collections.Generic.List<int>();
			for (var _monumentConstructionIslandsIndex = 0; _monumentConstructionIslandsIndex < returnVarLength; _monumentConstructionIslandsIndex++) {
				var returnVarItem = 0;
				returnVarItem = input.readInt();
				monumentConstructionIslandsItems.Add(returnVarItem);
			}
			// Items are gathered in a List and then copied into a vector of exactly that size.
			_monumentConstructionIslands = new Vector<int>(monumentConstructionIslandsItems.Count);
			for (var i = 0; i < monumentConstructionIslandsItems.Count; i++) {
				_monumentConstructionIslands[i] = monumentConstructionIslandsItems[i];
			}
			_online = OnlineState.byOrdinal(input.readInt());
			// When the marker says absent the field is not assigned and keeps whatever it held
			// before; the title below is read the same way.
			if (readNullableObject(input)) {
				_playerAvatarImageName = input.readUTF();
			}
			_playerId = input.readInt();
			_playerLevel = input.readInt();
			_playerName = input.readUTF();
			if (readNullableObject(input)) {
				_title = input.readUTF();
			}
			_valid = input.readBoolean();
			_xp = input.readInt();
		}

		public virtual string toString()
		{
			// The island list and online state are concatenated as objects, so their own string
			// conversion decides how they appear.
			return "PlayerStatusVO [accountStatus=" + _accountStatus + ", hardCurrency=" + _hardCurrency + ", hostServerId=" + _hostServerId + ", intermediateLevel=" + _intermediateLevel + ", monumentConstructionIslands=" + _monumentConstructionIslands + ", online=" + _online + ", playerAvatarImageName=" + _playerAvatarImageName + ", playerId=" + _playerId + ", playerLevel=" + _playerLevel + ", playerName=" + _playerName + ", title=" + _title + ", valid=" + _valid + ", xp=" + _xp + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			var other = (BasePlayerStatusVO)obj;
			if (_accountStatus != other._accountStatus) {
				return false;
			}
			if (_hardCurrency != other._hardCurrency) {
				return false;
			}
			if (_hostServerId != other._hostServerId) {
				return false;
			}
			if (_intermediateLevel != other._intermediateLevel) {
				return false;
			}
			// Island lists are compared element by element through ListElementEquals, not by
			// reference.
			if (_monumentConstructionIslands == null) {
				if (other._monumentConstructionIslands != null) {
					return false;
				}
			}
			else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<int>(_monumentConstructionIslands, other._monumentConstructionIslands)) {
				return false;
			}
			// Online state is compared with its Equals; a null on either side matches only a null
			// on the other.
			if (_online == null) {
				if (other._online != null) {
					return false;
				}
			}
			else if (!_online.Equals(other._online)) {
				return false;
			}
			if (_playerAvatarImageName == null) {
				if (other._playerAvatarImageName != null) {
					return false;
				}
			}
			else if (!_playerAvatarImageName.Equals(other._playerAvatarImageName)) {
				return false;
			}
			if (_playerId != other._playerId) {
				return false;
			}
			if (_playerLevel != other._playerLevel) {
				return false;
			}
			if (_playerName == null) {
				if (other._playerName != null) {
					return false;
				}
			}
			else if (!_playerName.Equals(other._playerName)) {
				return false;
			}
			if (_title == null) {
				if (other._title != null) {
					return false;
				}
			}
			else if (!_title.Equals(other._title)) {
				return false;
			}
			if (_valid != other._valid) {
				return false;
			}
			if (_xp != other._xp) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares
		/// element by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// Starts at 17 and folds in each field with factor 31 without overflow checks;
				// with an account status of 2 the first step gives 31 * 17 + 2 = 529.
				int result = 17;
				result = 31 * result + _accountStatus;
				result = 31 * result + _hardCurrency;
				result = 31 * result + _hostServerId;
				result = 31 * result + _intermediateLevel;
				result = 31 * result + (_online == null ? 0 : _online.GetHashCode());
				result = 31 * result + (_playerAvatarImageName == null ? 0 : _playerAvatarImageName.GetHashCode());
				result = 31 * result + _playerId;
				result = 31 * result + _playerLevel;
				result = 31 * result + (_playerName == null ? 0 : _playerName.GetHashCode());
				result = 31 * result + (_title == null ? 0 : _title.GetHashCode());
				result = 31 * result + (_valid ? 1231 : 1237);
				result = 31 * result + _xp;
				return result;
			}
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(com.alvoria.anno.VODynamicType value, IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected com.alvoria.anno.VODynamicType readDynamicObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		public virtual com.alvoria.anno.VODynamicType duplicate()
		{
			// Always creates PlayerStatusVO, marks it duplicated, then runs the initialize, copy
			// and subclass steps in that order.
			var duplicate = (PlayerStatusVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(PlayerStatusVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(PlayerStatusVO duplicate)
		{
			duplicate._accountStatus = _accountStatus;
			duplicate._hardCurrency  = _hardCurrency;
			duplicate._hostServerId  = _hostServerId;
			duplicate._intermediateLevel = _intermediateLevel;
			// The island ids are copied into a new vector, so changing the copy's list leaves the
			// source alone; a null source list is not copied.
			if (_monumentConstructionIslands != null) {
				var _monumentConstructionIslandsLength = _monumentConstructionIslands.length;
				var duplicate_monumentConstructionIslands = new Vector<int>(_monumentConstructionIslandsLength);
				for (var i = 0; i < _monumentConstructionIslandsLength; i++) {
					var _monumentConstructionIslandsElement = _monumentConstructionIslands[i];
					duplicate_monumentConstructionIslands[i] = _monumentConstructionIslandsElement;
				}
				duplicate._monumentConstructionIslands = duplicate_monumentConstructionIslands;
			}
			// The online state is shared by reference, as are the strings.
			duplicate._online = _online;
			duplicate._playerAvatarImageName = _playerAvatarImageName;
			duplicate._playerId      = _playerId;
			duplicate._playerLevel   = _playerLevel;
			duplicate._playerName    = _playerName;
			duplicate._title         = _title;
			duplicate._valid         = _valid;
			duplicate._xp            = _xp;
		}

		protected void initializeDuplicate(PlayerStatusVO duplicate)
		{
		}

		/// <summary>
		/// Runs after all fields are copied, so an override sees a complete copy.
		/// </summary>
		protected virtual void duplicateSubclassValues(PlayerStatusVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(PlayerStatusVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
