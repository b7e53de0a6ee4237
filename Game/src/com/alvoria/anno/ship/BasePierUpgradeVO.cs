/*
 * Holds a pier upgrade request as three ints that a caller sets through chaining setters, writes
 * to an AMF3 stream as three 32-bit ints and reads back in the same order. Equals and GetHashCode
 * compare all three values, and duplicate builds a fresh PierUpgradeVO and copies them across. The
 * setters and duplicate cast to PierUpgradeVO, so they only work when the instance is that class
 * or derives from it.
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
	/// Abstract base for a pier upgrade request: a pier building definition id, a pier entity
	/// number and a pier index, all plain ints with no range checks.
	/// </summary>
	public abstract class BasePierUpgradeVO : IExternalizable, Duplicable, VODynamicType
	{
		
		private int _pierBuildingDefintionId;
		private int _pierEntityNr;
		private int _pierIndex;
		
		/// <summary>
		/// Set to true on copies made by duplicate in this class, and read back through
		/// isDuplicated.
		/// </summary>
		protected bool duplicated;
		
		protected BasePierUpgradeVO()
		{
		}
		
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// Assigns only when the value differs, though an equal value leaves the same state either
		/// way; returns this as PierUpgradeVO so calls chain, as in
		/// setPierEntityNr(4).setPierIndex(1).
		/// </summary>
		public PierUpgradeVO setPierBuildingDefintionId( int _pierBuildingDefintionId)
		{	
            
            bool notifyChange = false;

			if (this._pierBuildingDefintionId != _pierBuildingDefintionId)
			{
				this._pierBuildingDefintionId = _pierBuildingDefintionId;
			}
			return (PierUpgradeVO) this;
		}
		
		public int pierBuildingDefintionId
		{
			get { return _pierBuildingDefintionId; }
			set { setPierBuildingDefintionId(value); }
		}
		public PierUpgradeVO setPierEntityNr( int _pierEntityNr)
		{	
            
            bool notifyChange = false;

			if (this._pierEntityNr != _pierEntityNr)
			{
				this._pierEntityNr = _pierEntityNr;
			}
			return (PierUpgradeVO) this;
		}
		
		public int pierEntityNr
		{
			get { return _pierEntityNr; }
			set { setPierEntityNr(value); }
		}
		public PierUpgradeVO setPierIndex( int _pierIndex)
		{	
            
            bool notifyChange = false;

			if (this._pierIndex != _pierIndex)
			{
				this._pierIndex = _pierIndex;
			}
			return (PierUpgradeVO) this;
		}
		
		public int pierIndex
		{
			get { return _pierIndex; }
			set { setPierIndex(value); }
		}

		/// <summary>
		/// Three ints in this fixed order; readExternal reads them back the same way, so the order
		/// must not change.
		/// </summary>
		virtual public void writeExternal(IDataOutput output)
		{
		    // Each writeInt puts out four bytes, so the body of this message is twelve bytes.
		    output.writeInt(_pierBuildingDefintionId);
		    output.writeInt(_pierEntityNr);
		    output.writeInt(_pierIndex);
		}

		virtual public void readExternal(IDataInput input)
		{
		    // No range check is made and any int read is stored as is; an exception from input
		    // partway leaves the fields read before it already overwritten.
		    _pierBuildingDefintionId = input.readInt();
		    _pierEntityNr = input.readInt();
		    _pierIndex = input.readInt();
		}

		virtual public string toString()
		{
		    return "PierUpgradeVO [pierBuildingDefintionId=" + _pierBuildingDefintionId 
                + ", pierEntityNr=" + _pierEntityNr 
                + ", pierIndex=" + _pierIndex 
            + "]";
		}

		virtual public bool equals(object obj)
		{
		    return Equals(obj);
		}
		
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
		    // Exact runtime type must match for two instances to be equal.
		    if (this.GetType() != obj.GetType())
		    {
		        return false;
		    }
		    // The cast cannot fail because the runtime types already match; the three ints are
		    // then compared one by one, and the first mismatch returns false.
		    BasePierUpgradeVO other = (BasePierUpgradeVO) obj;
		    if (_pierBuildingDefintionId != other._pierBuildingDefintionId)
		    {
		        return false;
		    }
		    if (_pierEntityNr != other._pierEntityNr)
		    {
		        return false;
		    }
		    if (_pierIndex != other._pierIndex)
		    {
		        return false;
		    }
		    return true;
		}

		/// <summary>
		/// Value-based hash over the same fields Equals compares; equal instances hash the same.
		/// </summary>
		public override int GetHashCode()
		{
		    unchecked
		    {
		        int result = 17;
		        // For ids 1, 2 and 3 this gives 17*31+1 = 528, then 528*31+2 = 16370, then
		        // 16370*31+3 = 507473; unchecked lets large values wrap instead of throwing.
		        result = result * 31 + _pierBuildingDefintionId;
		        result = result * 31 + _pierEntityNr;
		        result = result * 31 + _pierIndex;
		        return result;
		    }
		}

	    protected bool writeNullableObject(object value, IDataOutput output)
        {
            // These helpers only pass through to SerializationUtils and return its result.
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
		/// Every field is a value type, so copying the fields gives a full independent copy, always
		/// of type PierUpgradeVO.
		/// </summary>
		virtual public VODynamicType duplicate()
		{
			PierUpgradeVO copy = (PierUpgradeVO) InstantiationUtil.Instantiate( typeof(PierUpgradeVO));
			// The copy is flagged before any values go in, then initializeDuplicate (empty here),
			// the base field copy and the virtual subclass hook run in that order.
			copy.duplicated = true;
			initializeDuplicate(copy);

			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

    	protected void duplicateValues(PierUpgradeVO duplicate)
		{
			duplicate._pierBuildingDefintionId = _pierBuildingDefintionId;

			duplicate._pierEntityNr = _pierEntityNr;

			duplicate._pierIndex = _pierIndex;

        }

		protected void initializeDuplicate(PierUpgradeVO duplicate)
		{
		}
		
		virtual protected void duplicateSubclassValues(PierUpgradeVO duplicate)
		{
		}

		virtual public System.Type serializationType()
		{
			// Reports PierUpgradeVO whatever the runtime class of the instance.
			return typeof(PierUpgradeVO);
		}

		virtual public bool isDuplicated()
		{
			return duplicated;
		}

    }

}
