/*
 * Holds a list of guild overview entries and moves it through the AMF3 binary stream, equality
 * checks and deep copies. The property and setGuildOverviewEntries share one path that refuses
 * null and returns the object cast to GuildOverviewVO so setter calls can be chained.
 * writeExternal and readExternal must mirror each other: an int count, then for each entry a null
 * marker and, for present entries, a short class identifier, an optional component header and the
 * entry's own fields. duplicate builds a new GuildOverviewVO, deep-copies each entry, then runs a
 * hook that subclasses can override to copy more.
 */
namespace com.alvoria.anno.guild
{
	using System;
	using ComponentVO = com.alvoria.anno.component.ComponentVO;
	using SerializationUtils = com.alvoria.anno.serialization.SerializationUtils;
	using InstantiationUtil = com.alvoria.anno.serialization.InstantiationUtil;
	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;
	using FluorineFx.AMF3;

	/// <summary>
	/// The casts to GuildOverviewVO in the setter and in duplicate throw InvalidCastException
	/// unless the runtime object is a GuildOverviewVO.
	/// </summary>
	public abstract class BaseGuildOverviewVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set to true only inside duplicate on the new copy; isDuplicated reports it.
		/// </summary>
		protected bool duplicated;

		/// <summary>
		/// Starts as an empty vector, so writeExternal on a fresh instance writes a count of 0
		/// instead of throwing.
		/// </summary>
		private flash.Vector<GuildOverviewEntryVO> _guildOverviewEntries = new flash.Vector<GuildOverviewEntryVO>();

		protected BaseGuildOverviewVO()
		{
		}

		/// <summary>
		/// Shared factory that maps entry objects to short class identifiers when writing and back
		/// to instances when reading.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Throws ArgumentException on null. The stored reference changes only when the current
		/// list is null or ListElementEquals finds a difference, so passing an element-equal vector
		/// keeps the old vector object.
		/// </summary>
		public GuildOverviewVO setGuildOverviewEntries(flash.Vector<GuildOverviewEntryVO> _guildOverviewEntries)
		{
			if (_guildOverviewEntries == null)
			{
				throw new System.ArgumentException("guildOverviewEntries cannot be null");
			}
			bool notifyChanged = false;
			if (this._guildOverviewEntries == null)
			{
				if (_guildOverviewEntries != null)
				{
					this._guildOverviewEntries = _guildOverviewEntries;
				}
			}
			else if (notifyChanged || !SerializationUtils.ListElementEquals<GuildOverviewEntryVO>(this._guildOverviewEntries, _guildOverviewEntries))
			{
				// Reached only when the element comparison finds a difference; on an element-equal
				// list the previous vector stays, and later changes to the caller's vector do not
				// show here.
				this._guildOverviewEntries = _guildOverviewEntries;
			}
			return (GuildOverviewVO) this;
		}

		public flash.Vector<GuildOverviewEntryVO> guildOverviewEntries
		{
			get
			{
				return _guildOverviewEntries;
			}
			set
			{
				setGuildOverviewEntries(value);
			}
		}

