/*
 * Holds a vector of ClientScoringEntryVO records together with a filter, a scoring table, two
 * doubles (gametime and nextRefresh) and two ints (myRank and totalEntryCount). It gives them
 * fluent setters, AMF3 binary encoding, equality and deep copying. The entries, filter and table
 * setters reject null with ArgumentException, and writeExternal refuses to run until all three are
 * non-null. Entries are encoded as a count followed by each element in the same tagged form the
 * entry records use for their nested objects, then the scalar fields in a fixed order that
 * readExternal mirrors. duplicate() returns a ClientScoringVO marked as duplicated, with each
 * entry deep-copied and the filter and table shared.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.scoring
{
    /// <summary>
    /// Setters and duplicate() cast to ClientScoringVO, so the concrete instance must be one;
    /// duplicate() always builds a ClientScoringVO.
    /// </summary>
    public abstract class BaseClientScoringVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set only on copies produced by duplicate().
        /// </summary>
        protected bool duplicated;

    	/// <summary>
    	/// Starts as an empty vector, and no code in this class stores null here, so once filter
    	/// and table are set a newly built instance serializes with a count of 0.
    	/// </summary>
    	private flash.Vector<ClientScoringEntryVO>  _entries = new flash.Vector<ClientScoringEntryVO>();

    	/// <summary>
    	/// Null until set or read; writeExternal throws while it is null, and it goes on the wire
    	/// as its ordinal.
    	/// </summary>
    	private ScoringViewFilterType _filter;

    	private double _gametime;

    	private int _myRank;

    	private double _nextRefresh;

    	/// <summary>
    	/// Like _filter: null until set or read, required by writeExternal, and written as an
    	/// ordinal.
    	/// </summary>
    	private ScoringTable _scoringTable;

    	private int _totalEntryCount;

        protected BaseClientScoringVO() {}

        /// <summary>
        /// Gets the serialization factory instance
        /// </summary>
        /// <value>The serialization factory instance</value>
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
        {
            get
            {
                return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
            }
        }

    	public ClientScoringVO setEntries(flash.Vector<ClientScoringEntryVO> _entries) 
		{
    		// Null is rejected before any comparison, so the entries vector can be replaced but
    		// never cleared to null.
    		if (_entries == null)
    		{
    			throw new System.ArgumentException("entries cannot be null");
    		}
    		bool setterResult = false;
			if (this._entries == null)
			{
				if (_entries != null)
				{
					this._entries = _entries;
				}
			}
			else
			{
				// A vector that ListElementEquals finds equal to the stored one is not stored; the
				// old vector object stays, so later changes to the passed vector are not seen
				// through entries.
				if (setterResult || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<ClientScoringEntryVO>(this._entries,_entries))
				{
					this._entries = _entries;
				}
			}
    		return (ClientScoringVO)this;
    	}
		
		public flash.Vector<ClientScoringEntryVO> entries 
        {
    		get
    		{
    			return _entries;
    		}
    		set
    		{
    			setEntries(value);
    		}
    	}
		
    	public ClientScoringVO setFilter(ScoringViewFilterType _filter) 
		{
    		// Unlike the entry's object setters, a null argument throws here instead of clearing
    		// the field.
    		if (_filter == null)
    		{
    			throw new System.ArgumentException("filter cannot be null");
    		}
    		bool setterResult = false;
			if (this._filter == null)
			{
				if (_filter != null)
				{
					this._filter = _filter;
				}
			}
			else
			{
				// An equal filter keeps the stored instance, and a different one replaces it.
				if (setterResult || !this._filter.Equals(_filter))
				{
					this._filter = _filter;
				}
			}
    		return (ClientScoringVO)this;
    	}
		
		public ScoringViewFilterType filter 
        {
    		get
    		{
    			return _filter;
    		}
    		set
    		{
    			setFilter(value);
    		}
    	}
		
    	public ClientScoringVO setGametime(double _gametime) 
		{
    		bool setterResult = false;
			// The field ends equal to the argument, except that -0.0 over 0.0 is not stored
			// because the two compare equal; a NaN argument is always stored.
			if (this._gametime != _gametime)
			{
				this._gametime = _gametime;
			}
    		return (ClientScoringVO)this;
    	}
		
		public double gametime 
        {
    		get
    		{
    			return _gametime;
    		}
    		set
    		{
    			setGametime(value);
    		}
    	}
		
    	public ClientScoringVO setMyRank(int _myRank) 
		{
    		bool setterResult = false;
			if (this._myRank != _myRank)
			{
				this._myRank = _myRank;
			}
    		return (ClientScoringVO)this;
    	}
		
		public int myRank 
        {
    		get
    		{
    			return _myRank;
    		}
    		set
    		{
    			setMyRank(value);
    		}
    	}
		
    	public ClientScoringVO setNextRefresh(double _nextRefresh) 
		{
    		bool setterResult = false;
			if (this._nextRefresh != _nextRefresh)
			{
				this._nextRefresh = _nextRefresh;
			}
    		return (ClientScoringVO)this;
    	}
		
		public double nextRefresh 
        {
    		get
    		{
    			return _nextRefresh;
    		}
    		set
    		{
    			setNextRefresh(value);
    		}
    	}
		
    	public ClientScoringVO setScoringTable(ScoringTable _scoringTable) 
		{
    		if (_scoringTable == null)
    		{
    			throw new System.ArgumentException("scoringTable cannot be null");
    		}
    		bool setterResult = false;
			if (this._scoringTable == null)
			{
				if (_scoringTable != null)
				{
					this._scoringTable = _scoringTable;
				}
			}
			else
			{
				// Same keep-if-Equals rule as setFilter.
				if (setterResult || !this._scoringTable.Equals(_scoringTable))
				{
					this._scoringTable = _scoringTable;
				}
			}
    		return (ClientScoringVO)this;
    	}
		
		public ScoringTable scoringTable 
        {
    		get
    		{
    			return _scoringTable;
    		}
    		set
    		{
    			setScoringTable(value);
    		}
    	}
		
    	public ClientScoringVO setTotalEntryCount(int _totalEntryCount) 
		{
    		bool setterResult = false;
			if (this._totalEntryCount != _totalEntryCount)
			{
				this._totalEntryCount = _totalEntryCount;
			}
    		return (ClientScoringVO)this;
    	}
		
		public int totalEntryCount 
        {
    		get
    		{
    			return _totalEntryCount;
    		}
    		set
    		{
    			setTotalEntryCount(value);
    		}
    	}
		
    	public virtual void writeExternal(IDataOutput output) 
		{
    		// All three required fields are checked before anything is written, so a failure here
    		// leaves the output untouched by this call.
    		if (_entries == null)
    		{
    			throw new System.ArgumentException("entries cannot be null");
    		}
    		if (_filter == null)
    		{
    			throw new System.ArgumentException("filter cannot be null");
    		}
    		if (_scoringTable == null)
    		{
    			throw new System.ArgumentException("scoringTable cannot be null");
    		}

    		// The count comes first so readExternal knows how many tagged elements follow; an
    		// empty vector writes just 0.
    		output.writeInt(_entries == null ? 0 : _entries.length);
    		if (_entries != null)
    		{
    			foreach (ClientScoringEntryVO item in _entries)
    			{
                    // Null elements are allowed and keep their place in the count, so [entry,
                    // null] writes 2, then the tagged entry, then a marker alone.
                    if (writeNullableObject(item, output))
                    {
                        short classIdentifier = serializationFactory.getClassIdentifier(item);
                        output.writeShort(classIdentifier);
                        if (serializationFactory.isComponent(classIdentifier))
                        {
                            ((com.alvoria.anno.component.ComponentVO)(object)item).writeComponentHeader(output);
                        }
                        (item as IExternalizable).writeExternal(output);        
                    }

    			}
    		}

    		// The scalar order here (filter ordinal, gametime, myRank, nextRefresh, table ordinal,
    		// totalEntryCount) must match readExternal exactly, since nothing on the wire names
    		// the fields.
    		output.writeInt(_filter.ordinal);

    		output.writeDouble(_gametime);

    		output.writeInt(_myRank);

    		output.writeDouble(_nextRefresh);

    		output.writeInt(_scoringTable.ordinal);

    		output.writeInt(_totalEntryCount);

    	}

    	public virtual void readExternal(IDataInput input) 
		{
    		int _entriesSize = input.readInt();
    		// A negative count is rejected before any element is read, and a count of 0 yields an
    		// empty vector.
    		if (_entriesSize < 0)
    		{
    			throw new System.ArgumentException("entries size cannot be negative");
    		}
    		System.Collections.Generic.List<ClientScoringEntryVO> _entriesRead = new System.Collections.Generic.List<ClientScoringEntryVO>();
    		for (int __entriesIndex = 0; __entriesIndex < _entriesSize; ++__entriesIndex)
    		{
    			// Starts null so an element whose marker says absent is added as null at its
    			// index; reading count 2 with markers 0 then 1 gives [null, entry].
    			ClientScoringEntryVO itemValue = null;
                if (readNullableObject(input))
                {
                    short classIdentifier = input.readShort();
                    // Component identifiers are rebuilt through readComponent and others through
                    // instantiate, and the resulting object then reads its own body.
                    if (serializationFactory.isComponent(classIdentifier))
                    {
                        itemValue = serializationFactory.readComponent(input, classIdentifier) as ClientScoringEntryVO;
                    }
                    else
                    {
                        itemValue = serializationFactory.instantiate(classIdentifier) as ClientScoringEntryVO;
                    }
                    (itemValue as IExternalizable).readExternal(input);           
                }
                _entriesRead.Add(itemValue);
    		}
    		// Elements are first gathered in a List, then copied by index into a vector created
    		// with the final count, which replaces the previous vector outright.
    		_entries = new flash.Vector<ClientScoringEntryVO>(_entriesRead.Count);
    		for (int __entriesIndex = 0; __entriesIndex < _entriesRead.Count; ++__entriesIndex)
    		{
    			_entries[__entriesIndex] = _entriesRead[__entriesIndex];
    		}

    		// Filter and table are rebuilt through byOrdinal from the ordinals writeExternal
    		// wrote, in the same positions.
    		_filter = ScoringViewFilterType.byOrdinal(input.readInt());

    		_gametime = input.readDouble();

    		_myRank = input.readInt();

    		_nextRefresh = input.readDouble();

    		_scoringTable = ScoringTable.byOrdinal(input.readInt());

    		_totalEntryCount = input.readInt();

    	}

    	public virtual string toString() 
		{
    		return  string.Concat(
    			"ClientScoringVO [entries=",  _entries,
    			", filter=",  _filter,
    			", gametime=",  _gametime,
    			", myRank=",  _myRank,
    			", nextRefresh=",  _nextRefresh,
    			", scoringTable=",  _scoringTable,
    			", totalEntryCount=",  _totalEntryCount,
    			"]"
    		);
    	}
		
    	public virtual bool equals(object obj)
	    {
	    	return Equals(obj);
	    }

	    /**
    	 * internal equality method.
    	 */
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
            // Runtime types must match exactly, so different subclasses never compare equal.
            if (this.GetType() != obj.GetType())
            {
            	return false;
            }

            BaseClientScoringVO other = (BaseClientScoringVO) obj;

    		// Entries compare through ListElementEquals rather than by vector reference, so two
    		// distinct vectors can count as equal.
    		if (_entries == null)
    		{
    			if (other._entries != null)
    			{
    				return false;
    			}
    		}
    		else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<ClientScoringEntryVO>(_entries,other._entries))
    		{
    			return false;
    		}

    		if (_filter == null)
    		{
    			if (other._filter != null)
    			{
    				return false;
    			}
    		}
    		else if (!_filter.Equals(other._filter))
    		{
    			return false;
    		}
    		// Doubles use plain !=, so an instance whose gametime or nextRefresh is NaN equals
    		// only itself.
    		if (_gametime != other._gametime)
    		{
    			return false;
    		}
    		if (_myRank != other._myRank)
    		{
    			return false;
    		}
    		if (_nextRefresh != other._nextRefresh)
    		{
    			return false;
    		}

    		if (_scoringTable == null)
    		{
    			if (other._scoringTable != null)
    			{
    				return false;
    			}
    		}
    		else if (!_scoringTable.Equals(other._scoringTable))
    		{
    			return false;
    		}
    		if (_totalEntryCount != other._totalEntryCount)
    		{
    			return false;
    		}

            return true;
        }
		
		public override int GetHashCode()
        {
			// Hash built from the fields Equals compares, leaving out the lists it compares
			// element by element, so equal instances hash alike.
			unchecked
			{
				int result = 17;
				// A null filter or table contributes 0 at its step, so hashing works even on an
				// instance that writeExternal would still reject.
				result = 31 * result + (_filter == null ? 0 : _filter.GetHashCode());
				result = 31 * result + _gametime.GetHashCode();
				result = 31 * result + _myRank;
				result = 31 * result + _nextRefresh.GetHashCode();
				result = 31 * result + (_scoringTable == null ? 0 : _scoringTable.GetHashCode());
				result = 31 * result + _totalEntryCount;
				return result;
			}
        }

        /// <summary>
        /// Wites a nullable object
        /// First a Byte is written is it's 1 there is an object, if it's 0 there isnt
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="output">The output</param>
        /// <returns>True if the value was written</returns>
        protected bool writeNullableObject(object value, IDataOutput output)
        {
            return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
        }

        /// <summary>
        /// Reads a nullable object
        /// At first it reads a byte. When it's 1 there is an object if it's a 0 there isnt.
        /// </summary>
        /// <param name="input">The input</param>
        /// <returns>True if the value was read</returns>
        protected bool readNullableObject(IDataInput input)
        {
            return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
        }

        /// <summary>
        /// Wites a (subclass of a) VO object
        /// This method writes a fully dynamic Object into the given output.
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="output">The output</param>
        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
        }

        /// <summary>
        /// Reads a (subclass of a) VO object
        /// This method reads a fully dynamic Object from the given input.
        /// </summary>
        /// <param name="input">The input</param>
        /// <returns>The created object</returns>
        protected VODynamicType readDynamicObject(IDataInput input)
        {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }

        public virtual VODynamicType duplicate()
        {
            // The copy is always a ClientScoringVO, flagged as duplicated before any field is
            // copied, then filled by the hook, the base values and the subclass values in that
            // order.
            ClientScoringVO duplicate = (ClientScoringVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ClientScoringVO));
    		duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

    	protected void duplicateValues(ClientScoringVO duplicate)
        {
    		// Builds a new vector of the same length holding each entry's duplicate() result
    		// instead of the original entry, and null slots stay null.
    		if (_entries != null)
    		{
    			int _entriesSize = _entries.length;
    			flash.Vector<ClientScoringEntryVO> __entries = new flash.Vector<ClientScoringEntryVO>(_entriesSize); 		
    			for (int i = 0; i < _entriesSize; ++i) 
                {
    				ClientScoringEntryVO item__entries = _entries[i];
                    if (item__entries != null)
                    {
                        item__entries = (ClientScoringEntryVO)item__entries.duplicate();
                    }
                    __entries[i] = item__entries;
    			}
    			duplicate._entries = __entries;		
    		}	

            // Filter and table are copied by reference, not duplicated, so both instances point at
            // the same objects.
            duplicate._filter = _filter;
            duplicate._gametime = _gametime;
            duplicate._myRank = _myRank;
            duplicate._nextRefresh = _nextRefresh;
            duplicate._scoringTable = _scoringTable;
            duplicate._totalEntryCount = _totalEntryCount;
        }

        protected void initializeDuplicate(ClientScoringVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(ClientScoringVO duplicate)
        {
        }

        /// <summary>
        /// Gets the type used for serialization
        /// </summary>
        /// <returns>The serialization type</returns>
        public virtual System.Type serializationType()
        {
            // Reports ClientScoringVO rather than this abstract base as the serialization type.
            return typeof(ClientScoringVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }

    }
}
