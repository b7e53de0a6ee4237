using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring
{
    /// <summary>
    /// Request to find where targetName stands in scoringTable. The answer type above repeats these
    /// two fields after its position. Subclasses must be FindScoringPositionMessageVO.
    /// </summary>
    public abstract class BaseFindScoringPositionMessageVO : IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;

    	private ScoringTable _scoringTable;

    	private string _targetName;

        protected BaseFindScoringPositionMessageVO() {}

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

    	public FindScoringPositionMessageVO setScoringTable(ScoringTable _scoringTable) 
		{
    		// Null is rejected here and again in writeExternal, so a sent request always has both
    		// fields.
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
				if (setterResult || !this._scoringTable.Equals(_scoringTable))
				{
					this._scoringTable = _scoringTable;
				}
			}
    		return (FindScoringPositionMessageVO)this;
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
		
    	public FindScoringPositionMessageVO setTargetName(string _targetName) 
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
				// An equal name keeps the existing string reference.
				if (setterResult || !this._targetName.Equals(_targetName))
				{
					this._targetName = _targetName;
				}
			}
    		return (FindScoringPositionMessageVO)this;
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
    		// Both checks precede writing, so no partial request is emitted.
    		if (_scoringTable == null)
    		{
    			throw new System.ArgumentException("scoringTable cannot be null");
    		}
    		if (_targetName == null)
    		{
    			throw new System.ArgumentException("targetName cannot be null");
    		}

    		// Wire order is table ordinal, then UTF name. This must match readExternal and the
    		// reader on the other side.
    		output.writeInt(_scoringTable.ordinal);

    		output.writeUTF(_targetName);

    	}

    	public virtual void readExternal(IDataInput input) 
		{
    		// The fields are read straight in without the setter null checks. byOrdinal decides
    		// what happens with an unknown ordinal.
    		_scoringTable = ScoringTable.byOrdinal(input.readInt());

    		_targetName = input.readUTF();

    	}

    	public virtual string toString() 
		{
    		return  string.Concat(
    			"FindScoringPositionMessageVO [scoringTable=",  _scoringTable,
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
            // Only the exact same runtime type can be equal.
            if (this.GetType() != obj.GetType())
            {
            	return false;
            }

            BaseFindScoringPositionMessageVO other = (BaseFindScoringPositionMessageVO) obj;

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
            // The copy is always a FindScoringPositionMessageVO and is marked duplicated. Both
            // fields are immutable or shared, so no deep copy is needed.
            FindScoringPositionMessageVO duplicate = (FindScoringPositionMessageVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(FindScoringPositionMessageVO));
    		duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

    	protected void duplicateValues(FindScoringPositionMessageVO duplicate)
        {
            duplicate._scoringTable = _scoringTable;
            duplicate._targetName = _targetName;
        }

        protected void initializeDuplicate(FindScoringPositionMessageVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(FindScoringPositionMessageVO duplicate)
        {
        }

        /// <summary>
        /// Gets the type used for serialization
        /// </summary>
        /// <returns>The serialization type</returns>
        public virtual System.Type serializationType()
        {
            return typeof(FindScoringPositionMessageVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }

    }
}
