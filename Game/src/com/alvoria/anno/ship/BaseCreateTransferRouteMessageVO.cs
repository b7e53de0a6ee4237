/*
 * Holds a request to set up a transfer route for a ship between two islands: a goods list and an
 * id for each island, a route name, the ship's entity id and a route type. The fluent setters and
 * properties change the fields, and writeExternal and readExternal send them over AMF3 in one
 * fixed order that both methods must keep. Equals and GetHashCode compare the same fields, with
 * the goods lists compared element by element. duplicate builds a fresh
 * CreateTransferRouteMessageVO and deep-copies the goods entries into it.
 */
namespace com.alvoria.anno.ship
{
	using System;

	using FluorineFx;
	using FluorineFx.AMF3;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;

    using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;

	/// <summary>
	/// Every fluent setter and duplicate cast to CreateTransferRouteMessageVO, so the runtime
	/// object must be that class or derive from it, or the cast throws InvalidCastException.
	/// </summary>
	public abstract class BaseCreateTransferRouteMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		
		/// <summary>
		/// Starts as an empty vector rather than null, so a new instance can be serialized once
		/// name and type are set; readExternal replaces it with a new vector.
		/// </summary>
		private flash.Vector<TransportGoodEntryVO> _firstIslandGoods = new flash.Vector<TransportGoodEntryVO>();
		private int _firstIslandId;
		private string _name;
		private flash.Vector<TransportGoodEntryVO> _secondIslandGoods = new flash.Vector<TransportGoodEntryVO>();
		private int _secondIslandId;
		private int _shipEntityId;
		/// <summary>
		/// Null until setType or readExternal runs; writeExternal throws ArgumentException while it
		/// is still null.
		/// </summary>
		private TradeRouteType _type;
		
		/// <summary>
		/// Set to true only by duplicate on the copy it returns; isDuplicated reports it.
		/// </summary>
		protected bool duplicated;
		
		protected BaseCreateTransferRouteMessageVO()
		{
		}
		
		/// <summary>
		/// One shared factory maps each goods entry to a short class id and back, used by both
		/// writeExternal and readExternal.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// A null argument throws ArgumentException. The caller's vector is stored by reference,
		/// not copied, and it is stored only when its elements differ from the current ones under
		/// ListElementEquals.
		/// </summary>
		public CreateTransferRouteMessageVO setFirstIslandGoods( flash.Vector<TransportGoodEntryVO> _firstIslandGoods)
		{
		    if (_firstIslandGoods == null)
		    {
		        throw new System.ArgumentException("firstIslandGoods cannot be null");
		    }		
            
            bool notifyChange = false;

			// Reached only if the field was set to null some other way, since the initializer and
			// this setter never leave it null.
			if (this._firstIslandGoods == null)
			{
				if (_firstIslandGoods != null)
				{
					this._firstIslandGoods = _firstIslandGoods;
				}
			}
			else if ( notifyChange || !SerializationUtils.ListElementEquals(this._firstIslandGoods,_firstIslandGoods))
			{
				this._firstIslandGoods = _firstIslandGoods;
			}
			return (CreateTransferRouteMessageVO) this;
		}
		
		/// <summary>
		/// Assigning through the property goes through the fluent setter, so the same null check
		/// applies.
		/// </summary>
		public flash.Vector<TransportGoodEntryVO> firstIslandGoods
		{
			get { return _firstIslandGoods; }
			set { setFirstIslandGoods(value); }
		}
		/// <summary>
		/// Any int is accepted, including zero and negatives; the field is written only when the
		/// value differs.
		/// </summary>
		public CreateTransferRouteMessageVO setFirstIslandId( int _firstIslandId)
		{	
            
            bool notifyChange = false;

			if (this._firstIslandId != _firstIslandId)
			{
				this._firstIslandId = _firstIslandId;
			}
			return (CreateTransferRouteMessageVO) this;
		}
		
