/*
 * Holds one row of a player list: avatar id, player id, online flag, level and name. Each setter
 * rejects null where the field is required and returns the object as PlayerListItemVO so calls can
 * be chained. writeExternal and readExternal move the five fields in the same fixed order, and
 * Equals and GetHashCode use all five. duplicate() creates a PlayerListItemVO and copies them
 * field by field before the overridable subclass step.
 */
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.player
{
	abstract public class BasePlayerListItemVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set to true by duplicate() on the copy it returns and never cleared.
		/// </summary>
		protected bool duplicated = false;
		private int _avatarId;
		private int _id;
		private bool _onlineStatus;
		private int _playerLevel;
		private string _username;

		protected BasePlayerListItemVO()
		{
		}

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory { get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; } }

		public PlayerListItemVO setAvatarId(int _avatarId)
		{
			if (this._avatarId != _avatarId) {
				this._avatarId = _avatarId;
			}
			return (PlayerListItemVO)this;
		}

		public int avatarId {
			get { return _avatarId; }
			set { setAvatarId(value); }
		}

		public PlayerListItemVO setId(int _id)
		{
			if (this._id != _id) {
				this._id = _id;
			}
			return (PlayerListItemVO)this;
		}

		public int id {
			get { return _id; }
			set { setId(value); }
		}

		public PlayerListItemVO setOnlineStatus(bool _onlineStatus)
		{
			if (this._onlineStatus != _onlineStatus) {
				this._onlineStatus = _onlineStatus;
			}
			return (PlayerListItemVO)this;
		}

		public bool onlineStatus {
			get { return _onlineStatus; }
			set { setOnlineStatus(value); }
		}

		public PlayerListItemVO setPlayerLevel(int _playerLevel)
		{
			if (this._playerLevel != _playerLevel) {
				this._playerLevel = _playerLevel;
			}
			return (PlayerListItemVO)this;
		}

		public int playerLevel {
			get { return _playerLevel; }
			set { setPlayerLevel(value); }
		}

		/// <summary>
		/// Null throws ArgumentException; an equal string leaves the field unchanged, and any other
		/// string replaces it.
		/// </summary>
		public PlayerListItemVO setUsername(string _username)
		{
			if (_username == null) {
				throw new System.ArgumentException("username cannot be null");
			}
			var writeUsername = false;
			if (this._username == null) {
				if (_username != null) {
					this._username = _username;
				}
			}
			else if (writeUsername || !this._username.Equals(_username)) {
				this._username = _username;
			}
			return (PlayerListItemVO)this;
		}

		public string username {
			get { return _username; }
			set { setUsername(value); }
		}

		public virtual void writeExternal(IDataOutput output)
		{
			// The check runs before any write, so a missing name leaves the output untouched.
			if (_username == null) {
				throw new System.ArgumentException("username cannot be null");
			}
			output.writeInt(_avatarId);
			output.writeInt(_id);
			output.writeBoolean(_onlineStatus);
			output.writeInt(_playerLevel);
			output.writeUTF(_username);
		}

		/// <summary>
		/// Reads in exactly the order writeExternal writes: two ints, a bool, an int, then a UTF
		/// string; values are taken as read, without null or range checks.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_avatarId = input.readInt();
			_id = input.readInt();
			_onlineStatus = input.readBoolean();
			_playerLevel = input.readInt();
			_username = input.readUTF();
		}

		public virtual string toString()
		{
			return "PlayerListItemVO [avatarId=" + _avatarId + ", id=" + _id + ", onlineStatus=" + _onlineStatus + ", playerLevel=" + _playerLevel + ", username=" + _username + "]";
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
			// Exact runtime types must match, so a guild entry never equals a plain entry with the
			// same five fields.
			if (GetType() != obj.GetType()) {
				return false;
			}
			var other = (BasePlayerListItemVO)obj;
			if (_avatarId != other._avatarId) {
				return false;
			}
			if (_id != other._id) {
				return false;
			}
			if (_onlineStatus != other._onlineStatus) {
				return false;
			}
			if (_playerLevel != other._playerLevel) {
				return false;
			}
			if (_username == null) {
				if (other._username != null) {
					return false;
				}
			}
			else if (!_username.Equals(other._username)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// The hash is built from the same fields that Equals compares, so equal entries share it.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked {
				int result = 1;
				result = 31 * result + _avatarId;
				result = 31 * result + _id;
				// Booleans contribute 1231 for true and 1237 for false; with every field zero and
				// no name, the hash goes 1, 31, 961, 31028, 961868, then 29817908.
				result = 31 * result + (_onlineStatus ? 1231 : 1237);
				result = 31 * result + _playerLevel;
				result = 31 * result + (_username == null ? 0 : _username.GetHashCode());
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
			// Always creates PlayerListItemVO; guild entries get their own type only because they
			// override this method.
			var duplicate = (PlayerListItemVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(PlayerListItemVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(PlayerListItemVO duplicate)
		{
			duplicate._avatarId      = _avatarId;
			duplicate._id            = _id;
			duplicate._onlineStatus  = _onlineStatus;
			duplicate._playerLevel   = _playerLevel;
			// The name string is shared by reference; strings cannot be changed in place, so the
			// copies stay independent.
			duplicate._username      = _username;
		}

		protected void initializeDuplicate(PlayerListItemVO duplicate)
		{
		}

		/// <summary>
		/// Runs last in duplicate(), after every base field has been copied, so an override can
		/// read or adjust them.
		/// </summary>
		protected virtual void duplicateSubclassValues(PlayerListItemVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(PlayerListItemVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
