/*
 * Provides a fixed set of four console output levels as shared singleton instances, each with a
 * name and an ordinal from 0 to 3. Callers look levels up by ordinal or by name, and an unknown
 * value throws ArgumentException. The levels write and read no data of their own, and duplicate()
 * returns the same instance, so each level exists only once.
 */
namespace com.alvoria.anno.notification
{
	using FluorineFx.AMF3;
	
	using Object = flash.Object;
	using flash;
	public class DOMConsoleOutputType : Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly DOMConsoleOutputType Debug = new DOMConsoleOutputType ("Debug", 0);
		public static readonly DOMConsoleOutputType Info = new DOMConsoleOutputType ("Info", 1);
		public static readonly DOMConsoleOutputType Warn = new DOMConsoleOutputType ("Warn", 2);
		public static readonly DOMConsoleOutputType Error = new DOMConsoleOutputType ("Error", 3);
		/// <summary>
		/// Declared after the four levels because static initializers run in textual order; placed
		/// earlier, makeEnumValues would store null entries.
		/// </summary>
		private static readonly flash.Vector<DOMConsoleOutputType> sEnumValues = makeEnumValues ();

		private readonly string _name;

		private readonly int _ordinal;

		private DOMConsoleOutputType(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public static DOMConsoleOutputType byOrdinal(int ordinal)
		{
			if (ordinal == Debug.ordinal)
			{
				return Debug;
			}
			if (ordinal == Info.ordinal)
			{
				return Info;
			}
			if (ordinal == Warn.ordinal)
			{
				return Warn;
			}
			if (ordinal == Error.ordinal)
			{
				return Error;
			}
			// For example, byOrdinal(4) gets past all four checks and throws.
			throw new System.ArgumentException ("No DOMConsoleOutputType value found for ordinal " + ordinal);
		}

		public static DOMConsoleOutputType byName(string name)
		{
			// Matching is exact and case-sensitive, so "debug" throws; a null name throws
			// NullReferenceException at this call.
			if (name.Equals (Debug.name))
			{
				return Debug;
			}
			if (name.Equals (Info.name))
			{
				return Info;
			}
			if (name.Equals (Warn.name))
			{
				return Warn;
			}
			if (name.Equals (Error.name))
			{
				return Error;
			}
			throw new System.ArgumentException ("No DOMConsoleOutputType value found for name " + name);
		}

		private static flash.Vector<DOMConsoleOutputType> makeEnumValues()
		{
			flash.Vector<DOMConsoleOutputType> enumValues = new flash.Vector<DOMConsoleOutputType> (4);
			enumValues [0] = Debug;
			enumValues [1] = Info;
			enumValues [2] = Warn;
			enumValues [3] = Error;
			return enumValues;
		}

		/// <summary>
		/// Returns the same shared vector on every call rather than a copy, ordered by ordinal.
		/// </summary>
		public static flash.Vector<DOMConsoleOutputType> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		public string name
		{
			get
			{
				return _name;
			}
		}

		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}

		public System.Type serializationType()
		{
			return typeof(DOMConsoleOutputType);
		}

		/// <summary>
		/// Levels are immutable singletons, so the instance itself stands in for a copy and
		/// isDuplicated stays false.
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
