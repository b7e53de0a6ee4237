/*
 * Holds a guild record, a player record, an integer rank and a double value. It gives them fluent
 * setters, a binary AMF3 encoding, value equality and deep copying. Each setter returns the
 * instance cast to ClientScoringEntryVO so calls can be chained. writeExternal and readExternal
 * walk the same four fields in the same order, using the shared SerializationFactory to tag nested
 * records with a class identifier and to rebuild them from it. duplicate() builds a fresh
 * ClientScoringEntryVO, marks it as duplicated and deep-copies the nested records; the object
 * setters check an argument's own isDuplicated() mark when deciding whether to replace a stored
 * record.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring
{
    /// <summary>
    /// Abstract base whose setters and duplicate() cast to ClientScoringEntryVO, so the concrete
    /// instance is expected to be of that type; the setter casts would otherwise throw
    /// InvalidCastException.
    /// </summary>
    public abstract class BaseClientScoringEntryVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// True only on copies made by duplicate(); nothing else in this class sets it, and
        /// isDuplicated() exposes it.
        /// </summary>
        protected bool duplicated;

    	private com.alvoria.anno.guild.ClientGuildVO _guildInfo;

    	private com.alvoria.anno.trade.PlayerInfoVO _playerInfo;

    	private int _rank;

    	private double _value;

        protected BaseClientScoringEntryVO() {}

        /// <summary>
        /// Gets the serialization factory instance
        /// </summary>
        /// <value>The serialization factory instance</value>
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
        {
            // Returns the static SerializationFactory.INSTANCE, which writeExternal and
            // readExternal use to map nested records to and from short class identifiers.
            get
            {
                return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
            }
        }

    	public ClientScoringEntryVO setGuildInfo(com.alvoria.anno.guild.ClientGuildVO _guildInfo) 
		{
    		bool setterResult = false;
			// The argument wins outright when it is null, or when it reports isDuplicated() and is
			// not == the stored record; otherwise the Equals test below decides.
			setterResult = (_guildInfo == null) || ((_guildInfo.isDuplicated() && !(_guildInfo == this._guildInfo)));
			// An empty field takes any non-null argument; a null argument leaves it null.
			if (this._guildInfo == null)
			{
				if (_guildInfo != null)
				{
					this._guildInfo = _guildInfo;
				}
			}
			else
			{
				// With a record already stored, a null argument clears it, and a non-duplicated
				// argument replaces it only if Equals says they differ, so passing an equal but
				// separate non-duplicated ClientGuildVO keeps the old instance.
				if (setterResult || !this._guildInfo.Equals(_guildInfo))
				{
					this._guildInfo = _guildInfo;
				}
			}
    		return (ClientScoringEntryVO)this;
    	}
		
		public com.alvoria.anno.guild.ClientGuildVO guildInfo 
        {
    		get
    		{
    			return _guildInfo;
    		}
    		set
    		{
    			// The property setter routes through setGuildInfo, so assigning guildInfo follows
    			// the same keep-or-replace rules.
    			setGuildInfo(value);
    		}
    	}
		
    	public ClientScoringEntryVO setPlayerInfo(com.alvoria.anno.trade.PlayerInfoVO _playerInfo) 
		{
    		bool setterResult = false;
			// Same rule as for the guild: a null argument, or a duplicated one that is not == the
			// stored record, always replaces; otherwise Equals decides below.
			setterResult = (_playerInfo == null) || ((_playerInfo.isDuplicated() && !(_playerInfo == this._playerInfo)));
			if (this._playerInfo == null)
			{
				if (_playerInfo != null)
				{
					this._playerInfo = _playerInfo;
				}
			}
			else
			{
				// Here null clears the stored player, and an equal non-duplicated argument keeps
				// the existing instance.
				if (setterResult || !this._playerInfo.Equals(_playerInfo))
				{
					this._playerInfo = _playerInfo;
				}
			}
    		return (ClientScoringEntryVO)this;
    	}
		
		public com.alvoria.anno.trade.PlayerInfoVO playerInfo 
        {
    		get
    		{
    			return _playerInfo;
    		}
    		set
    		{
    			setPlayerInfo(value);
    		}
    	}
		
    	public ClientScoringEntryVO setRank(int _rank) 
		{
    		bool setterResult = false;
			// The field ends equal to the argument either way; the comparison only skips a
			// redundant store.
			if (this._rank != _rank)
			{
				this._rank = _rank;
			}
    		return (ClientScoringEntryVO)this;
    	}
		
		public int rank 
        {
    		get
    		{
    			return _rank;
    		}
    		set
    		{
    			setRank(value);
    		}
    	}
		
    	public ClientScoringEntryVO setValue(double _value) 
		{
    		bool setterResult = false;
			// For doubles, NaN != NaN is true, so a NaN argument is always stored, while 0.0 and
			// -0.0 compare equal, so setting -0.0 over 0.0 keeps 0.0.
			if (this._value != _value)
			{
				this._value = _value;
			}
    		return (ClientScoringEntryVO)this;
    	}
		
		public double value 
        {
    		get
    		{
    			return _value;
    		}
    		set
    		{
    			setValue(value);
    		}
    	}
		
    	public virtual void writeExternal(IDataOutput output) 
		{
    		// Each nested record is written as a presence marker, then its short class identifier,
    		// then a component header when the factory flags that identifier as a component, then
    		// its own writeExternal body; a null record stops after the marker.
    		if (writeNullableObject(_guildInfo, output))
            {
                short classIdentifier = serializationFactory.getClassIdentifier(_guildInfo);
                output.writeShort(classIdentifier);
                if (serializationFactory.isComponent(classIdentifier))
                {
                    ((com.alvoria.anno.component.ComponentVO)(object)_guildInfo).writeComponentHeader(output);
                }
                (_guildInfo as IExternalizable).writeExternal(output);        
            }

    		if (writeNullableObject(_playerInfo, output))
            {
                short classIdentifier = serializationFactory.getClassIdentifier(_playerInfo);
                output.writeShort(classIdentifier);
                if (serializationFactory.isComponent(classIdentifier))
                {
                    ((com.alvoria.anno.component.ComponentVO)(object)_playerInfo).writeComponentHeader(output);
                }
                (_playerInfo as IExternalizable).writeExternal(output);        
            }

    		// Rank and value follow the nested records; readExternal expects exactly this order:
    		// guild, player, rank as int, value as double.
    		output.writeInt(_rank);

    		output.writeDouble(_value);

    	}

    	public virtual void readExternal(IDataInput input) 
		{
    		// Mirrors writeExternal; a false marker skips the block and leaves _guildInfo
    		// untouched, so reading into a reused instance keeps any earlier guild record.
    		if (readNullableObject(input))
            {
                short classIdentifier = input.readShort();
                // Component identifiers go to readComponent, matching the header writeExternal
                // adds for them, and other identifiers go to instantiate; either way the record's
                // own readExternal then reads its body.
                if (serializationFactory.isComponent(classIdentifier))
                {
                    _guildInfo = serializationFactory.readComponent(input, classIdentifier) as com.alvoria.anno.guild.ClientGuildVO;
                }
                else
                {
                    _guildInfo = serializationFactory.instantiate(classIdentifier) as com.alvoria.anno.guild.ClientGuildVO;
                }
                (_guildInfo as IExternalizable).readExternal(input);           
            }

    		if (readNullableObject(input))
            {
                short classIdentifier = input.readShort();
                if (serializationFactory.isComponent(classIdentifier))
                {
                    _playerInfo = serializationFactory.readComponent(input, classIdentifier) as com.alvoria.anno.trade.PlayerInfoVO;
                }
                else
                {
                    _playerInfo = serializationFactory.instantiate(classIdentifier) as com.alvoria.anno.trade.PlayerInfoVO;
                }
                (_playerInfo as IExternalizable).readExternal(input);           
            }

    		_rank = input.readInt();

    		_value = input.readDouble();

    	}

    	public virtual string toString() 
		{
    		// string.Concat turns null records into empty text, so an unset guild shows as
    		// "guildInfo=,".
    		return  string.Concat(
    			"ClientScoringEntryVO [guildInfo=",  _guildInfo,
    			", playerInfo=",  _playerInfo,
    			", rank=",  _rank,
    			", value=",  _value,
    			"]"
    		);
    	}
		
    	public virtual bool equals(object obj)
	    {
	    	// Lowercase alias that forwards to the Equals override below.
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
            // Runtime types must match exactly, so two different subclasses never compare equal
            // even with identical fields.
            if (this.GetType() != obj.GetType())
            {
            	return false;
            }

            BaseClientScoringEntryVO other = (BaseClientScoringEntryVO) obj;

    		// Nested records compare through their own Equals, and two nulls count as equal.
    		if (_guildInfo == null)
    		{
    			if (other._guildInfo != null)
    			{
    				return false;
    			}
    		}
    		else if (!_guildInfo.Equals(other._guildInfo))
    		{
    			return false;
    		}

    		if (_playerInfo == null)
    		{
    			if (other._playerInfo != null)
    			{
    				return false;
    			}
    		}
    		else if (!_playerInfo.Equals(other._playerInfo))
    		{
    			return false;
    		}
    		if (_rank != other._rank)
    		{
    			return false;
    		}
    		// Plain != on doubles means an entry holding a NaN value equals only itself, through
    		// the reference check at the top.
    		if (_value != other._value)
    		{
    			return false;
    		}

            return true;
        }
		
		public override int GetHashCode()
        {
			// Hash built from the simple fields Equals compares (not its lists or nested
			// objects), so equal instances hash alike.
			unchecked
			{
				int result = 17;
				// Example: rank 3 gives 17*31+3 = 530, and the value's hash h is then mixed in as
				// 530*31+h, wrapping freely inside unchecked.
				result = 31 * result + _rank;
				result = 31 * result + _value.GetHashCode();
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
            // The copy is always a ClientScoringEntryVO created by InstantiationUtil, whatever
            // subclass this is, and it is flagged before any values are copied.
            ClientScoringEntryVO duplicate = (ClientScoringEntryVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ClientScoringEntryVO));
    		duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            // Order is fixed: the empty initializeDuplicate hook, then the base fields, then
            // duplicateSubclassValues, which subclasses override to copy their own state onto the
            // same copy.
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

    	protected void duplicateValues(ClientScoringEntryVO duplicate)
        {
    		// Nested records are not shared; the copy receives the results of their duplicate()
    		// calls, and a null record is skipped, leaving the copy's field as instantiated.
    		if (_guildInfo != null)
    		{
    			duplicate._guildInfo = (com.alvoria.anno.guild.ClientGuildVO)_guildInfo.duplicate();
    		}	
    		if (_playerInfo != null)
    		{
    			duplicate._playerInfo = (com.alvoria.anno.trade.PlayerInfoVO)_playerInfo.duplicate();
    		}	
            duplicate._rank = _rank;
            duplicate._value = _value;
        }

        protected void initializeDuplicate(ClientScoringEntryVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(ClientScoringEntryVO duplicate)
        {
        }

        /// <summary>
        /// Gets the type used for serialization
        /// </summary>
        /// <returns>The serialization type</returns>
        public virtual System.Type serializationType()
        {
            // Reports ClientScoringEntryVO rather than this abstract base as the type used for
            // serialization.
            return typeof(ClientScoringEntryVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }

    }
}
