using com.alvoria.anno.component;
using com.alvoria.anno.player;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trade;
using flash;
using FluorineFx.AMF3;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/**
 * THIS IS A GENERATED FILE!
 * DO NOT MODIFY, ALL CHANGES WILL BE LOST AFTER RE-GENERATION!
 */
namespace com.alvoria.anno.trade
{
	/// <summary>Abstract super class for value objects.
	/// <p>
	/// <b>DO NOT MODIFY</b> any content of this file as it is automatically produced from
	/// a template.
	/// </p></summary>
	public abstract class BasePlayerInfoVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary> Duplicate variable. </summary>
		protected bool duplicated;

		/// <summary> The player's avatar. </summary>
		private string _avatar;

		/// <summary> The id of the guild the player is in. </summary>
		private int _guildId = -1;

		/// <summary> The name of the guild the player is in. </summary>
		private string _guildName;

		/// <summary> The tag of the guild the player is in. </summary>
		private string _guildTag;

		/// <summary> The player's level. </summary>
		private int _level;

		/// <summary> The island indexes where the player is constructing a monument. </summary>
		private Vector<int> _monumentConstructionIslands = new Vector<int>();

		/// <summary> The player's name. </summary>
		private string _name;

		/// <summary> The player's online state. </summary>
		private OnlineState _online;

		/// <summary> The id of the player profile. </summary>
		private int _playerId;

		/// <summary> The player's title. </summary>
		private string _title;

		/// <summary> The player's experience points. </summary>
		private int _xp;

		/// <summary> Default constructor. </summary>
		protected BasePlayerInfoVO()
		{
		}

