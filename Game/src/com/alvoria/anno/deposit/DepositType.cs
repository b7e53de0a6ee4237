/*
 * Defines the deposit kinds as a closed set of static instances, each with a name, an ordinal and
 * a persistence id. Lookup by ordinal, name or persistence id checks the instances one by one and
 * throws ArgumentException on no match. values() returns a shared vector indexed by ordinal. The
 * constructor is private and duplicate returns the same object, so instances compare by reference
 * or by ordinal.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.deposit
{
	using Duplicable = com.alvoria.anno.Duplicable;

	public class DepositType : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<DepositType>
	{

		/// <summary>
		/// Every persistId here equals its ordinal, so byPersistId and byOrdinal return the same
		/// instance for the same number; changing one persistId would make them differ.
		/// </summary>
		public static readonly DepositType Undefined = new DepositType("Undefined", 0, /*0*/0);
		public static readonly DepositType Stone = new DepositType("Stone", 1, /*1*/1);
		public static readonly DepositType IronOre = new DepositType("IronOre", 2, /*2*/2);
		public static readonly DepositType Coal = new DepositType("Coal", 3, /*3*/3);
		public static readonly DepositType Salt = new DepositType("Salt", 4, /*4*/4);
		public static readonly DepositType CopperOre = new DepositType("CopperOre", 5, /*5*/5);
		public static readonly DepositType Quartz = new DepositType("Quartz", 6, /*6*/6);
		public static readonly DepositType GoldOre = new DepositType("GoldOre", 7, /*7*/7);
		public static readonly DepositType Furs = new DepositType("Furs", 8, /*8*/8);
		public static readonly DepositType Water = new DepositType("Water", 9, /*9*/9);
		public static readonly DepositType Free = new DepositType("Free", 10, /*10*/10);

		/// <summary>
		/// Returns false for null instead of throwing; otherwise only ordinals are compared.
		/// </summary>
		public bool Equals(DepositType other)
		{
			return other != null && this.ordinal == other.ordinal;
		}
		
		/// <summary>
		/// Accepts 0 to 10; anything else throws ArgumentException.
		/// </summary>
		public static DepositType byOrdinal(int ordinal)
		{
			if(ordinal == Undefined.ordinal)
				return Undefined;
			if(ordinal == Stone.ordinal)
				return Stone;
			if(ordinal == IronOre.ordinal)
				return IronOre;
			if(ordinal == Coal.ordinal)
				return Coal;
			if(ordinal == Salt.ordinal)
				return Salt;
			if(ordinal == CopperOre.ordinal)
				return CopperOre;
			if(ordinal == Quartz.ordinal)
				return Quartz;
			if(ordinal == GoldOre.ordinal)
				return GoldOre;
			if(ordinal == Furs.ordinal)
				return Furs;
			if(ordinal == Water.ordinal)
				return Water;
			if(ordinal == Free.ordinal)
				return Free;
			throw new ArgumentException("No DepositType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Exact, case-sensitive match via string.Equals; a null name throws
		/// NullReferenceException.
		/// </summary>
		public static DepositType byName(System.String name)
		{
			if(name.Equals(Undefined.name))
				return Undefined;
			if(name.Equals(Stone.name))
				return Stone;
			if(name.Equals(IronOre.name))
				return IronOre;
			if(name.Equals(Coal.name))
				return Coal;
			if(name.Equals(Salt.name))
				return Salt;
			if(name.Equals(CopperOre.name))
				return CopperOre;
			if(name.Equals(Quartz.name))
				return Quartz;
			if(name.Equals(GoldOre.name))
				return GoldOre;
			if(name.Equals(Furs.name))
				return Furs;
			if(name.Equals(Water.name))
				return Water;
			if(name.Equals(Free.name))
				return Free;
			throw new ArgumentException("No DepositType value found for name " + name);
		}
		
		/// <summary>
		/// With the current ids, byPersistId(6) returns Quartz, just as byOrdinal(6) does.
		/// </summary>
		public static DepositType byPersistId(int persistId)
		{
			if(persistId == Undefined.persistId)
				return Undefined;
			if(persistId == Stone.persistId)
				return Stone;
			if(persistId == IronOre.persistId)
				return IronOre;
			if(persistId == Coal.persistId)
				return Coal;
			if(persistId == Salt.persistId)
				return Salt;
			if(persistId == CopperOre.persistId)
				return CopperOre;
			if(persistId == Quartz.persistId)
				return Quartz;
			if(persistId == GoldOre.persistId)
				return GoldOre;
			if(persistId == Furs.persistId)
				return Furs;
			if(persistId == Water.persistId)
				return Water;
			if(persistId == Free.persistId)
				return Free;
			throw new ArgumentException("No DepositType value found for persistId " + persistId);
		}

		/// <summary>
		/// Declared after the instances because static initializers run in textual order; placed
		/// above them, the vector would hold nulls.
		/// </summary>
		private static flash.Vector<DepositType> sEnumValues = makeEnumValues();

		private static flash.Vector<DepositType> makeEnumValues()
		{
			// Eleven slots, one per instance, with the index equal to the ordinal.
			flash.Vector<DepositType> values = new flash.Vector<DepositType>(11);
			
			values[0] = Undefined;
			values[1] = Stone;
			values[2] = IronOre;
			values[3] = Coal;
			values[4] = Salt;
			values[5] = CopperOre;
			values[6] = Quartz;
			values[7] = GoldOre;
			values[8] = Furs;
			values[9] = Water;
			values[10] = Free;
			
			return values;
		}
		
		/// <summary>
		/// Hands out the shared vector, so changes made by one caller are seen by all.
		/// </summary>
		public static flash.Vector<DepositType> values()
		{
			return sEnumValues;
		}
		
		public override System.String toString()
		{
			return name;
		}


		public System.String name { get { return _name; } }
		public int ordinal { get { return _ordinal; } }
		public int persistId { get { return __persistId; } }

		private readonly System.String _name;
		private readonly int _ordinal;
		private readonly int __persistId;		
		/// <summary>
		/// Private, so only the static fields above exist.
		/// </summary>
		private DepositType(System.String name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
		
		public Type serializationType()
		{
			return typeof(DepositType);
		}
		
		
		
		/// <summary>
		/// Returns this, so a duplicated value is still the same instance and isDuplicated stays
		/// false.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
		
		public bool isDuplicated()
		{
			return false;
		}
		
		public void writeExternal(IDataOutput output)
		{
		}
		
		public void readExternal(IDataInput input)
		{
		}
	}
}
