using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring
{
    /// <summary>
    /// Answer to a position lookup: the position found for targetName in scoringTable. Subclasses
    /// must be FindScoringPositionAnswerVO.
    /// </summary>
    public abstract class BaseFindScoringPositionAnswerVO : IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;

    	private int _position;

    	private ScoringTable _scoringTable;

    	private string _targetName;

        protected BaseFindScoringPositionAnswerVO() {}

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

    	public FindScoringPositionAnswerVO setPosition(int _position) 
		{
    		bool setterResult = false;
			if (this._position != _position)
			{
				this._position = _position;
			}
    		return (FindScoringPositionAnswerVO)this;
    	}
		
		public int position 
        {
    		get
    		{
    			return _position;
    		}
    		set
    		{
    			setPosition(value);
    		}
    	}
		
    	public FindScoringPositionAnswerVO setScoringTable(ScoringTable _scoringTable) 
		{
    		if (_scoringTable == null)
    		{
    			// scoringTable and targetName reject null both here and before writing. Position
    			// has no range check, so any int, including zero or a negative value, is accepted.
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
				if (setterResult || !this._scoringTable.Equals(_scoringTable))
				{
					this._scoringTable = _scoringTable;
				}
			}
    		return (FindScoringPositionAnswerVO)this;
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
		
    	public FindScoringPositionAnswerVO setTargetName(string _targetName) 
		{
    		if (_targetName == null)
    		{
    			throw new System.ArgumentException("targetName cannot be null");
    		}
    		bool setterResult = false;
			if (this._targetName == null)
			{
				if (_targetName != null)
				{
					this._targetName = _targetName;
				}
			}
			else
			{
				// Strings are compared with ordinal Equals. An equal string keeps the existing
				// reference.
				if (setterResult || !this._targetName.Equals(_targetName))
				{
					this._targetName = _targetName;
				}
			}
    		return (FindScoringPositionAnswerVO)this;
    	}
		
		public string targetName 
        {
    		get
    		{
    			return _targetName;
    		}
    		set
    		{
    			setTargetName(value);
    		}
    	}
		
    	public virtual void writeExternal(IDataOutput output) 
		{
    		// Both checks run before any write, so a failure leaves the output untouched.
    		if (_scoringTable == null)
    		{
    			throw new System.ArgumentException("scoringTable cannot be null");
    		}
    		if (_targetName == null)
    		{
    			throw new System.ArgumentException("targetName cannot be null");
    		}

    		// Wire order is position, table ordinal, then name as a length-prefixed UTF string.
    		// readExternal must mirror this order.
    		output.writeInt(_position);

    		output.writeInt(_scoringTable.ordinal);

    		output.writeUTF(_targetName);

    	}

    	public virtual void readExternal(IDataInput input) 
		{
    		_position = input.readInt();

    		// The table is read by ordinal, so client and server must share the same enum order.
    		_scoringTable = ScoringTable.byOrdinal(input.readInt());

    		// readUTF does not pass through setTargetName, so the null check does not run on data
    		// that is read in.
    		_targetName = input.readUTF();

    	}

    	public virtual string toString() 
		{
    		return  string.Concat(
    			"FindScoringPositionAnswerVO [position=",  _position,
    			", scoringTable=",  _scoringTable,
    			", targetName=",  _targetName,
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
            if (this.GetType() != obj.GetType())
            {
            	return false;
            }

            BaseFindScoringPositionAnswerVO other = (BaseFindScoringPositionAnswerVO) obj;

    		// All three fields must match. The name comparison is case-sensitive.
    		if (_position != other._position)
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

    		if (_targetName == null)
    		{
    			if (other._targetName != null)
    			{
    				return false;
    			}
    		}
    		else if (!_targetName.Equals(other._targetName))
    		{
    			return false;
    		}

            return true;
        }
		
		public override int GetHashCode()
        {
			// Hash built from the same fields Equals compares, so equal instances hash alike.
			unchecked
			{
				int result = 17;
				result = 31 * result + _position;
				result = 31 * result + (_scoringTable == null ? 0 : _scoringTable.GetHashCode());
				result = 31 * result + (_targetName == null ? 0 : _targetName.GetHashCode());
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
            FindScoringPositionAnswerVO duplicate = (FindScoringPositionAnswerVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(FindScoringPositionAnswerVO));
    		duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

    	protected void duplicateValues(FindScoringPositionAnswerVO duplicate)
        {
            // Strings are immutable and the table is shared, so a shallow copy is enough here.
            duplicate._position = _position;
            duplicate._scoringTable = _scoringTable;
            duplicate._targetName = _targetName;
        }

        protected void initializeDuplicate(FindScoringPositionAnswerVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(FindScoringPositionAnswerVO duplicate)
        {
        }

        /// <summary>
        /// Gets the type used for serialization
        /// </summary>
        /// <returns>The serialization type</returns>
        public virtual System.Type serializationType()
        {
            return typeof(FindScoringPositionAnswerVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }

    }
}
