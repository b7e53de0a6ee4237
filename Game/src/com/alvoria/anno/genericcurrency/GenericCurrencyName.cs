/*
 * Models a closed set of four currency names as shared constant instances, each with a name, an
 * ordinal and an XML name. Callers turn a stored ordinal, name or XML name back into its instance
 * through three lookups, which test the constants one by one in ordinal order and throw
 * ArgumentException when none matches. values exposes the same four instances indexed by ordinal.
 * Since each value exists once, duplicate returns the instance itself.
 */
using System;
using flash;

namespace com.alvoria.anno.genericcurrency
{
	public class GenericCurrencyName: flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;

		/// <summary>
		/// Private so the four static fields below remain the only instances.
		/// </summary>
		private GenericCurrencyName(string name, int ordinal, string XMLName)
		{ 
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		public static readonly GenericCurrencyName PLANKS = new GenericCurrencyName("PLANKS", 0, "Planks");
		public static readonly GenericCurrencyName KNOWLEDGEPOINTS = new GenericCurrencyName("KNOWLEDGEPOINTS", 1, "KnowledgePoints");
		public static readonly GenericCurrencyName BLACKBEANS = new GenericCurrencyName("BLACKBEANS", 2, "BlackBeans");
		public static readonly GenericCurrencyName EASTERXP = new GenericCurrencyName("EASTERXP", 3, "EventXP");

		/// <summary>
		/// Declared after the four constants because static initializers run in text order; moved
		/// above them, makeEnumValues would fill the vector with nulls.
		/// </summary>
		private static readonly Vector<GenericCurrencyName> sEnumValues = makeEnumValues();

		/// <summary>
		/// Example: ordinal 2 returns BLACKBEANS, while 4 or -1 matches nothing and throws.
		/// </summary>
		public static GenericCurrencyName byOrdinal(int ordinal)
		{
			if(ordinal==PLANKS.ordinal)
			{
				return PLANKS;
			}
			if(ordinal==KNOWLEDGEPOINTS.ordinal)
			{
				return KNOWLEDGEPOINTS;
			}
			if(ordinal==BLACKBEANS.ordinal)
			{
				return BLACKBEANS;
			}
			if(ordinal==EASTERXP.ordinal)
			{
				return EASTERXP;
			}

			throw new System.ArgumentException("No GenericCurrencyName value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Matching is case-sensitive; a null name throws NullReferenceException from the Equals
		/// call, not the ArgumentException below.
		/// </summary>
		public static GenericCurrencyName byName( string name )
		{
			if(name.Equals(PLANKS.name))
			{
				return PLANKS;
			}
			if(name.Equals(KNOWLEDGEPOINTS.name))
			{
				return KNOWLEDGEPOINTS;
			}
			if(name.Equals(BLACKBEANS.name))
			{
				return BLACKBEANS;
			}
			if(name.Equals(EASTERXP.name))
			{
				return EASTERXP;
			}

			throw new System.ArgumentException("No GenericCurrencyName value found for name " + name);
		}

		/// <summary>
		/// Compares against the XML names rather than the constant names, so passing "PLANKS" here
		/// throws; a null argument fails as in byName.
		/// </summary>
		public static GenericCurrencyName byXMLName( string XMLName )
		{
			if(XMLName.Equals(PLANKS.XMLName))
			{
				return PLANKS;
			}
			if(XMLName.Equals(KNOWLEDGEPOINTS.XMLName))
			{
				return KNOWLEDGEPOINTS;
			}
			if(XMLName.Equals(BLACKBEANS.XMLName))
			{
				return BLACKBEANS;
			}
			if(XMLName.Equals(EASTERXP.XMLName))
			{
				return EASTERXP;
			}

			throw new System.ArgumentException("No GenericCurrencyName value found for XMLName " + XMLName);
		}

		private static Vector<GenericCurrencyName> makeEnumValues()
		{			 
			// Each index equals that constant's ordinal, so values()[c.ordinal] gives back c.
			Vector<GenericCurrencyName> enumValues = new Vector<GenericCurrencyName>(4);
			enumValues[0] = PLANKS;
			enumValues[1] = KNOWLEDGEPOINTS;
			enumValues[2] = BLACKBEANS;
			enumValues[3] = EASTERXP;
			return enumValues;
		}

		public static Vector<GenericCurrencyName> values()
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

		public int ordinal
		{
			get { return _ordinal; }
		}

		public string XMLName
		{
			get { return __xMLName; }
		}

        public Type serializationType()
        {
            return typeof( GenericCurrencyName );
        }

        public VODynamicType duplicate()
        {
            return this;
        }

        public bool isDuplicated()
        {
            return false;
        }

        public void writeExternal( FluorineFx.AMF3.IDataOutput output )
        {
        }

        public void readExternal( FluorineFx.AMF3.IDataInput input )
        {
        }
	}
}
