/*
 * Holds an NPC definition: avatar, island name, map file, name, title, level, id, a friendable
 * flag and a list of AI trade definitions. It can move that data through a binary stream, copy it
 * and compare it by value. Each setter stores its argument and returns the object cast to
 * NPCDefinitionVO so calls can be chained, and the property setters route through those setters.
 * writeExternal and readExternal walk the fields in one fixed order, with a presence flag before
 * each optional string and a type id before each list element, so the two methods must change
 * together. duplicate builds an NPCDefinitionVO, deep-copies the trade list and then calls a hook
 * for subclass state.
 */
using System;

namespace com.alvoria.anno.npc
{
	using FluorineFx.AMF3;
	using flash;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using trade;

	public abstract class BaseNPCDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// This is set to true only on copies made by duplicate, and isDuplicated reports it.
		/// </summary>
		protected bool duplicated;

		private string _avatar;

		private bool _friendable;

		private int _id;

		private string _islandName;

		private int _level;

		private string _mapfile;

		private string _name;

		private string _title;

		/// <summary>
		/// The list starts as an empty vector, so a freshly built object writes a zero count
		/// instead of failing the null check in writeExternal.
		/// </summary>
		private Vector<AITradeDefinitionVO> _tradeDefinitions = new Vector<AITradeDefinitionVO>();

