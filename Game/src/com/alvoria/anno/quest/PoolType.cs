/*
 * Defines three shared PoolType instances, UNSET, QUEUE and RANDOM. Each holds an upper-case name,
 * an ordinal and a lower-case XML text. Static lookups convert any of these keys back to the one
 * instance. Because the constructor is private, these fields are the complete set and reference
 * equality identifies a value. Lookups throw ArgumentException for anything unrecognised.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class PoolType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private readonly string __xMLName;

		private PoolType(string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		public static readonly PoolType UNSET = new PoolType("UNSET", 0, "unset");

		public static readonly PoolType QUEUE = new PoolType("QUEUE", 1, "queue");

		public static readonly PoolType RANDOM = new PoolType("RANDOM", 2, "random");

		/// <summary>
		/// Depends on the three instance fields above already being initialized, because static
		/// initializers run in textual order.
		/// </summary>
		private static readonly flash.Vector<PoolType> sEnumValues = PoolType.makeEnumValues();

		public static PoolType byOrdinal(int ordinal)
		{
			if (ordinal == PoolType.UNSET.ordinal) 
			{
				return PoolType.UNSET;
			}
			if (ordinal == PoolType.QUEUE.ordinal) 
			{
				return PoolType.QUEUE;
			}
			if (ordinal == PoolType.RANDOM.ordinal) 
			{
				return PoolType.RANDOM;
			}
			throw new ArgumentException("No PoolType value found for ordinal " + ordinal);
		}

		public static PoolType byName(string name)
		{
			if (name.Equals(PoolType.UNSET.name)) 
			{
				return PoolType.UNSET;
			}
			if (name.Equals(PoolType.QUEUE.name)) 
			{
				return PoolType.QUEUE;
			}
			if (name.Equals(PoolType.RANDOM.name)) 
			{
				return PoolType.RANDOM;
			}
			throw new ArgumentException("No PoolType value found for name " + name);
		}

		/// <summary>
		/// Matches the lower-case XML text only: "queue" returns QUEUE, while "QUEUE" throws here
		/// even though byName accepts it.
		/// </summary>
		public static PoolType byXMLName(string XMLName)
		{
			if (XMLName.Equals(PoolType.UNSET.XMLName)) 
			{
				return PoolType.UNSET;
			}
			if (XMLName.Equals(PoolType.QUEUE.XMLName)) 
			{
				return PoolType.QUEUE;
			}
			if (XMLName.Equals(PoolType.RANDOM.XMLName)) 
			{
				return PoolType.RANDOM;
			}
			throw new ArgumentException("No PoolType value found for XMLName " + XMLName);
		}

		private static flash.Vector<PoolType> makeEnumValues()
		{
			flash.Vector<PoolType> a;
			// Entries are written at their ordinals, so the vector index and byOrdinal agree for 0
			// to 2.
			a = new flash.Vector<PoolType>(3);
			a[0] = PoolType.UNSET;
			a[1] = PoolType.QUEUE;
			a[2] = PoolType.RANDOM;
			return a;
		}

		public static flash.Vector<PoolType> values()
		{
			return PoolType.sEnumValues;
		}

		/// <summary>
		/// Returns the upper-case name, not the XML text, so passing toString output to byXMLName
		/// throws.
		/// </summary>
		public override string toString()
		{
			return this.name;
		}

		public string name
		{
			get
			{
				return this._name;
			}
		}

		public int ordinal
		{
			get
			{
				return this._ordinal;
			}
		}

		public string XMLName
		{
			get
			{
				return this.__xMLName;
			}
		}

		public Type serializationType()
		{
			return typeof(PoolType);
		}

		/// <summary>
		/// The shared instance is returned as its own duplicate, and isDuplicated stays false.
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