		public int firstIslandId
		{
			get { return _firstIslandId; }
			set { setFirstIslandId(value); }
		}
		/// <summary>
		/// Compares with string.Equals, which is ordinal and case-sensitive, so "Route" and "route"
		/// count as different names.
		/// </summary>
		public CreateTransferRouteMessageVO setName( string _name)
		{
		    if (_name == null)
		    {
		        throw new System.ArgumentException("name cannot be null");
		    }		
            
            bool notifyChange = false;

			if (this._name == null)
			{
				if (_name != null)
				{
					this._name = _name;
				}
			}
			else if ( notifyChange || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (CreateTransferRouteMessageVO) this;
		}
		
		/// <summary>
		/// Assigning null here throws ArgumentException, as setName does.
		/// </summary>
		public string name
		{
			get { return _name; }
			set { setName(value); }
		}
		/// <summary>
		/// Same rules as setFirstIslandGoods: a null argument throws, and a vector with equal
		/// elements leaves the stored reference unchanged.
		/// </summary>
		public CreateTransferRouteMessageVO setSecondIslandGoods( flash.Vector<TransportGoodEntryVO> _secondIslandGoods)
		{
		    if (_secondIslandGoods == null)
		    {
		        throw new System.ArgumentException("secondIslandGoods cannot be null");
		    }		
            
            bool notifyChange = false;

			if (this._secondIslandGoods == null)
			{
				if (_secondIslandGoods != null)
				{
					this._secondIslandGoods = _secondIslandGoods;
				}
			}
			else if ( notifyChange || !SerializationUtils.ListElementEquals(this._secondIslandGoods,_secondIslandGoods))
			{
				this._secondIslandGoods = _secondIslandGoods;
			}
			return (CreateTransferRouteMessageVO) this;
		}
		
		public flash.Vector<TransportGoodEntryVO> secondIslandGoods
		{
			get { return _secondIslandGoods; }
			set { setSecondIslandGoods(value); }
		}
		public CreateTransferRouteMessageVO setSecondIslandId( int _secondIslandId)
		{	
            
            bool notifyChange = false;

			if (this._secondIslandId != _secondIslandId)
			{
				this._secondIslandId = _secondIslandId;
			}
			return (CreateTransferRouteMessageVO) this;
		}
		
		public int secondIslandId
		{
			get { return _secondIslandId; }
			set { setSecondIslandId(value); }
		}
		public CreateTransferRouteMessageVO setShipEntityId( int _shipEntityId)
		{	
            
            bool notifyChange = false;

			if (this._shipEntityId != _shipEntityId)
			{
				this._shipEntityId = _shipEntityId;
			}
			return (CreateTransferRouteMessageVO) this;
		}
		
		public int shipEntityId
		{
			get { return _shipEntityId; }
			set { setShipEntityId(value); }
		}
		/// <summary>
		/// Uses TradeRouteType.Equals to decide whether the stored value changes.
		/// </summary>
		public CreateTransferRouteMessageVO setType( TradeRouteType _type)
		{
		    if (_type == null)
		    {
		        throw new System.ArgumentException("type cannot be null");
		    }		
            
            bool notifyChange = false;

			if (this._type == null)
			{
				if (_type != null)
				{
					this._type = _type;
				}
			}
			else if ( notifyChange || !this._type.Equals(_type))
			{
				this._type = _type;
			}
			return (CreateTransferRouteMessageVO) this;
		}
		
		public TradeRouteType type
		{
			get { return _type; }
			set { setType(value); }
		}

		/// <summary>
		/// All four reference fields are checked before anything is written, so a missing field
		/// throws before any bytes reach the output. The layout is: goods count and entries, first
		/// island id, name, goods count and entries, second island id, ship id, type ordinal.
		/// </summary>
		virtual public void writeExternal(IDataOutput output)
		{
		    if (_firstIslandGoods == null)
		    {
		        throw new System.ArgumentException("firstIslandGoods cannot be null");
		    }

		    if (_name == null)
		    {
		        throw new System.ArgumentException("name cannot be null");
		    }

		    if (_secondIslandGoods == null)
		    {
		        throw new System.ArgumentException("secondIslandGoods cannot be null");
		    }

		    if (_type == null)
		    {
		        throw new System.ArgumentException("type cannot be null");
		    }

		    // An int count comes before the entries so the reader knows how many to read back.
		    output.writeInt(_firstIslandGoods != null ? _firstIslandGoods.length : 0);
		    if (_firstIslandGoods != null)
		    {
		        foreach (TransportGoodEntryVO _firstIslandGoods_element in _firstIslandGoods)
		        {
		            // Each entry starts with a nullable marker; the class id, the optional
		            // component header and the entry's own fields follow only when this returns
		            // true, matching the readNullableObject branch in readExternal.
		            if (writeNullableObject(_firstIslandGoods_element, output))
		            {
		                // The short class id lets the reader create the right concrete type for
		                // this entry.
		                short _firstIslandGoods_classId = serializationFactory.getClassIdentifier(_firstIslandGoods_element);
		                output.writeShort(_firstIslandGoods_classId);
		                // Component classes also carry a header, which readComponent consumes on
		                // the reading side.
		                if (serializationFactory.isComponent(_firstIslandGoods_classId))
		                {
		                    ((ComponentVO) (object) _firstIslandGoods_element).writeComponentHeader(output);
		                }
		                _firstIslandGoods_element.writeExternal(output);
		            }
		        }
		    }
		    output.writeInt(_firstIslandId);
		    output.writeUTF(_name);
		    output.writeInt(_secondIslandGoods != null ? _secondIslandGoods.length : 0);
		    if (_secondIslandGoods != null)
		    {
		        foreach (TransportGoodEntryVO _secondIslandGoods_element in _secondIslandGoods)
		        {
		            if (writeNullableObject(_secondIslandGoods_element, output))
		            {
		                short _secondIslandGoods_classId = serializationFactory.getClassIdentifier(_secondIslandGoods_element);
		                output.writeShort(_secondIslandGoods_classId);
		                if (serializationFactory.isComponent(_secondIslandGoods_classId))
		                {
		                    ((ComponentVO) (object) _secondIslandGoods_element).writeComponentHeader(output);
		                }
		                _secondIslandGoods_element.writeExternal(output);
		            }
		        }
		    }
		    output.writeInt(_secondIslandId);
		    output.writeInt(_shipEntityId);
		    // The type is sent as its ordinal and turned back with TradeRouteType.byOrdinal, so
		    // both ends must agree on the ordinal order.
		    output.writeInt(_type.ordinal);
		}

		/// <summary>
		/// Reads the fields in exactly the order writeExternal writes them; reading any field out
		/// of order shifts every field after it.
		/// </summary>
		virtual public void readExternal(IDataInput input)
		{
		    int _firstIslandGoods_count = input.readInt();
		    // A negative count throws ArgumentException, while a count of zero gives an empty
		    // vector.
		    if (_firstIslandGoods_count < 0)
		    {
		        throw new System.ArgumentException("firstIslandGoods count cannot be negative");
		    }
		    System.Collections.Generic.List<TransportGoodEntryVO> _firstIslandGoods_read = new System.Collections.Generic.List<TransportGoodEntryVO>();
		    for(int i_firstIslandGoods = 0; i_firstIslandGoods < _firstIslandGoods_count; i_firstIslandGoods++)
		    {
		        // When the marker says the entry is absent, null is added, so the entry keeps its
		        // place in the list.
		        TransportGoodEntryVO element_firstIslandGoods = null;
		        if (readNullableObject(input))
		        {
                    short _firstIslandGoods_classId = input.readShort();
                    if (serializationFactory.isComponent(_firstIslandGoods_classId))
                    {
                        // The component path reads the header and builds the object; the
                        // readExternal call after the branch then fills in the entry's own fields.
                        element_firstIslandGoods = (TransportGoodEntryVO) serializationFactory.readComponent(input, _firstIslandGoods_classId);
                    }
                    else
                    {
                        element_firstIslandGoods = (TransportGoodEntryVO) serializationFactory.instantiate(_firstIslandGoods_classId);
                    }
		            element_firstIslandGoods.readExternal(input);
		        }
		        _firstIslandGoods_read.Add(element_firstIslandGoods);
		    }
		    // The list is copied into a vector of the same length, so a count of 3 gives a list of
		    // 3 entries and then a vector of length 3, nulls included.
		    _firstIslandGoods = new flash.Vector<TransportGoodEntryVO>(_firstIslandGoods_read.Count);
		    for(int i_firstIslandGoods = 0; i_firstIslandGoods < _firstIslandGoods_read.Count; i_firstIslandGoods++)
		    {
		        _firstIslandGoods[i_firstIslandGoods] = _firstIslandGoods_read[i_firstIslandGoods];
		    }
		    _firstIslandId = input.readInt();
		    // Reads a UTF string as written by writeUTF on the sending side.
		    _name = input.readUTF();
		    int _secondIslandGoods_count = input.readInt();
		    if (_secondIslandGoods_count < 0)
		    {
		        throw new System.ArgumentException("secondIslandGoods count cannot be negative");
		    }
		    System.Collections.Generic.List<TransportGoodEntryVO> _secondIslandGoods_read = new System.Collections.Generic.List<TransportGoodEntryVO>();
		    for(int i_secondIslandGoods = 0; i_secondIslandGoods < _secondIslandGoods_count; i_secondIslandGoods++)
		    {
		        TransportGoodEntryVO element_secondIslandGoods = null;
		        if (readNullableObject(input))
		        {
                    short _secondIslandGoods_classId = input.readShort();
                    if (serializationFactory.isComponent(_secondIslandGoods_classId))
                    {
                        element_secondIslandGoods = (TransportGoodEntryVO) serializationFactory.readComponent(input, _secondIslandGoods_classId);
                    }
                    else
                    {
                        element_secondIslandGoods = (TransportGoodEntryVO) serializationFactory.instantiate(_secondIslandGoods_classId);
                    }
		            element_secondIslandGoods.readExternal(input);
		        }
		        _secondIslandGoods_read.Add(element_secondIslandGoods);
		    }
		    _secondIslandGoods = new flash.Vector<TransportGoodEntryVO>(_secondIslandGoods_read.Count);
		    for(int i_secondIslandGoods = 0; i_secondIslandGoods < _secondIslandGoods_read.Count; i_secondIslandGoods++)
		    {
		        _secondIslandGoods[i_secondIslandGoods] = _secondIslandGoods_read[i_secondIslandGoods];
		    }
		    _secondIslandId = input.readInt();
		    _shipEntityId = input.readInt();
		    // The int read here is mapped back to a type by TradeRouteType.byOrdinal.
		    _type = TradeRouteType.byOrdinal(input.readInt());
		}

		/// <summary>
		/// The vectors are printed with their own string form, not entry by entry.
		/// </summary>
		virtual public string toString()
		{
		    return "CreateTransferRouteMessageVO [firstIslandGoods=" + _firstIslandGoods 
                + ", firstIslandId=" + _firstIslandId 
                + ", name=" + _name 
                + ", secondIslandGoods=" + _secondIslandGoods 
                + ", secondIslandId=" + _secondIslandId 
                + ", shipEntityId=" + _shipEntityId 
                + ", type=" + _type 
            + "]";
		}

		/// <summary>
		/// Lower-case alias that forwards to Equals, so both names give the same result.
		/// </summary>
		virtual public bool equals(object obj)
		{
		    return Equals(obj);
		}
		
		/// <summary>
		/// Objects are equal only when their runtime types match exactly, so a subclass instance
		/// never equals a CreateTransferRouteMessageVO with the same fields.
		/// </summary>
		override public bool Equals(object obj)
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
		    BaseCreateTransferRouteMessageVO other = (BaseCreateTransferRouteMessageVO) obj;
		    // A null list equals only another null list; otherwise ListElementEquals compares the
		    // entries in order.
		    if (_firstIslandGoods == null)
		    {
		        if (other._firstIslandGoods != null)
		        {
		            return false;
		        }
		    }
            else if (!SerializationUtils.ListElementEquals(_firstIslandGoods,other._firstIslandGoods))
		    {
		        return false;
		    }
		    if (_firstIslandId != other._firstIslandId)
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
		    if (_secondIslandGoods == null)
		    {
		        if (other._secondIslandGoods != null)
		        {
		            return false;
		        }
		    }
            else if (!SerializationUtils.ListElementEquals(_secondIslandGoods,other._secondIslandGoods))
		    {
		        return false;
		    }
		    if (_secondIslandId != other._secondIslandId)
		    {
		        return false;
		    }
		    if (_shipEntityId != other._shipEntityId)
		    {
		        return false;
		    }
		    if (_type == null)
		    {
		        if (other._type != null)
		        {
		            return false;
		        }
		    }
            else if (!_type.Equals(other._type))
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
		        // Example: first island 1, second island 2, ship 3, name and type null:
		        // 17*31+1=528, 528*31=16368, 16368*31+2=507410, 507410*31+3=15729713,
		        // 15729713*31=487621103; unchecked lets larger values wrap instead of throwing.
		        int result = 17;
		        result = 31 * result + _firstIslandId;
		        result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
		        result = 31 * result + _secondIslandId;
		        result = 31 * result + _shipEntityId;
		        result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
		        return result;
		    }
		}

	    /// <summary>
	    /// Thin wrappers around SerializationUtils, so subclasses can use the same nullable-marker
	    /// and dynamic-object encoding as the shared utility.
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
		/// Steps run in a fixed order: create the instance, mark it duplicated, run
		/// initializeDuplicate, copy this class's fields, then let subclasses copy theirs in
		/// duplicateSubclassValues.
		/// </summary>
		virtual public VODynamicType duplicate()
		{
			CreateTransferRouteMessageVO copy = (CreateTransferRouteMessageVO) InstantiationUtil.Instantiate( typeof(CreateTransferRouteMessageVO));
			copy.duplicated = true;
			initializeDuplicate(copy);

			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

    	/// <summary>
    	/// Each non-null goods entry is duplicated and null entries stay null at the same index, so
    	/// the copy shares no entries with the source. Name and type are assigned by reference.
    	/// </summary>
    	protected void duplicateValues(CreateTransferRouteMessageVO duplicate)
		{
			if (_firstIslandGoods != null)
			{
				int _firstIslandGoods_length = _firstIslandGoods.length;
				flash.Vector<TransportGoodEntryVO> _firstIslandGoods_copy = new flash.Vector<TransportGoodEntryVO>(_firstIslandGoods_length);
				for (int i = 0 ; i < _firstIslandGoods_length ; ++i)
				{
					TransportGoodEntryVO _firstIslandGoods_element = _firstIslandGoods[i];
					if(_firstIslandGoods_element != null)
					{
						_firstIslandGoods_element = (TransportGoodEntryVO) _firstIslandGoods_element.duplicate();
					}
					_firstIslandGoods_copy[i] = _firstIslandGoods_element;
				}
				// A null source list skips this block and leaves the copy's list as it was after
				// instantiation.
				duplicate._firstIslandGoods = _firstIslandGoods_copy;
			}

			duplicate._firstIslandId = _firstIslandId;

			duplicate._name = _name;

			if (_secondIslandGoods != null)
			{
				int _secondIslandGoods_length = _secondIslandGoods.length;
				flash.Vector<TransportGoodEntryVO> _secondIslandGoods_copy = new flash.Vector<TransportGoodEntryVO>(_secondIslandGoods_length);
				for (int i = 0 ; i < _secondIslandGoods_length ; ++i)
				{
					TransportGoodEntryVO _secondIslandGoods_element = _secondIslandGoods[i];
					if(_secondIslandGoods_element != null)
					{
						_secondIslandGoods_element = (TransportGoodEntryVO) _secondIslandGoods_element.duplicate();
					}
					_secondIslandGoods_copy[i] = _secondIslandGoods_element;
				}
				duplicate._secondIslandGoods = _secondIslandGoods_copy;
			}

			duplicate._secondIslandId = _secondIslandId;

			duplicate._shipEntityId = _shipEntityId;

			duplicate._type = _type;

        }

		/// <summary>
		/// Empty; it runs before any field is copied.
		/// </summary>
		protected void initializeDuplicate(CreateTransferRouteMessageVO duplicate)
		{
		}
		
		/// <summary>
		/// Virtual hook that runs after all of this class's fields are copied, so an override can
		/// read them on the copy.
		/// </summary>
		virtual protected void duplicateSubclassValues(CreateTransferRouteMessageVO duplicate)
		{
		}

		/// <summary>
		/// Reports CreateTransferRouteMessageVO as the type to serialize, whichever subclass the
		/// instance is.
		/// </summary>
		virtual public System.Type serializationType()
		{
			return typeof(CreateTransferRouteMessageVO);
		}

		/// <summary>
		/// True for objects made by duplicate and false for objects built directly or read from a
		/// stream.
		/// </summary>
		virtual public bool isDuplicated()
		{
			return duplicated;
		}

    }

}
