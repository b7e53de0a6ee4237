/*
 * Describes a need: an id, a need type, a satisfied quota and a vector of
 * PopulationConsumptionDefinitionVO entries, and turns it into and out of a binary stream. The
 * vector starts empty, and neither the setter nor the writer accepts a null vector. Elements
 * inside it may be null and come back as null after a round trip. duplicate copies the vector slot
 * by slot, replacing each non-null element with its own duplicate(). Equals compares the vector
 * element by element, but GetHashCode uses only the three ints.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using flash;
using com.alvoria.anno.consumption;

namespace com.alvoria.anno.consumption
{
	public abstract class BaseNeedDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Creates a NeedDefinitionVO, marks it duplicated, copies the fields below and ends with
		/// the subclass hook.
		/// </summary>
		public virtual VODynamicType duplicate ()
		{
			var duplicate = (NeedDefinitionVO) InstantiationUtil.Instantiate (typeof(NeedDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate (duplicate);
			duplicateValues (duplicate);
			duplicateSubclassValues (duplicate);
			return duplicate;
		}

		protected void duplicateValues (NeedDefinitionVO duplicate)
		{
			duplicate._id = _id;
			duplicate._needType = _needType;
			if (_populationConsumptionDefinitionVOs != null) {
				// Builds a new vector of the same length. Null slots stay null and every other
				// slot holds that element's duplicate. For example, a source of [A, null, B] gives
				// [A', null, B'] with length 3.
				int len = _populationConsumptionDefinitionVOs.length ;
				var src = _populationConsumptionDefinitionVOs ;
				var dst = new Vector<PopulationConsumptionDefinitionVO> (len);
				for (int i = 0; i < len; i++) {
					var element = src[i];
					if (element != null) {
						element = (PopulationConsumptionDefinitionVO)element.duplicate ();
					}
					dst[i] = element;
				}
				duplicate._populationConsumptionDefinitionVOs = dst;
			}
			duplicate._satisfiedQuota = _satisfiedQuota;
		}

		protected void initializeDuplicate (NeedDefinitionVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues (NeedDefinitionVO duplicate)
		{
		}

		public virtual System.Type serializationType ()
		{
			return typeof(NeedDefinitionVO);
		}

		public virtual bool isDuplicated ()
		{
			return duplicated;
		}

		/// <summary>
		/// Set on copies made by duplicate.
		/// </summary>
		protected bool duplicated;

		private int _id;

		private int _needType;

		private int _satisfiedQuota;

		/// <summary>
		/// Starts as an empty vector, so a new instance can be written without first setting the
		/// list.
		/// </summary>
		private Vector<PopulationConsumptionDefinitionVO> _populationConsumptionDefinitionVOs = new Vector<PopulationConsumptionDefinitionVO> ();

		protected static SerializationFactory serializationFactory { 
			get { 
				return SerializationFactory.INSTANCE;
			}
		}

		protected BaseNeedDefinitionVO ()
		{
		}

		public NeedDefinitionVO setId (int _id)
		{
			bool shouldSet = false;
			if (this._id != _id) {
				this._id = _id;
			}
			return (NeedDefinitionVO)this;
		}

		public int id {
			get { return _id; }
			set { setId (value); }
		}

		public NeedDefinitionVO setNeedType (int _needType)
		{
			bool shouldSet = false;
			if (this._needType != _needType) {
				this._needType = _needType;
			}
			return (NeedDefinitionVO)this;
		}

		public int needType {
			get { return _needType; }
			set { setNeedType (value); }
		}

		/// <summary>
		/// The passed vector itself is stored, not a copy, so later edits the caller makes to it
		/// show through here. When the held vector already matches element by element, the new one
		/// is not stored and the old instance stays. For example, holding [A] and passing a
		/// different vector containing [A] keeps the first vector.
		/// </summary>
		public NeedDefinitionVO setPopulationConsumptionDefinitionVOs (Vector<PopulationConsumptionDefinitionVO> _populationConsumptionDefinitionVOs)
		{
			if (_populationConsumptionDefinitionVOs == null) {
				throw new System.ArgumentException ("populationConsumptionDefinitionVOs cannot be null");
			}
			bool shouldSet = false;
			if (this._populationConsumptionDefinitionVOs == null) {
				if (_populationConsumptionDefinitionVOs != null) {
					this._populationConsumptionDefinitionVOs = _populationConsumptionDefinitionVOs;
				}
			} else {
				if (shouldSet || !SerializationUtils.ListElementEquals<PopulationConsumptionDefinitionVO> (this._populationConsumptionDefinitionVOs, _populationConsumptionDefinitionVOs)) {
					this._populationConsumptionDefinitionVOs = _populationConsumptionDefinitionVOs;
				}
			}
			return (NeedDefinitionVO)this;
		}

		public Vector<PopulationConsumptionDefinitionVO> populationConsumptionDefinitionVOs {
			get { return _populationConsumptionDefinitionVOs; }
			set { setPopulationConsumptionDefinitionVOs (value); }
		}

		public NeedDefinitionVO setSatisfiedQuota (int _satisfiedQuota)
		{
			bool shouldSet = false;
			if (this._satisfiedQuota != _satisfiedQuota) {
				this._satisfiedQuota = _satisfiedQuota;
			}
			return (NeedDefinitionVO)this;
		}

		public int satisfiedQuota {
			get { return _satisfiedQuota; }
			set { setSatisfiedQuota (value); }
		}

		/// <summary>
		/// The stream layout is an int id, an int need type and an int count. Then, for each
		/// element, comes a presence marker and, if present, a short class id, a component header
		/// for component ids, and the element body. The int satisfied quota comes last.
		/// readExternal must match this order.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
			if (_populationConsumptionDefinitionVOs == null) {
				throw new System.ArgumentException ("populationConsumptionDefinitionVOs cannot be null");
			}
			output.writeInt (_id);
			output.writeInt (_needType);
			output.writeInt (_populationConsumptionDefinitionVOs == null ? 0 : _populationConsumptionDefinitionVOs.length);
			if (_populationConsumptionDefinitionVOs != null) {
				// A null element writes only its absent marker and no class id, so the reader sees
				// exactly one marker per slot.
				foreach (PopulationConsumptionDefinitionVO _populationConsumptionDefinitionVOsElement in _populationConsumptionDefinitionVOs) {
					if (writeNullableObject (_populationConsumptionDefinitionVOsElement, output)) {
						var _populationConsumptionDefinitionVOsElementClassIdentifier = serializationFactory.getClassIdentifier (_populationConsumptionDefinitionVOsElement);
						output.writeShort (_populationConsumptionDefinitionVOsElementClassIdentifier);
						if (serializationFactory.isComponent (_populationConsumptionDefinitionVOsElementClassIdentifier)) {
							((ComponentVO)(object)_populationConsumptionDefinitionVOsElement).writeComponentHeader (output);
						}
						_populationConsumptionDefinitionVOsElement.writeExternal (output);
					}
				}
			}
			output.writeInt (_satisfiedQuota);
		}

		public virtual void readExternal (IDataInput input)
		{
			_id = input.readInt ();
			_needType = input.readInt ();
			var _populationConsumptionDefinitionVOsLen = input.readInt ();
			// A negative count is rejected before any element is read. A count of 0 yields an
			// empty vector.
			if (_populationConsumptionDefinitionVOsLen < 0) {
				throw new System.ArgumentException ("populationConsumptionDefinitionVOs length cannot be negative");
			}
			// Elements are gathered in a List and copied into a new Vector of the final size only
			// after all are read. An exception partway through therefore leaves the old vector in
			// place.
			var _populationConsumptionDefinitionVOsRead = new System.Collections.Generic.List<PopulationConsumptionDefinitionVO> ();
			for (int _populationConsumptionDefinitionVOsIndex = 0; _populationConsumptionDefinitionVOsIndex < _populationConsumptionDefinitionVOsLen; _populationConsumptionDefinitionVOsIndex++) {
				// Starts as null, so an absent marker adds a null slot and keeps positions aligned
				// with the writer.
				PopulationConsumptionDefinitionVO _populationConsumptionDefinitionVOsElement = null;
				if (readNullableObject (input)) {
					var _populationConsumptionDefinitionVOsElementClassIdentifier = input.readShort ();
					if (serializationFactory.isComponent (_populationConsumptionDefinitionVOsElementClassIdentifier)) {
						_populationConsumptionDefinitionVOsElement = (PopulationConsumptionDefinitionVO)serializationFactory.readComponent (input, _populationConsumptionDefinitionVOsElementClassIdentifier);
					} else {
						_populationConsumptionDefinitionVOsElement = (PopulationConsumptionDefinitionVO)serializationFactory.instantiate (_populationConsumptionDefinitionVOsElementClassIdentifier);
					}
					((IExternalizable)_populationConsumptionDefinitionVOsElement).readExternal (input);
				}
				_populationConsumptionDefinitionVOsRead.Add (_populationConsumptionDefinitionVOsElement);
			}
			_populationConsumptionDefinitionVOs = new Vector<PopulationConsumptionDefinitionVO> (_populationConsumptionDefinitionVOsRead.Count);
			for (int _populationConsumptionDefinitionVOsIndex = 0; _populationConsumptionDefinitionVOsIndex < _populationConsumptionDefinitionVOsRead.Count; _populationConsumptionDefinitionVOsIndex++) {
				_populationConsumptionDefinitionVOs [_populationConsumptionDefinitionVOsIndex] = _populationConsumptionDefinitionVOsRead [_populationConsumptionDefinitionVOsIndex];
			}
			_satisfiedQuota = input.readInt ();
		}

		public virtual string toString ()
		{
			return "NeedDefinitionVO [id=" + _id + ", needType=" + _needType
			+ ", populationConsumptionDefinitionVOs=" + _populationConsumptionDefinitionVOs
			+ ", satisfiedQuota=" + _satisfiedQuota + "]";
		}

		public virtual bool equals (object obj)
		{
			return this.Equals (obj);
		}

		public override bool Equals (object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (this.GetType () != obj.GetType ()) {
				return false;
			}
			var other = (BaseNeedDefinitionVO)obj;
			if (_id != other._id) {
				return false;
			}
			if (_needType != other._needType) {
				return false;
			}
			// A null vector equals only another null vector; otherwise ListElementEquals decides.
			if (_populationConsumptionDefinitionVOs == null) {
				if (other._populationConsumptionDefinitionVOs != null) {
					return false;
				}
			} else {
				if (!SerializationUtils.ListElementEquals<PopulationConsumptionDefinitionVO> (_populationConsumptionDefinitionVOs, other._populationConsumptionDefinitionVOs)) {
					return false;
				}
			}
			if (_satisfiedQuota != other._satisfiedQuota) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares
		/// element by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
			// Example: id 3, need type 1 and satisfied quota 10 give 17*31+3 = 530, then 530*31+1
			// = 16431, then 16431*31+10 = 509371.
			unchecked
			{
				int result = 17;
				result = 31 * result + _id;
				result = 31 * result + _needType;
				result = 31 * result + _satisfiedQuota;
				return result;
			}
		}

		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject (value, output);
		}

		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject (input);
		}

		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject (value, output);
		}

		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject (input);
		}
	}
}