		/// <summary>
		/// Example: entries [a, null] write int 2, then for a its null marker, class id, optional
		/// header and fields, then for the null entry only its marker.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_guildOverviewEntries == null)
			{
				throw new System.ArgumentException("guildOverviewEntries cannot be null");
			}
			output.writeInt(_guildOverviewEntries == null ? 0 : _guildOverviewEntries.length);
			if (_guildOverviewEntries != null)
			{
				foreach (GuildOverviewEntryVO _guildOverviewEntriesValue in _guildOverviewEntries)
				{
					// writeNullableObject writes the presence marker and returns whether the value
					// is present; only present entries get a class id and body, which readExternal
					// relies on when it reads the marker first.
					if (writeNullableObject(_guildOverviewEntriesValue, output))
					{
						short classIdentifier = serializationFactory.getClassIdentifier(_guildOverviewEntriesValue);
						output.writeShort(classIdentifier);
						// The same isComponent test on the read side chooses readComponent over
						// instantiate, so both sides must agree on which identifiers are
						// components.
						if (serializationFactory.isComponent(classIdentifier))
						{
							((ComponentVO)(object) _guildOverviewEntriesValue).writeComponentHeader(output);
						}
						_guildOverviewEntriesValue.writeExternal(output);
					}
				}
			}
		}

		/// <summary>
		/// Reads in exactly the order writeExternal wrote; a negative count throws
		/// ArgumentException, and null entries stay null at their index so positions are kept.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			int _guildOverviewEntriesCount = input.readInt();
			if (_guildOverviewEntriesCount < 0)
			{
				throw new System.ArgumentException("guildOverviewEntries count cannot be negative: " + _guildOverviewEntriesCount);
			}
			// Entries are gathered in a growable list first and then copied into a vector of
			// exactly that count.
			System.Collections.Generic.List<GuildOverviewEntryVO> _guildOverviewEntriesRead = new System.Collections.Generic.List<GuildOverviewEntryVO>();
			for (int _guildOverviewEntriesIndex = 0; _guildOverviewEntriesIndex < _guildOverviewEntriesCount; _guildOverviewEntriesIndex++)
			{
				GuildOverviewEntryVO _guildOverviewEntriesItem = null;
				if (readNullableObject(input))
				{
					short classIdentifier = input.readShort();
					if (serializationFactory.isComponent(classIdentifier))
					{
						// readComponent consumes the component header written on the other side;
						// both branches then read the entry's own fields below.
						_guildOverviewEntriesItem = (GuildOverviewEntryVO) serializationFactory.readComponent(input, classIdentifier);
					}
					else
					{
						_guildOverviewEntriesItem = (GuildOverviewEntryVO) serializationFactory.instantiate(classIdentifier);
					}
					_guildOverviewEntriesItem.readExternal(input);
				}
				_guildOverviewEntriesRead.Add(_guildOverviewEntriesItem);
			}
			// Assigns the field directly rather than through the setter, so no null check or
			// equality comparison runs here.
			_guildOverviewEntries = new flash.Vector<GuildOverviewEntryVO>(_guildOverviewEntriesRead.Count);
			for (int _guildOverviewEntriesIndex = 0; _guildOverviewEntriesIndex < _guildOverviewEntriesRead.Count; _guildOverviewEntriesIndex++)
			{
				_guildOverviewEntries[_guildOverviewEntriesIndex] = _guildOverviewEntriesRead[_guildOverviewEntriesIndex];
			}
		}

		public virtual string toString()
		{
			return "GuildOverviewVO [guildOverviewEntries=" + _guildOverviewEntries + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Instances are equal only when their runtime types match and their entry lists match
		/// element by element under ListElementEquals.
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
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			BaseGuildOverviewVO other = (BaseGuildOverviewVO) obj;
			if (_guildOverviewEntries == null)
			{
				if (other._guildOverviewEntries != null)
				{
					return false;
				}
			}
			else if (!SerializationUtils.ListElementEquals<GuildOverviewEntryVO>(_guildOverviewEntries, other._guildOverviewEntries))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash follows the runtime type, which Equals also compares; the lists and nested
		/// objects it compares are left out, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return GetType().GetHashCode();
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
		/// Builds a new GuildOverviewVO whatever the calling subclass, marks it duplicated, then
		/// runs initializeDuplicate, duplicateValues and finally duplicateSubclassValues, so a
		/// subclass hook sees the base values already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			GuildOverviewVO duplicate = (GuildOverviewVO) InstantiationUtil.Instantiate(typeof(GuildOverviewVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Example: [a, null, b] becomes [a', null, b'], where each non-null entry is replaced by
		/// its own duplicate. When the list is null, the copy keeps its own default empty vector.
		/// </summary>
		protected void duplicateValues(GuildOverviewVO duplicate)
		{
			if (_guildOverviewEntries != null)
			{
				int _guildOverviewEntriesLength = _guildOverviewEntries.length;
				flash.Vector<GuildOverviewEntryVO> _guildOverviewEntriesClone = new flash.Vector<GuildOverviewEntryVO>(_guildOverviewEntriesLength);
				for (int i = 0; i < _guildOverviewEntriesLength; i++)
				{
					GuildOverviewEntryVO _guildOverviewEntriesItem = _guildOverviewEntries[i];
					if (_guildOverviewEntriesItem != null)
					{
						_guildOverviewEntriesItem = (GuildOverviewEntryVO) _guildOverviewEntriesItem.duplicate();
					}
					_guildOverviewEntriesClone[i] = _guildOverviewEntriesItem;
				}
				duplicate._guildOverviewEntries = _guildOverviewEntriesClone;
			}
		}

		protected void initializeDuplicate(GuildOverviewVO duplicate)
		{
		}

		/// <summary>
		/// Override point for subclasses to copy fields they add; it is called last in duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(GuildOverviewVO duplicate)
		{
		}

		/// <summary>
		/// Reports GuildOverviewVO as the type to serialize as, even when called on another
		/// subclass.
		/// </summary>
		public virtual Type serializationType()
		{
			return typeof(GuildOverviewVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
