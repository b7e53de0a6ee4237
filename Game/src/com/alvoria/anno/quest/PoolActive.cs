/*
 * Defines a closed set of three shared PoolActive instances. Each instance pairs a constant name,
 * a position and the text used for it in XML. Static lookups turn an ordinal, a name or that XML
 * text back into the same instance. The constructor is private, so the three static fields are the
 * only instances and can be compared by reference. Each lookup tests the candidates in declaration
 * order and throws ArgumentException when none match.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class PoolActive : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		/// <summary>
		/// Text that byXMLName compares against; for active and inactive it differs from the name,
		/// being "true" and "false".
		/// </summary>
		private readonly string __xMLName;

		private PoolActive(string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		public static readonly PoolActive active = new PoolActive("active", 0, "true");

		public static readonly PoolActive inactive = new PoolActive("inactive", 1, "false");

		public static readonly PoolActive restart_on_login = new PoolActive("restart_on_login", 2, "restart_on_login");

		/// <summary>
		/// This must stay below the three instance fields. Static initializers run in textual
		/// order, so placing it earlier would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<PoolActive> sEnumValues = PoolActive.makeEnumValues();

		public static PoolActive byOrdinal(int ordinal)
		{
			if (ordinal == PoolActive.active.ordinal) 
			{
				return PoolActive.active;
			}
			if (ordinal == PoolActive.inactive.ordinal) 
			{
				return PoolActive.inactive;
			}
			if (ordinal == PoolActive.restart_on_login.ordinal) 
			{
				return PoolActive.restart_on_login;
			}
			throw new ArgumentException("No PoolActive value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The comparison is case-sensitive through String.Equals, so "Active" throws. A null name
		/// throws NullReferenceException rather than ArgumentException.
		/// </summary>
		public static PoolActive byName(string name)
		{
			if (name.Equals(PoolActive.active.name)) 
			{
				return PoolActive.active;
			}
			if (name.Equals(PoolActive.inactive.name)) 
			{
				return PoolActive.inactive;
			}
			if (name.Equals(PoolActive.restart_on_login.name)) 
			{
				return PoolActive.restart_on_login;
			}
			throw new ArgumentException("No PoolActive value found for name " + name);
		}

		/// <summary>
		/// Only the XML text is compared. For example, "true" returns active and "restart_on_login"
		/// returns restart_on_login, while "active" throws.
		/// </summary>
		public static PoolActive byXMLName(string XMLName)
		{
			if (XMLName.Equals(PoolActive.active.XMLName)) 
			{
				return PoolActive.active;
			}
			if (XMLName.Equals(PoolActive.inactive.XMLName)) 
			{
				return PoolActive.inactive;
			}
			if (XMLName.Equals(PoolActive.restart_on_login.XMLName)) 
			{
				return PoolActive.restart_on_login;
			}
			throw new ArgumentException("No PoolActive value found for XMLName " + XMLName);
		}

		private static flash.Vector<PoolActive> makeEnumValues()
		{
			flash.Vector<PoolActive> a;
			a = new flash.Vector<PoolActive>(3);
			a[0] = PoolActive.active;
			a[1] = PoolActive.inactive;
			a[2] = PoolActive.restart_on_login;
			return a;
		}

		/// <summary>
		/// Returns the shared vector rather than a copy, so writing into it changes what every
		/// later caller sees.
		/// </summary>
		public static flash.Vector<PoolActive> values()
		{
			return PoolActive.sEnumValues;
		}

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
			return typeof(PoolActive);
		}

		/// <summary>
		/// Returns the same instance because the values are immutable and shared; isDuplicated
		/// reports false for the same reason.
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
