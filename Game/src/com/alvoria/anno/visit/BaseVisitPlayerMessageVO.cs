/*
 * Carries a visit request of two ints, an island id and a requested zone id, sent over AMF3 as two
 * fixed-size ints. The chained setters, and the properties that call them, store any int, and
 * readExternal assigns the fields straight from the stream. duplicate builds a new
 * VisitPlayerMessageVO marked as a copy and fills it through initializeDuplicate, duplicateValues
 * and duplicateSubclassValues in that order. Equals compares the exact runtime type and both ints,
 * and GetHashCode folds in the two ints.
 */
namespace com.alvoria.anno.visit
{
	using FluorineFx.AMF3;

	using com.alvoria.anno.serialization;

	using VODynamicType = com.alvoria.anno.VODynamicType;
	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;

	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// A request to visit another player's island. It carries only two ints and has no null checks
	/// or dirty tracking.
	/// </summary>
	public abstract class BaseVisitPlayerMessageVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Reads the shared factory instance on every access.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Set only on copies made by duplicate; isDuplicated reports it.
		/// </summary>
		protected bool duplicated = false;

		private int _islandId;

		private int _requestedZoneId;

	
		protected BaseVisitPlayerMessageVO() : base()
		{
		}

		/// <summary>
		/// Returns the concrete VisitPlayerMessageVO for chaining; the cast throws if a subclass
		/// does not derive from it.
		/// </summary>
		public VisitPlayerMessageVO setIslandId(int _islandId)
		{
			bool ensureDirty = false;

			// Any int, zero or negative included, is stored with no range check.
			if (this._islandId != _islandId)
			{
				this._islandId = _islandId;
			}

			return (VisitPlayerMessageVO) this;
		}

		public VisitPlayerMessageVO setRequestedZoneId(int _requestedZoneId)
		{
			bool ensureDirty = false;

			if (this._requestedZoneId != _requestedZoneId)
			{
				this._requestedZoneId = _requestedZoneId;
			}

			return (VisitPlayerMessageVO) this;
		}

		public int islandId
		{
			get
			{
				return this._islandId;
			}
			set
			{
				this.setIslandId(value);
			}
		}

		public int requestedZoneId
		{
			get
			{
				return this._requestedZoneId;
			}
			set
			{
				this.setRequestedZoneId(value);
			}
		}

		/// <summary>
		/// Wire layout is islandId then requestedZoneId, 4 bytes each, so 8 bytes in total.
		/// readExternal must keep the same order.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			output.writeInt(_islandId);
			output.writeInt(_requestedZoneId);
		}

		/// <summary>
		/// Reads the fields in the order writeExternal wrote them; swapping these two lines would
		/// exchange island and zone.
		/// </summary>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			_islandId = input.readInt();
			_requestedZoneId = input.readInt();
		}

		public virtual string toString()
		{
			return "VisitPlayerMessageVO [islandId=" + _islandId + ", requestedZoneId=" + _requestedZoneId + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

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
			// An exact runtime type is required for equality.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			// The cast cannot fail once the runtime types match, and it gives access to the other
			// instance's private fields.
			BaseVisitPlayerMessageVO other = (BaseVisitPlayerMessageVO)obj;
			if (_islandId != other._islandId)
			{
				return false;
			}
			if (_requestedZoneId != other._requestedZoneId)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Example: islandId 5 and requestedZoneId 7 give 17*31+5=532, then 532*31+7=16499;
				// unchecked lets large ids wrap instead of throwing.
				int result = 17;
				result = 31 * result + _islandId;
				result = 31 * result + _requestedZoneId;
				return result;
			}
		}

		/// <summary>
		/// Forwards to SerializationUtils for subclasses that add nullable fields.
		/// </summary>
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(com.alvoria.anno.VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected com.alvoria.anno.VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		public virtual com.alvoria.anno.VODynamicType duplicate()
		{
			// Always creates a VisitPlayerMessageVO; subclasses copy their extra state in
			// duplicateSubclassValues, which runs last.
			VisitPlayerMessageVO copy = (VisitPlayerMessageVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(VisitPlayerMessageVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <summary>
		/// Copies both ints; duplicate calls this after initializeDuplicate and before
		/// duplicateSubclassValues.
		/// </summary>
		protected void duplicateValues(VisitPlayerMessageVO duplicate)
		{
			duplicate._islandId = _islandId;
			duplicate._requestedZoneId = _requestedZoneId;
		}

		protected void initializeDuplicate(VisitPlayerMessageVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(VisitPlayerMessageVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			// Subclasses report VisitPlayerMessageVO unless they override this.
			return typeof(VisitPlayerMessageVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