		protected BaseNPCDefinitionVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Whichever branch runs, the field ends up equal to the argument, null included: a null
		/// field takes any non-null argument, and a non-null field is replaced unless the strings
		/// match. The return cast needs the runtime type to be NPCDefinitionVO or a class derived
		/// from it.
		/// </summary>
		public NPCDefinitionVO setAvatar(string _avatar)
		{
			bool modified = false;
			if (this._avatar == null)
			{
				if (_avatar != null)
				{
					this._avatar = _avatar;
				}
			}
			else if (modified || !this._avatar.Equals(_avatar))
			{
					this._avatar = _avatar;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="avatar" />
		public string avatar
		{
			get
			{
				return _avatar;
			}
			set
			{
				this.setAvatar(value);
			}
		}

		public NPCDefinitionVO setFriendable(bool _friendable)
		{
			bool modified = false;
			if (this._friendable != _friendable)
			{
				this._friendable = _friendable;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="friendable" />
		public bool friendable
		{
			get
			{
				return _friendable;
			}
			set
			{
				this.setFriendable(value);
			}
		}

		public NPCDefinitionVO setId(int _id)
		{
			bool modified = false;
			if (this._id != _id)
			{
				this._id = _id;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="id" />
		public int id
		{
			get
			{
				return _id;
			}
			set
			{
				this.setId(value);
			}
		}

		public NPCDefinitionVO setIslandName(string _islandName)
		{
			bool modified = false;
			if (this._islandName == null)
			{
				if (_islandName != null)
				{
					this._islandName = _islandName;
				}
			}
			else if (modified || !this._islandName.Equals(_islandName))
			{
					this._islandName = _islandName;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="islandName" />
		public string islandName
		{
			get
			{
				return _islandName;
			}
			set
			{
				this.setIslandName(value);
			}
		}

		public NPCDefinitionVO setLevel(int _level)
		{
			bool modified = false;
			if (this._level != _level)
			{
				this._level = _level;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="level" />
		public int level
		{
			get
			{
				return _level;
			}
			set
			{
				this.setLevel(value);
			}
		}

		public NPCDefinitionVO setMapfile(string _mapfile)
		{
			bool modified = false;
			if (this._mapfile == null)
			{
				if (_mapfile != null)
				{
					this._mapfile = _mapfile;
				}
			}
			else if (modified || !this._mapfile.Equals(_mapfile))
			{
					this._mapfile = _mapfile;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="mapfile" />
		public string mapfile
		{
			get
			{
				return _mapfile;
			}
			set
			{
				this.setMapfile(value);
			}
		}

		/// <summary>
		/// Null is rejected here because writeExternal writes name with no presence flag and throws
		/// when it is null.
		/// </summary>
		public NPCDefinitionVO setName(string _name)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}

			bool modified = false;
			if (this._name == null)
			{
				if (_name != null)
				{
					this._name = _name;
				}
			}
			else if (modified || !this._name.Equals(_name))
			{
					this._name = _name;
			}
			return (NPCDefinitionVO)this;
		}

		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				this.setName(value);
			}
		}

		public NPCDefinitionVO setTitle(string _title)
		{
			bool modified = false;
			if (this._title == null)
			{
				if (_title != null)
				{
					this._title = _title;
				}
			}
			else if (modified || !this._title.Equals(_title))
			{
					this._title = _title;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="title" />
		public string title
		{
			get
			{
				return _title;
			}
			set
			{
				this.setTitle(value);
			}
		}

		/// <summary>
		/// Null throws. If SerializationUtils.ListElementEquals reports that the new list matches
		/// the current one, the existing vector stays in place, so the passed vector is stored only
		/// when the contents differ.
		/// </summary>
		public NPCDefinitionVO setTradeDefinitions(Vector<AITradeDefinitionVO> _tradeDefinitions)
		{
			if (_tradeDefinitions == null)
			{
				throw new System.ArgumentException("tradeDefinitions cannot be null");
			}

			bool modified = false;
			if (this._tradeDefinitions == null)
			{
				if (_tradeDefinitions != null)
				{
					this._tradeDefinitions = _tradeDefinitions;
				}
			}
			else if (modified || !SerializationUtils.ListElementEquals(this._tradeDefinitions, _tradeDefinitions))
			{
					this._tradeDefinitions = _tradeDefinitions;
			}
			return (NPCDefinitionVO)this;
		}

		/// <seealso cref="tradeDefinitions" />
		public Vector<AITradeDefinitionVO> tradeDefinitions
		{
			get
			{
				return _tradeDefinitions;
			}
			set
			{
				this.setTradeDefinitions(value);
			}
		}

		/// <summary>
		/// The stream carries no field names, so the order here must match readExternal exactly.
		/// Both required values are checked before anything is written, so a failed check writes
		/// nothing to output.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}

			if (_tradeDefinitions == null)
			{
				throw new System.ArgumentException("tradeDefinitions cannot be null");
			}

			// Each optional string is preceded by the flag from writeNullableObject, and the
			// string itself follows only when that call returns true.
			if (writeNullableObject(_avatar, output))
			{
				output.writeUTF(_avatar);
			}
			output.writeBoolean(_friendable);
			output.writeInt(_id);
			if (writeNullableObject(_islandName, output))
			{
				output.writeUTF(_islandName);
			}
			output.writeInt(_level);
			if (writeNullableObject(_mapfile, output))
			{
				output.writeUTF(_mapfile);
			}
			output.writeUTF(_name);
			if (writeNullableObject(_title, output))
			{
				output.writeUTF(_title);
			}
			// The count goes first so readExternal can size its vector. Null entries are counted
			// and written as a flag alone.
			output.writeInt(_tradeDefinitions == null ? 0 : _tradeDefinitions.length);
			if (_tradeDefinitions != null)
			{
				 foreach (AITradeDefinitionVO o1 in _tradeDefinitions)
				{
					if (writeNullableObject(o1, output))
					{
						// Each element carries its class identifier so the reader can build the
						// right subclass. Component types also write a header before their own
						// fields.
						short typeId = serializationFactory.getClassIdentifier(o1);
						output.writeShort(typeId);
						if (serializationFactory.isComponent(typeId))
						{
							((ComponentVO)(object)o1).writeComponentHeader(output);
						}
						o1.writeExternal(output);
					}
				}
			}
		}

		/// <summary>
		/// Fields are read in the same order writeExternal wrote them, and each optional string is
		/// read only when its presence flag says a value follows.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			if (readNullableObject(input))
			{
				_avatar = input.readUTF();
			}
			_friendable = input.readBoolean();
			_id = input.readInt();
			if (readNullableObject(input))
			{
				_islandName = input.readUTF();
			}
			_level = input.readInt();
			if (readNullableObject(input))
			{
				_mapfile = input.readUTF();
			}
			_name = input.readUTF();
			if (readNullableObject(input))
			{
				_title = input.readUTF();
			}
			// The count read from the stream sizes the vector, and the loop fills each slot in
			// turn. A slot whose flag shows no object stays null.
			int tradeDefinitionsCount = input.readInt();
			_tradeDefinitions = new Vector<AITradeDefinitionVO>(tradeDefinitionsCount);
			for (int i = 0; i < tradeDefinitionsCount; ++i)
			{
				AITradeDefinitionVO o1 = null;
				if (readNullableObject(input))
				{
					short typeId = input.readShort();
					// Component ids go through readComponent, which is given the stream, matching
					// the header written for them. Other ids are instantiated bare, and
					// readExternal then fills their fields.
					if (serializationFactory.isComponent(typeId))
					{
						o1 = (AITradeDefinitionVO)serializationFactory.readComponent(input, typeId);
					}
					else
					{
						o1 = (AITradeDefinitionVO)serializationFactory.instantiate(typeId);
					}
					((IExternalizable)o1).readExternal(input);
				}
				_tradeDefinitions[i] = o1;
			}
		}

		public virtual string toString()
		{
			return "NPCDefinitionVO [avatar=" + _avatar + ", friendable=" + _friendable + ", id=" + _id + ", islandName=" + _islandName + ", level=" + _level + ", mapfile=" + _mapfile + ", name=" + _name + ", title=" + _title + ", tradeDefinitions=" + _tradeDefinitions + "]";
		}

		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

		/// <summary>
		/// The runtime types must match exactly, so an instance never equals one of a different
		/// subclass even when every field matches. Strings compare by value, with null matching
		/// only null, and the trade lists are compared through
		/// SerializationUtils.ListElementEquals.
		/// </summary>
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

			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			BaseNPCDefinitionVO other = (BaseNPCDefinitionVO)obj;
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
			if (_friendable != other._friendable)
			{
				return false;
			}
			if (_id != other._id)
			{
				return false;
			}
			if (_islandName == null)
			{
				if (other._islandName != null)
				{
					return false;
				}
			}
			else if (!_islandName.Equals(other._islandName))
			{
				return false;
			}
			if (_level != other._level)
			{
				return false;
			}
			if (_mapfile == null)
			{
				if (other._mapfile != null)
				{
					return false;
				}
			}
			else if (!_mapfile.Equals(other._mapfile))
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
			if (_tradeDefinitions == null)
			{
				if (other._tradeDefinitions != null)
				{
					return false;
				}
			}
			else if (!SerializationUtils.ListElementEquals(_tradeDefinitions, other._tradeDefinitions))
			{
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
				// unchecked lets the repeated multiply by 31 wrap around instead of throwing. For
				// example, with a null avatar and friendable false, 17 becomes 31*17 = 527 and
				// then 31*527+1237 = 17574.
				int result = 17;
				result = 31 * result + (_avatar == null ? 0 : _avatar.GetHashCode());
				result = 31 * result + (_friendable ? 1231 : 1237);
				result = 31 * result + _id;
				result = 31 * result + (_islandName == null ? 0 : _islandName.GetHashCode());
				result = 31 * result + _level;
				result = 31 * result + (_mapfile == null ? 0 : _mapfile.GetHashCode());
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_title == null ? 0 : _title.GetHashCode());
				return result;
			}
		}

		/// <summary>
		/// writeExternal and readExternal rely on the returned bool to decide whether the value
		/// itself follows in the stream.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}

		/// <summary>
		/// This always creates an NPCDefinitionVO. The steps run in a fixed order (flag, initialize
		/// hook, base fields, subclass hook), so an override of duplicateSubclassValues sees the
		/// base fields already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			NPCDefinitionVO duplicate = (NPCDefinitionVO)InstantiationUtil.Instantiate(typeof(NPCDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Strings are copied as shared references, since strings are immutable. Each non-null
		/// trade definition is duplicated into a new vector, so edits to the copy's list or its
		/// elements leave this object unchanged; null entries stay null.
		/// </summary>
		protected void duplicateValues(NPCDefinitionVO duplicate)
		{
			duplicate._avatar = this._avatar;
			duplicate._friendable = this._friendable;
			duplicate._id = this._id;
			duplicate._islandName = this._islandName;
			duplicate._level = this._level;
			duplicate._mapfile = this._mapfile;
			duplicate._name = this._name;
			duplicate._title = this._title;
			if (_tradeDefinitions != null)
			{
				int duplicateListSize = _tradeDefinitions.length;
				@Vector<AITradeDefinitionVO> duplicateListOfTradeDefinitions = new Vector<AITradeDefinitionVO>(duplicateListSize);
				for (int i = 0; i < duplicateListSize; ++i)
				{
					AITradeDefinitionVO duplicateValueOfTradeDefinitions = _tradeDefinitions[i];
					if (duplicateValueOfTradeDefinitions != null)
					{
						duplicateValueOfTradeDefinitions = (AITradeDefinitionVO)duplicateValueOfTradeDefinitions.duplicate();
					}
					duplicateListOfTradeDefinitions[i] = duplicateValueOfTradeDefinitions;
				}
				duplicate._tradeDefinitions = duplicateListOfTradeDefinitions;
			}
		}

		protected void initializeDuplicate(NPCDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// This empty hook is for subclasses to override with their own field copying, and it runs
		/// last in duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(NPCDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// This reports NPCDefinitionVO whatever the runtime subclass is.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(NPCDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