		/// <summary>
		/// Returns the class identifier provider.
		/// Not supposed to be overridden.
		/// </summary>
		/// <returns> the SerializationFactory for checking class identifiers </returns>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		// ----------------------------------------------------------------
		// Generated typed copy-on-write setter methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Sets a new value for avatar.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="avatar">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setAvatar(string _avatar)
		{
			// The reload flag is always false for strings, so only a content change triggers a
			// write.
			bool reload = false;
			// Passing null when a value is already set goes to the Equals branch, which returns
			// false for null, so the field becomes null; passing null when the field is null
			// leaves it unchanged.
			if (this._avatar == null)
			{
				if (_avatar != null)
				{
					this._avatar = _avatar;
				}
			}
			else
			{
				if (reload || !this._avatar.Equals(_avatar))
				{
					this._avatar = _avatar;
				}
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for guildId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="guildId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setGuildId(int _guildId)
		{
			bool reload = false;
			if (this._guildId != _guildId)
			{
				this._guildId = _guildId;
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for guildName.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="guildName">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setGuildName(string _guildName)
		{
			bool reload = false;
			if (this._guildName == null)
			{
				if (_guildName != null)
				{
					this._guildName = _guildName;
				}
			}
			else
			{
				if (reload || !this._guildName.Equals(_guildName))
				{
					this._guildName = _guildName;
				}
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for guildTag.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="guildTag">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setGuildTag(string _guildTag)
		{
			bool reload = false;
			if (this._guildTag == null)
			{
				if (_guildTag != null)
				{
					this._guildTag = _guildTag;
				}
			}
			else
			{
				if (reload || !this._guildTag.Equals(_guildTag))
				{
					this._guildTag = _guildTag;
				}
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for level.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="level">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setLevel(int _level)
		{
			bool reload = false;
			if (this._level != _level)
			{
				this._level = _level;
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for monumentConstructionIslands.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="monumentConstructionIslands">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setMonumentConstructionIslands(Vector<int> _monumentConstructionIslands)
		{
			// Null is rejected because writeExternal requires this list.
			if (_monumentConstructionIslands == null)
			{
				throw new ArgumentException("monumentConstructionIslands cannot be null");
			}
			bool reload = false;
			if (this._monumentConstructionIslands == null)
			{
				if (_monumentConstructionIslands != null)
				{
					this._monumentConstructionIslands = _monumentConstructionIslands;
				}
			}
			else
			{
				// Lists compare element by element, so an equal new list is not stored and the
				// caller's instance is not adopted.
				if (reload || !SerializationUtils.ListElementEquals<int>(this._monumentConstructionIslands, _monumentConstructionIslands))
				{
					this._monumentConstructionIslands = _monumentConstructionIslands;
				}
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for name.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="name">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setName(string _name)
		{
			// Null is rejected because writeExternal requires a name.
			if (_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}
			bool reload = false;
			if (this._name == null)
			{
				if (_name != null)
				{
					this._name = _name;
				}
			}
			else
			{
				if (reload || !this._name.Equals(_name))
				{
					this._name = _name;
				}
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for online.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="online">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setOnline(OnlineState _online)
		{
			// Null is rejected because writeExternal writes the state's ordinal.
			if (_online == null)
			{
				throw new ArgumentException("online cannot be null");
			}
			bool reload = false;
			if (this._online == null)
			{
				if (_online != null)
				{
					this._online = _online;
				}
			}
			else
			{
				if (reload || !this._online.Equals(_online))
				{
					this._online = _online;
				}
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for playerId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="playerId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setPlayerId(int _playerId)
		{
			bool reload = false;
			if (this._playerId != _playerId)
			{
				this._playerId = _playerId;
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for title.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="title">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setTitle(string _title)
		{
			bool reload = false;
			if (this._title == null)
			{
				if (_title != null)
				{
					this._title = _title;
				}
			}
			else
			{
				if (reload || !this._title.Equals(_title))
				{
					this._title = _title;
				}
			}
			return (PlayerInfoVO)this;
		}

		/// <summary>
		/// Sets a new value for xp.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="xp">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public PlayerInfoVO setXp(int _xp)
		{
			bool reload = false;
			if (this._xp != _xp)
			{
				this._xp = _xp;
			}
			return (PlayerInfoVO)this;
		}

		// ----------------------------------------------------------------
		// Generated accessor methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Retrieves the value of avatar.
		/// </summary>
		/// <returns>Returns the value of avatar</returns>
		public string avatar
		{
			get
			{
				return _avatar;
			}
			set
			{
				setAvatar(value);
			}
		}

		/// <summary>
		/// Retrieves the value of guildId.
		/// </summary>
		/// <returns>Returns the value of guildId</returns>
		public int guildId
		{
			get
			{
				return _guildId;
			}
			set
			{
				setGuildId(value);
			}
		}

		/// <summary>
		/// Retrieves the value of guildName.
		/// </summary>
		/// <returns>Returns the value of guildName</returns>
		public string guildName
		{
			get
			{
				return _guildName;
			}
			set
			{
				setGuildName(value);
			}
		}

		/// <summary>
		/// Retrieves the value of guildTag.
		/// </summary>
		/// <returns>Returns the value of guildTag</returns>
		public string guildTag
		{
			get
			{
				return _guildTag;
			}
			set
			{
				setGuildTag(value);
			}
		}

		/// <summary>
		/// Retrieves the value of level.
		/// </summary>
		/// <returns>Returns the value of level</returns>
		public int level
		{
			get
			{
				return _level;
			}
			set
			{
				setLevel(value);
			}
		}

		/// <summary>
		/// Retrieves the value of monumentConstructionIslands.
		/// </summary>
		/// <returns>Returns the value of monumentConstructionIslands</returns>
		public Vector<int> monumentConstructionIslands
		{
			get
			{
				return _monumentConstructionIslands;
			}
			set
			{
				setMonumentConstructionIslands(value);
			}
		}

		/// <summary>
		/// Retrieves the value of name.
		/// </summary>
		/// <returns>Returns the value of name</returns>
		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				setName(value);
			}
		}

		/// <summary>
		/// Retrieves the value of online.
		/// </summary>
		/// <returns>Returns the value of online</returns>
		public OnlineState online
		{
			get
			{
				return _online;
			}
			set
			{
				setOnline(value);
			}
		}

		/// <summary>
		/// Retrieves the value of playerId.
		/// </summary>
		/// <returns>Returns the value of playerId</returns>
		public int playerId
		{
			get
			{
				return _playerId;
			}
			set
			{
				setPlayerId(value);
			}
		}

		/// <summary>
		/// Retrieves the value of title.
		/// </summary>
		/// <returns>Returns the value of title</returns>
		public string title
		{
			get
			{
				return _title;
			}
			set
			{
				setTitle(value);
			}
		}

		/// <summary>
		/// Retrieves the value of xp.
		/// </summary>
		/// <returns>Returns the value of xp</returns>
		public int xp
		{
			get
			{
				return _xp;
			}
			set
			{
				setXp(value);
			}
		}


		/// <summary>
		/// Extracts the values from this object and writes
		/// them to the given stream.
		/// </summary>
		/// <param name="output">the output destination.</param>
		public virtual void writeExternal(IDataOutput output)
		{
			// The three required fields are checked before any byte is written, so a failing
			// object leaves the stream untouched.
			if (_monumentConstructionIslands == null)
			{
				throw new ArgumentException("monumentConstructionIslands cannot be null");
			}
			if (_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}
			if (_online == null)
			{
				throw new ArgumentException("online cannot be null");
			}
			// Optional strings are written as a null marker followed by the UTF text only when
			// present; readNullableObject must see the same marker.
			if (writeNullableObject(_avatar, output))
			{
				output.writeUTF(_avatar);
			}
			output.writeInt(_guildId);
			if (writeNullableObject(_guildName, output))
			{
				output.writeUTF(_guildName);
			}
			if (writeNullableObject(_guildTag, output))
			{
				output.writeUTF(_guildTag);
			}
			output.writeInt(_level);
			// The list is written as an int count followed by that many ints, e.g. [3, 7] gives 2,
			// 3, 7.
			output.writeInt(_monumentConstructionIslands == null ? 0 : _monumentConstructionIslands.length);
			if (_monumentConstructionIslands != null)
			{
				foreach (var it in _monumentConstructionIslands)
				{
					output.writeInt(it);
				}
			}
			output.writeUTF(_name);
			// The online state is sent as its ordinal, so changing the order of OnlineState values
			// changes the wire meaning.
			output.writeInt(_online.ordinal);
			output.writeInt(_playerId);
			if (writeNullableObject(_title, output))
			{
				output.writeUTF(_title);
			}
			output.writeInt(_xp);
		}

		/// <summary>
		/// Extracts the values from the given stream and
		/// sets the corresponding fields in this object.
		/// </summary>
		/// <param name="input">the input.</param>
		public virtual void readExternal(IDataInput input)
		{
			// The read order must mirror writeExternal field for field; any mismatch shifts every
			// later value.
			if (readNullableObject(input))
			{
				// A null marker skips the read and leaves the field as it was, rather than
				// resetting it to null.
				_avatar = input.readUTF();
			}
			_guildId = input.readInt();
			if (readNullableObject(input))
			{
				_guildName = input.readUTF();
			}
			if (readNullableObject(input))
			{
				_guildTag = input.readUTF();
			}
			_level = input.readInt();
			int monumentConstructionIslandsCount = input.readInt();
			// A negative count is taken as corrupt input and stops the read, with the fields
			// before it already overwritten.
			if (monumentConstructionIslandsCount < 0)
			{
				throw new ArgumentException("monumentConstructionIslands count cannot be negative");
			}
			// The values are collected first and then copied into a fixed-size vector of the known
			// count.
			List<int> monumentConstructionIslandsRead = new List<int>();
			for (int i = 0; i < monumentConstructionIslandsCount; ++i)
			{
				int monumentConstructionIslandsValue = 0;
				monumentConstructionIslandsValue = input.readInt();
				monumentConstructionIslandsRead.Add(monumentConstructionIslandsValue);
			}
			_monumentConstructionIslands = new Vector<int>(monumentConstructionIslandsRead.Count);
			for (int i = 0; i < monumentConstructionIslandsRead.Count; ++i)
			{
				_monumentConstructionIslands[i] = monumentConstructionIslandsRead[i];
			}
			_name = input.readUTF();
			// The ordinal is mapped back through OnlineState.byOrdinal, matching the ordinal
			// written on the way out.
			_online = OnlineState.byOrdinal(input.readInt());
			_playerId = input.readInt();
			if (readNullableObject(input))
			{
				_title = input.readUTF();
			}
			_xp = input.readInt();
		}

		/// <summary>
		/// Generates a readable listing of the content of a value object.
		/// </summary>
		/// <returns>the string representation of this object</returns>
		public virtual string toString()
		{
			return "PlayerInfoVO" + " [" + "avatar=" + _avatar + ", " + "guildId=" + _guildId + ", " + "guildName=" + _guildName + ", " + "guildTag=" + _guildTag + ", " + "level=" + _level + ", " + "monumentConstructionIslands=" + _monumentConstructionIslands + ", " + "name=" + _name + ", " + "online=" + _online + ", " + "playerId=" + _playerId + ", " + "title=" + _title + ", " + "xp=" + _xp + "]";
		}

		/// <summary>
		/// Determines whether the specified object is equal to this instance.
		/// </summary>
		/// <param name="obj">The object to compare with this instance.</param>
		/// <returns>Returns <c>true</c> if both objects are <c>equal</c>.</returns>
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

		/// <summary>
		/// Determines whether the specified object is equal to this instance.
		/// </summary>
		/// <param name="obj">The object to compare with this instance.</param>
		/// <returns>Returns <c>true</c> if both objects are <c>equal</c>.</returns>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact type match, so a subclass never equals its base even with the same fields.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			BasePlayerInfoVO other = (BasePlayerInfoVO)obj;
			if (_avatar == null)
			{
				if (other._avatar != null)
				{
					return false;
				}
			}
			else if (!_avatar.Equals(other._avatar))
			{
				return false;
			}
			if (_guildId != other._guildId)
			{
				return false;
			}
			if (_guildName == null)
			{
				if (other._guildName != null)
				{
					return false;
				}
			}
			else if (!_guildName.Equals(other._guildName))
			{
				return false;
			}
			if (_guildTag == null)
			{
				if (other._guildTag != null)
				{
					return false;
				}
			}
			else if (!_guildTag.Equals(other._guildTag))
			{
				return false;
			}
			if (_level != other._level)
			{
				return false;
			}
			// The list is compared by its elements, not by reference.
			if (_monumentConstructionIslands == null)
			{
				if (other._monumentConstructionIslands != null)
				{
					return false;
				}
			}
			else if (!SerializationUtils.ListElementEquals<int>(_monumentConstructionIslands, other._monumentConstructionIslands))
			{
				return false;
			}
			if (_name == null)
			{
				if (other._name != null)
				{
					return false;
				}
			}
			else if (!_name.Equals(other._name))
			{
				return false;
			}
			if (_online == null)
			{
				if (other._online != null)
				{
					return false;
				}
			}
			else if (!_online.Equals(other._online))
			{
				return false;
			}
			if (_playerId != other._playerId)
			{
				return false;
			}
			if (_title == null)
			{
				if (other._title != null)
				{
					return false;
				}
			}
			else if (!_title.Equals(other._title))
			{
				return false;
			}
			if (_xp != other._xp)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the hash code of this instance.
		/// </summary>
		/// <returns>the hash code</returns>
		public override int GetHashCode()
		{
			// Hash built from the fields Equals compares, leaving out the lists it compares
			// element by element, so equal instances hash alike.
			unchecked
			{
				int result = 17;
				result = 31 * result + (_avatar == null ? 0 : _avatar.GetHashCode());
				result = 31 * result + _guildId;
				result = 31 * result + (_guildName == null ? 0 : _guildName.GetHashCode());
				result = 31 * result + (_guildTag == null ? 0 : _guildTag.GetHashCode());
				result = 31 * result + _level;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_online == null ? 0 : _online.GetHashCode());
				result = 31 * result + _playerId;
				result = 31 * result + (_title == null ? 0 : _title.GetHashCode());
				result = 31 * result + _xp;
				return result;
			}
		}

		// ----------------------------------------------------------------
		// Generated serialization helper methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Generated writer support for nullable types.
		/// </summary>
		/// <param name="value">the value to test.</param>
		/// <param name="output">the output destination.</param>
		/// <returns>
		/// <code>true</code> if the object was a not null value and needs to be written,
		/// <code>false</code> otherwise.
		/// </returns>
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		/// <summary>
		/// Generated reader support for nullable types.
		/// </summary>
		/// <param name="input">the value to test.</param>
		/// <returns>
		/// 	<code>true</code> if the object is not null and has to be read, <code>false</code> otherwise.
		/// </returns>
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		/// <summary>
		/// Generated writer support for dynamic types.
		/// </summary>
		/// <param name="value">the value to write.</param>
		/// <param name="output">the output destination.</param>
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		/// <summary>
		/// Generated reader support for dynamic types.
		/// </summary>
		/// <param name="input">the input source.</param>
		/// <returns>the value that was read</returns>
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>the new instance</returns>
		public virtual VODynamicType duplicate()
		{
			// The copy is always a PlayerInfoVO, whatever the runtime type of this instance.
			PlayerInfoVO copy = (PlayerInfoVO)InstantiationUtil.Instantiate(typeof(PlayerInfoVO));
			copy.duplicated = true;
			// initialize to correct values
			initializeDuplicate(copy);
			// copy values
			duplicateValues(copy);
			// copy values, only for subclasses
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <summary>
		/// Copies the values of this object to the duplicate.
		/// </summary>
		protected void duplicateValues(PlayerInfoVO duplicate)
		{
			// Strings are immutable and the online state is copied by reference, so only the list
			// needs a new instance.
			duplicate._avatar = _avatar;
			duplicate._guildId = _guildId;
			duplicate._guildName = _guildName;
			duplicate._guildTag = _guildTag;
			duplicate._level = _level;
			// The list is copied element by element, so changing the copy's list leaves the
			// original unchanged.
			if (_monumentConstructionIslands != null)
			{
				int monumentConstructionIslandsLength = _monumentConstructionIslands.length;
				Vector<int> monumentConstructionIslandsCopy = new Vector<int>(monumentConstructionIslandsLength);
				for (int monumentConstructionIslandsIndex = 0; monumentConstructionIslandsIndex < monumentConstructionIslandsLength; monumentConstructionIslandsIndex++)
				{
					var monumentConstructionIslandsValue = _monumentConstructionIslands[monumentConstructionIslandsIndex];
					monumentConstructionIslandsCopy[monumentConstructionIslandsIndex] = monumentConstructionIslandsValue;
				}
				duplicate._monumentConstructionIslands = monumentConstructionIslandsCopy;
			}
			duplicate._name = _name;
			duplicate._online = _online;
			duplicate._playerId = _playerId;
			duplicate._title = _title;
			duplicate._xp = _xp;
		}

		/// <summary>
		/// Initializes all variables with sensible defaults to ensure
		/// that each object is in a save, well defined state.
		/// </summary>
		protected void initializeDuplicate(PlayerInfoVO duplicate)
		{
		}
		/// <summary>
		/// Copies the values of subclasses to the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(PlayerInfoVO duplicate)
		{
		}

		/// <summary>
		/// Returns the type to create for serialization.
		/// </summary>
		/// <returns>the serialization type</returns>
		public virtual System.Type serializationType()
		{
			return typeof(PlayerInfoVO);
		}

		/// <summary>
		/// Checks if the object has been duplicated.
		/// Used for setter methods to determine if it is safe to modify the instance.
		/// In case of a setter method this method should return <code>true</code> to protect
		/// the object instance
		/// </summary>
		/// <returns>
		/// <code>true</code> if this is a duplicate, <code>false</code> otherwise.
		/// </returns>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
