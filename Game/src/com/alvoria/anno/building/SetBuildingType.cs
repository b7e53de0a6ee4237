/*
 * Models a closed set of three named, numbered building types as a class with a private
 * constructor, so the only instances are the static fields. Callers look values up by ordinal or
 * name, or list them all in ordinal order.
 */
namespace com.alvoria.anno.building
{
	public class SetBuildingType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		public static readonly SetBuildingType BUILDING = new SetBuildingType("BUILDING", 0);
		public static readonly SetBuildingType BUILDING_FROM_ITEM = new SetBuildingType("BUILDING_FROM_ITEM", 1);
		public static readonly SetBuildingType PRODUCTION_FIELD = new SetBuildingType("PRODUCTION_FIELD", 2);

		/// <summary>
		/// Must stay below the three constants: static initializers run in textual order, so moving
		/// this line earlier would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<SetBuildingType> sEnumValues = makeEnumValues();

		/// <summary>
		/// Checks each constant's ordinal in turn, so any value other than 0, 1 or 2 throws
		/// ArgumentException.
		/// </summary>
		public static SetBuildingType byOrdinal(int ordinal)
		{
			if (ordinal == BUILDING.ordinal)
			{
				return BUILDING;
			}
			if (ordinal == BUILDING_FROM_ITEM.ordinal)
			{
				return BUILDING_FROM_ITEM;
			}
			if (ordinal == PRODUCTION_FIELD.ordinal)
			{
				return PRODUCTION_FIELD;
			}
			throw new System.ArgumentException("No SetBuildingType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Matching is case-sensitive, so "production_field" throws ArgumentException, and a null
		/// name throws on the first Equals call.
		/// </summary>
		public static SetBuildingType byName(string name)
		{
			if (name.Equals(BUILDING.name))
			{
				return BUILDING;
			}
			if (name.Equals(BUILDING_FROM_ITEM.name))
			{
				return BUILDING_FROM_ITEM;
			}
			if (name.Equals(PRODUCTION_FIELD.name))
			{
				return PRODUCTION_FIELD;
			}
			throw new System.ArgumentException("No SetBuildingType value found for name " + name);
		}

		private static flash.Vector<SetBuildingType> makeEnumValues()
		{
			flash.Vector<SetBuildingType> enumValues = new flash.Vector<SetBuildingType>(3);
			enumValues[0] = BUILDING;
			enumValues[1] = BUILDING_FROM_ITEM;
			enumValues[2] = PRODUCTION_FIELD;
			return enumValues;
		}

		public static flash.Vector<SetBuildingType> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		public string name
		{
			get { return _name; }
		}
		private readonly string _name;
		
		public int ordinal
		{
			get { return _ordinal; }
		}
		private readonly int _ordinal;
		
		/// <summary>
		/// Being private, no instances beyond the three constants can exist, so comparing
		/// references is enough to compare values.
		/// </summary>
		private SetBuildingType(string name, int ordinal)
		{
			this._name = name;
			this._ordinal = ordinal;
		}

		public System.Type serializationType()
		{
			return typeof(SetBuildingType);
		}

		/// <summary>
		/// Returning the same instance keeps each constant unique, which is why isDuplicated
		/// reports false.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}

		public bool isDuplicated()
		{
			return false;
		}

		public void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
		}

		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
		}
	}

}
