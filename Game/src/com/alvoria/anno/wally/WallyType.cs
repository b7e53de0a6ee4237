using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.wally
{
	/// <summary>
	/// What a wally is on the map: an animation or a building. Enum-like like WallyPosition: the
	/// static instances are the only values, compared by reference; the ordinal travels.
	/// </summary>
	public sealed class WallyType : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<WallyType>
	{
		public static readonly WallyType ANIMATION = new WallyType("ANIMATION", 0);
		public static readonly WallyType BUILDING = new WallyType("BUILDING", 1);

		private static readonly WallyType[] sValues = { ANIMATION, BUILDING };

		private readonly string _name;
		private readonly int _ordinal;

		private WallyType(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public string name
		{
			get { return _name; }
		}

		public int ordinal
		{
			get { return _ordinal; }
		}

		/// <summary>
		/// An unknown ordinal throws ArgumentException.
		/// </summary>
		public static WallyType byOrdinal(int ordinal)
		{
			if (ordinal < 0 || ordinal >= sValues.Length)
			{
				throw new ArgumentException("No WallyType value found for ordinal " + ordinal);
			}
			return sValues[ordinal];
		}

		public bool Equals(WallyType other)
		{
			return other != null && other._ordinal == _ordinal;
		}

		public override string toString()
		{
			return _name;
		}

		public Type serializationType()
		{
			return typeof(WallyType);
		}

		/// <summary>
		/// Each value is a shared singleton, so duplicating returns the same instance.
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
