/*
 * Base of a population consumption component that adds an active flag, an internal quota value and
 * a consumption definition id to what ComponentVO carries. Its setters change a field only when
 * the value differs and then call setDirtyFlagFor_MODIFIED, so reassigning the current value
 * leaves the component unmarked. Serialization, equality and copying each run the ComponentVO part
 * first and then handle this class's three fields. duplicate returns a new PopulationConsumptionVO
 * marked as duplicated.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.consumption
{
	public abstract class BasePopulationConsumptionVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		#region instance variables
		/// <summary>
		/// Set on copies made by this class's duplicate and returned by its isDuplicated override.
		/// </summary>
		protected bool duplicated;

		private bool _active;
		private int _internalQuotaValue;
		private int _populationConsumptionDefinitionID;
		#endregion

		/// <inheritdoc />
		protected BasePopulationConsumptionVO() { }

		
		/// <summary>
		/// The dirty flag is raised only inside the change branch; for example, calling
		/// setActive(true) twice on an inactive component marks it once.
		/// </summary>
		public PopulationConsumptionVO setActive(bool _active)
		{
			bool forceRepeat=false;
			if (this._active != _active)
			{
				this._active = _active; 
			
				setDirtyFlagFor_MODIFIED();
				
			}
			return (PopulationConsumptionVO) this;
		}

		/// <see cref="active"/>
		public bool active
		{
			get { return _active; }
			set {setActive(value); }
		}

		/// <summary>
		/// Same pattern: no dirty flag when the quota value is unchanged.
		/// </summary>
		public PopulationConsumptionVO setInternalQuotaValue(int _internalQuotaValue)
		{
			bool forceRepeat=false;
			if (this._internalQuotaValue != _internalQuotaValue)
			{
				this._internalQuotaValue = _internalQuotaValue; 
			
				setDirtyFlagFor_MODIFIED();
				
			}
			return (PopulationConsumptionVO) this;
		}

		/// <see cref="internalQuotaValue"/>
		public int internalQuotaValue
		{
			get { return _internalQuotaValue; }
			set {setInternalQuotaValue(value); }
		}

		public PopulationConsumptionVO setPopulationConsumptionDefinitionID(int _populationConsumptionDefinitionID)
		{
			bool forceRepeat=false;
			if (this._populationConsumptionDefinitionID != _populationConsumptionDefinitionID)
			{
				this._populationConsumptionDefinitionID = _populationConsumptionDefinitionID; 
			
				setDirtyFlagFor_MODIFIED();
				
			}
			return (PopulationConsumptionVO) this;
		}

		/// <see cref="populationConsumptionDefinitionID"/>
		public int populationConsumptionDefinitionID
		{
			get { return _populationConsumptionDefinitionID; }
			set {setPopulationConsumptionDefinitionID(value); }
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.writeExternal(FluorineFx.AMF3.IDataOutput)" />
		public override void writeExternal(IDataOutput output)
		{
			// Base fields go first, then one boolean, one byte and one int; readExternal reads
			// them back in exactly that order.
			base.writeExternal(output);
			output.writeBoolean(_active); // Primitive
			// Only the low 8 bits are written; for example, 300 goes out as 44 and -1 goes out as
			// 255.
			output.writeByte((byte) _internalQuotaValue); // Primitive
			output.writeInt(_populationConsumptionDefinitionID); // Primitive
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.readExternal(FluorineFx.AMF3.IDataInput)" />
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_active = input.readBoolean(); // Primitive
			// Masking to 0–255 and then casting to sbyte restores values from -128 to 127; a
			// written 255 comes back as -1. Values outside that range, such as 300, do not survive
			// the round trip.
			_internalQuotaValue = (sbyte) (input.readByte() & 0xFF); // Primitive
			_populationConsumptionDefinitionID = input.readInt(); // Primitive
		}

		public override string toString()
		{
			return "PopulationConsumptionVO [super=" + base.toString() + ", active=" + _active + ", internalQuotaValue=" + _internalQuotaValue + ", populationConsumptionDefinitionID=" + _populationConsumptionDefinitionID + "]";
		}

		public override bool equals(Object obj)
		{
			return Equals(obj);
		}


		/// <summary>
		/// Requires base equality and the same runtime type before comparing the three local
		/// fields.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (!base.Equals(obj))
				return false;

			if (GetType() != obj.GetType())
				return false;

			BasePopulationConsumptionVO other = (BasePopulationConsumptionVO) obj;
			
			if (_active != other._active)
				return false;
			
			if (_internalQuotaValue != other._internalQuotaValue)
				return false;
			
			if (_populationConsumptionDefinitionID != other._populationConsumptionDefinitionID)
				return false;

			return true;
		}

		/// <summary>
		/// Reuses the base hash. Any two objects Equal here have already passed base.Equals, so
		/// equal objects hash alike as long as the base hash follows base equality.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return serialization.SerializationUtils.readDynamicObject(input);
		}

		/// <returns> a copy of this instance </returns>
		/// <seealso cref="VODynamicType.duplicate()" />
		public override VODynamicType duplicate()
		{
			// Always creates PopulationConsumptionVO, and the copy is marked duplicated before any
			// field is copied.
			PopulationConsumptionVO result = (PopulationConsumptionVO) serialization.InstantiationUtil.Instantiate(typeof(PopulationConsumptionVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);
			return result;
		}

		/// <summary>
		/// Chains to the base duplicateValues for the ComponentVO fields, then copies this class's
		/// three values.
		/// </summary>
		protected void duplicateValues(PopulationConsumptionVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._active = this._active;
			duplicate._internalQuotaValue = this._internalQuotaValue;
			duplicate._populationConsumptionDefinitionID = this._populationConsumptionDefinitionID;
		}

		protected void initializeDuplicate(PopulationConsumptionVO duplicate)
		{
		}

		/// <summary>
		/// Empty virtual hook, run last, for fields a further subclass adds.
		/// </summary>
		protected virtual void duplicateSubclassValues(PopulationConsumptionVO duplicate)
		{
		}

		/// <returns> the runtime type of this instance </returns>
		/// <seealso cref="VODynamicType.serializationType()" />
		public override System.Type serializationType()
		{
			// Reports the concrete subclass type, not the abstract base.
			return typeof(PopulationConsumptionVO);
		}

		/// <seealso cref="VODynamicType.isDuplicated()" />
		public override bool isDuplicated()
		{
			return duplicated;
		}
	}

}
