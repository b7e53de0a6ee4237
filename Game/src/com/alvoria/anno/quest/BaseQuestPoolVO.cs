/*
 * Holds the fields of a quest pool record and carries them across an AMF3 stream, with value
 * equality and deep copies on top. Each property setter funnels into a set method that rejects
 * null for the required fields and replaces the stored value only when it differs. writeExternal
 * and readExternal move the same eight fields in one fixed order, so the two must stay in step.
 * Enum-like fields travel as int ordinals, while the island group and location travel as a class
 * identifier plus their own body. duplicate builds a fresh QuestPoolVO, shares the plain fields
 * and duplicates both nested definitions.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
using com.alvoria.anno.quest;
namespace com.alvoria.anno.quest
{
	public abstract class BaseQuestPoolVO : IExternalizable, com.alvoria.anno.Duplicable, com.alvoria.anno.VODynamicType
	{
		/// <summary>
		/// Set only on instances built by duplicate and reported by isDuplicated; setters such as
		/// setIslandGroup check this flag on incoming values to force replacement of an equal but
		/// distinct object.
		/// </summary>
		protected bool duplicated = false;
		private PoolActive _active;
		private string _file;
		private QuestIslandGroupDefinitionVO _islandGroup;
		private QuestLocationDefinitionVO _location;
		private string _name;
		private QuestFailType _onFail;
		private OnPretriggerFail _onPretriggerFail;
		private PoolType _type;
		protected BaseQuestPoolVO()
		{
		}
		/// <summary>
		/// Every serialization step here resolves class identifiers and component handling through
		/// this one shared factory instance.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}
		/// <summary>
		/// Null is refused up front. Otherwise the first value is stored as is, and later values
		/// replace it only when Equals reports a difference. The return cast to QuestPoolVO throws
		/// InvalidCastException if this object is some other subclass, and the returned object lets
		/// calls be chained.
		/// </summary>
		protected QuestPoolVO setActive(PoolActive _active)
		{
			if ((_active == null))
			{
				throw new System.ArgumentException("active cannot be null");
			}
			bool changed = false;
			if ((this._active == null))
			{
				if ((_active != null))
				{
					this._active = _active;
				}
			}
			else
			{
				if (changed || !this._active.Equals(_active))
				{
					this._active = _active;
				}
			}
			return (QuestPoolVO)this;
		}
		/// <summary>
		/// determines if the pool is active or can be egnited
		/// 
		/// @DefaultValue = 0 
		/// @Nullable = false 
		/// @IsComponent = false 
		/// </summary>
		public PoolActive active
		{
			get {return _active; }
			set {setActive(value); }
		}
		/// <summary>
		/// Same rule as setActive: null throws, and a string equal by content to the stored one
		/// leaves the field untouched.
		/// </summary>
		protected QuestPoolVO setFile(string _file)
		{
			if ((_file == null))
			{
				throw new System.ArgumentException("file cannot be null");
			}
			bool changed = false;
			if ((this._file == null))
			{
				if ((_file != null))
				{
					this._file = _file;
				}
			}
			else
			{
				if (changed || !this._file.Equals(_file))
				{
					this._file = _file;
				}
			}
			return (QuestPoolVO)this;
		}
		/// <summary>
		/// description of this pool. for debuging purpose
		/// 
		/// @DefaultValue = 0 
		/// @Nullable = false 
		/// @IsComponent = false 
		/// </summary>
		public string file
		{
			get {return _file; }
			set {setFile(value); }
		}
		protected QuestPoolVO setIslandGroup(QuestIslandGroupDefinitionVO _islandGroup)
		{
			bool changed = false;
			// Here null is accepted and counts as a change, so a stored group can be cleared. A
			// duplicated group that is a different reference also forces replacement even when
			// Equals calls it equal. Example: with A stored, passing B from A.duplicate() with
			// equal contents gives changed = true, so B is stored; passing A itself gives false
			// and the Equals test keeps A.
			changed = (_islandGroup == null) || (_islandGroup.isDuplicated() && _islandGroup != this._islandGroup);
			if ((this._islandGroup == null))
			{
				if ((_islandGroup != null))
				{
					this._islandGroup = _islandGroup;
				}
			}
			else
			{
				if (changed || !this._islandGroup.Equals(_islandGroup))
				{
					this._islandGroup = _islandGroup;
				}
			}
			return (QuestPoolVO)this;
		}
		public QuestIslandGroupDefinitionVO islandGroup
		{
			get {return _islandGroup; }
			set {setIslandGroup(value); }
		}
		protected QuestPoolVO setLocation(QuestLocationDefinitionVO _location)
		{
			bool changed = false;
			// Same rule as setIslandGroup: null clears the location, and a duplicated instance
			// replaces the stored one whenever the references differ.
			changed = (_location == null) || (_location.isDuplicated() && _location != this._location);
			if ((this._location == null))
			{
				if ((_location != null))
				{
					this._location = _location;
				}
			}
			else
			{
				if (changed || !this._location.Equals(_location))
				{
					this._location = _location;
				}
			}
			return (QuestPoolVO)this;
		}
		public QuestLocationDefinitionVO location
		{
			get {return _location; }
			set {setLocation(value); }
		}
		protected QuestPoolVO setName(string _name)
		{
			if ((_name == null))
			{
				throw new System.ArgumentException("name cannot be null");
			}
			bool changed = false;
			if ((this._name == null))
			{
				if ((_name != null))
				{
					this._name = _name;
				}
			}
			else
			{
				if (changed || !this._name.Equals(_name))
				{
					this._name = _name;
				}
			}
			return (QuestPoolVO)this;
		}
		public string name
		{
			get {return _name; }
			set {setName(value); }
		}
		/// <summary>
		/// Same null check and Equals test as setActive; the remaining enum setters below follow it
		/// too.
		/// </summary>
		protected QuestPoolVO setOnFail(QuestFailType _onFail)
		{
			if ((_onFail == null))
			{
				throw new System.ArgumentException("onFail cannot be null");
			}
			bool changed = false;
			if ((this._onFail == null))
			{
				if ((_onFail != null))
				{
					this._onFail = _onFail;
				}
			}
			else
			{
				if (changed || !this._onFail.Equals(_onFail))
				{
					this._onFail = _onFail;
				}
			}
			return (QuestPoolVO)this;
		}
		/// <summary>
		/// determines what happens if the quest fails
		/// 
		/// @DefaultValue = 0 
		/// @Nullable = false 
		/// @IsComponent = false 
		/// </summary>
		public QuestFailType onFail
		{
			get {return _onFail; }
			set {setOnFail(value); }
		}
		protected QuestPoolVO setOnPretriggerFail(OnPretriggerFail _onPretriggerFail)
		{
			if ((_onPretriggerFail == null))
			{
				throw new System.ArgumentException("onPretriggerFail cannot be null");
			}
			bool changed = false;
			if ((this._onPretriggerFail == null))
			{
				if ((_onPretriggerFail != null))
				{
					this._onPretriggerFail = _onPretriggerFail;
				}
			}
			else
			{
				if (changed || !this._onPretriggerFail.Equals(_onPretriggerFail))
				{
					this._onPretriggerFail = _onPretriggerFail;
				}
			}
			return (QuestPoolVO)this;
		}
		/// <summary>
		/// indicates if a quest fails if it was not started by event from the pretrigger event
		/// 
		/// @DefaultValue = 0 
		/// @Nullable = false 
		/// @IsComponent = false 
		/// </summary>
		public OnPretriggerFail onPretriggerFail
		{
			get {return _onPretriggerFail; }
			set {setOnPretriggerFail(value); }
		}
		protected QuestPoolVO setType(PoolType _type)
		{
			if ((_type == null))
			{
				throw new System.ArgumentException("type cannot be null");
			}
			bool changed = false;
			if ((this._type == null))
			{
				if ((_type != null))
				{
					this._type = _type;
				}
			}
			else
			{
				if (changed || !this._type.Equals(_type))
				{
					this._type = _type;
				}
			}
			return (QuestPoolVO)this;
		}
		/// <summary>
		/// defines the type of the pool. regular and starting post qests are handled differntly
		/// 
		/// @DefaultValue = 0 
		/// @Nullable = false 
		/// @IsComponent = false 
		/// </summary>
		public PoolType type
		{
			get {return _type; }
			set {setType(value); }
		}
		/// <summary>
		/// All six required fields are checked before anything is written, so a missing value
		/// throws ArgumentException before any part of the record reaches the stream.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if ((_active == null))
			{
				throw new System.ArgumentException("active cannot be null");
			}
			if ((_file == null))
			{
				throw new System.ArgumentException("file cannot be null");
			}
			if ((_name == null))
			{
				throw new System.ArgumentException("name cannot be null");
			}
			if ((_onFail == null))
			{
				throw new System.ArgumentException("onFail cannot be null");
			}
			if ((_onPretriggerFail == null))
			{
				throw new System.ArgumentException("onPretriggerFail cannot be null");
			}
			if ((_type == null))
			{
				throw new System.ArgumentException("type cannot be null");
			}
			// Field order here is the wire layout: active, file, islandGroup, location, name,
			// onFail, onPretriggerFail, type. readExternal reads back in exactly this order, and
			// any reordering shifts every later field.
			output.writeInt(_active.ordinal);
			output.writeUTF(_file);
			// The class identifier, an optional component header and the group's own body are
			// written only when the helper returns true; readExternal checks readNullableObject at
			// the same point to decide whether to read them.
			if (writeNullableObject(_islandGroup, output))
			{
				// The identifier goes before the body so the reader can choose the concrete class,
				// through readComponent for components or instantiate otherwise.
				short identifier = serializationFactory.getClassIdentifier(_islandGroup);
				output.writeShort(identifier);
				if (serializationFactory.isComponent(identifier))
				{
					((com.alvoria.anno.component.ComponentVO)(object)_islandGroup).writeComponentHeader(output);
				}
				_islandGroup.writeExternal(output);
			}
			if (writeNullableObject(_location, output))
			{
				short identifier = serializationFactory.getClassIdentifier(_location);
				output.writeShort(identifier);
				if (serializationFactory.isComponent(identifier))
				{
					((com.alvoria.anno.component.ComponentVO)(object)_location).writeComponentHeader(output);
				}
				_location.writeExternal(output);
			}
			output.writeUTF(_name);
			output.writeInt(_onFail.ordinal);
			output.writeInt(_onPretriggerFail.ordinal);
			output.writeInt(_type.ordinal);
		}
		/// <summary>
		/// Assigns fields directly rather than through the setters, so no null checks or Equals
		/// tests run while reading; each ordinal is turned back into its shared instance by
		/// byOrdinal.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_active = PoolActive.byOrdinal(input.readInt());
			_file = input.readUTF();
			if (readNullableObject(input))
			{
				short identifier = input.readShort();
				if (serializationFactory.isComponent(identifier))
				{
					// For component classes the factory builds the object from the stream where
					// writeExternal put the component header; plain classes are just instantiated
					// by identifier. Either way readExternal then fills in the body.
					_islandGroup = (QuestIslandGroupDefinitionVO) serializationFactory.readComponent(input, identifier);
				}
				else
				{
					_islandGroup = (QuestIslandGroupDefinitionVO) serializationFactory.instantiate(identifier);
				}
				_islandGroup.readExternal(input);
			}
			if (readNullableObject(input))
			{
				short identifier = input.readShort();
				if (serializationFactory.isComponent(identifier))
				{
					_location = (QuestLocationDefinitionVO) serializationFactory.readComponent(input, identifier);
				}
				else
				{
					_location = (QuestLocationDefinitionVO) serializationFactory.instantiate(identifier);
				}
				_location.readExternal(input);
			}
			_name = input.readUTF();
			_onFail = QuestFailType.byOrdinal(input.readInt());
			_onPretriggerFail = OnPretriggerFail.byOrdinal(input.readInt());
			_type = PoolType.byOrdinal(input.readInt());
		}
		public virtual string toString()
		{
			return "QuestPoolVO [active=" + _active + ", file=" + _file + ", islandGroup=" + _islandGroup + ", location=" + _location + ", name=" + _name + ", onFail=" + _onFail + ", onPretriggerFail=" + _onPretriggerFail + ", type=" + _type + "]";
		}
		/// <summary>
		/// Lower-case variant that defers to Equals, so both spellings always agree.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}
		public override bool Equals(System.Object obj)
		{
			if ((this == obj))
			{
				return true;
			}
			if ((obj == null))
			{
				return false;
			}
			// The exact runtime type must match, so a subclass instance never equals one of
			// another type even with identical fields.
			if ((this.GetType() != obj.GetType()))
			{
				return false;
			}
			BaseQuestPoolVO other = (BaseQuestPoolVO) obj;
			// Each of the eight fields is compared null-aware: both null counts as equal, and
			// otherwise the stored value's Equals decides, including for the nested group and
			// location.
			if ((_active == null))
			{
				if ((other._active != null))
				{
					return false;
				}
			}
			else
			{
				if (!_active.Equals(other._active))
				{
					return false;
				}
			}
			if ((_file == null))
			{
				if ((other._file != null))
				{
					return false;
				}
			}
			else
			{
				if (!_file.Equals(other._file))
				{
					return false;
				}
			}
			if ((_islandGroup == null))
			{
				if ((other._islandGroup != null))
				{
					return false;
				}
			}
			else
			{
				if (!_islandGroup.Equals(other._islandGroup))
				{
					return false;
				}
			}
			if ((_location == null))
			{
				if ((other._location != null))
				{
					return false;
				}
			}
			else
			{
				if (!_location.Equals(other._location))
				{
					return false;
				}
			}
			if ((_name == null))
			{
				if ((other._name != null))
				{
					return false;
				}
			}
			else
			{
				if (!_name.Equals(other._name))
				{
					return false;
				}
			}
			if ((_onFail == null))
			{
				if ((other._onFail != null))
				{
					return false;
				}
			}
			else
			{
				if (!_onFail.Equals(other._onFail))
				{
					return false;
				}
			}
			if ((_onPretriggerFail == null))
			{
				if ((other._onPretriggerFail != null))
				{
					return false;
				}
			}
			else
			{
				if (!_onPretriggerFail.Equals(other._onPretriggerFail))
				{
					return false;
				}
			}
			if ((_type == null))
			{
				if ((other._type != null))
				{
					return false;
				}
			}
			else
			{
				if (!_type.Equals(other._type))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + (_active == null ? 0 : _active.GetHashCode());
				result = 31 * result + (_file == null ? 0 : _file.GetHashCode());
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_onFail == null ? 0 : _onFail.GetHashCode());
				result = 31 * result + (_onPretriggerFail == null ? 0 : _onPretriggerFail.GetHashCode());
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
		}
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
		/// The copy is always a QuestPoolVO, whatever subclass this is. The duplicated flag is set
		/// first, then initializeDuplicate, duplicateValues and duplicateSubclassValues run in that
		/// order, so subclass hooks see the base fields already filled.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			QuestPoolVO duplicate = (QuestPoolVO) InstantiationUtil.Instantiate((typeof (QuestPoolVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		/// <summary>
		/// Strings and enum-like values are shared by reference. The group and location each get
		/// their own duplicate(), and a null one stays null in the copy.
		/// </summary>
		protected void duplicateValues(QuestPoolVO duplicate)
		{
			duplicate._active = _active;
			duplicate._file = _file;
			if ((_islandGroup != null))
			{
				duplicate._islandGroup = (QuestIslandGroupDefinitionVO) _islandGroup.duplicate();
			}
			if ((_location != null))
			{
				duplicate._location = (QuestLocationDefinitionVO) _location.duplicate();
			}
			duplicate._name = _name;
			duplicate._onFail = _onFail;
			duplicate._onPretriggerFail = _onPretriggerFail;
			duplicate._type = _type;
		}
		protected void initializeDuplicate(QuestPoolVO duplicate)
		{
		}
		protected virtual void duplicateSubclassValues(QuestPoolVO duplicate)
		{
		}
		/// <summary>
		/// Reports QuestPoolVO as the serialized type for every subclass that does not override
		/// this.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(QuestPoolVO);
		}
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
