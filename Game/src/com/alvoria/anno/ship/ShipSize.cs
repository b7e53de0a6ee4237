/*
 * Defines three ship size constants and can resolve any of them from its name, ordinal, persistent
 * id or lowercase XML name. The constants are shared static instances made by a private
 * constructor. A vector built after them lists them in ordinal order. Each lookup tests the three
 * in turn and throws ArgumentException when none matches.
 */
using System;
using flash;
using String = System.String;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;

namespace com.alvoria.anno.ship
{
	public class ShipSize : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{		
		private readonly String _name;
		
		private readonly int _ordinal;

		/// <summary>
		/// Persistent ids run from 1 to 3, while ordinals run from 0 to 2, so the two keys are not
		/// interchangeable. For example, MEDIUM is ordinal 1 but persistId 2.
		/// </summary>
		private readonly int __persistId;
		
		private readonly String __xMLName;

		//
		// construtor
		//

		private ShipSize(String name, int ordinal, int persistId, String XMLName) : base()
		{
			_name = name;
			_ordinal = ordinal;

			this.__persistId = persistId;
			this.__xMLName = XMLName;
		}

	    
	    //
		// static code
		//

		public static readonly ShipSize SMALL = new ShipSize("SMALL", 0, 1, "small");
		public static readonly ShipSize MEDIUM = new ShipSize("MEDIUM", 1, 2, "medium");
		public static readonly ShipSize LARGE = new ShipSize("LARGE", 2, 3, "large");
		
		/// <summary>
		/// Must stay below the constants, because static initializers run in text order and would
		/// otherwise store nulls.
		/// </summary>
		private static readonly flash.Vector<ShipSize> sEnumValues = makeEnumValues();

		public static ShipSize byOrdinal(int ordinal)
		{
			if (ordinal == ShipSize.SMALL.ordinal) {
				return ShipSize.SMALL;
			}
						
			if (ordinal == ShipSize.MEDIUM.ordinal) {
				return ShipSize.MEDIUM;
			}
						
			if (ordinal == ShipSize.LARGE.ordinal) {
				return ShipSize.LARGE;
			}
						

			throw new System.ArgumentException("No ShipSize value found for ordinal " + ordinal);
		}

		public static ShipSize byName(String name)
		{
			if (name.Equals(ShipSize.SMALL.name))
			{
				return ShipSize.SMALL;
			}
							
			if (name.Equals(ShipSize.MEDIUM.name))
			{
				return ShipSize.MEDIUM;
			}
							
			if (name.Equals(ShipSize.LARGE.name))
			{
				return ShipSize.LARGE;
			}
							

			throw new System.ArgumentException("No ShipSize value found for name " + name);
		}
		
		
		/// <summary>
		/// persistId 0 matches nothing, since the ids start at 1, so it reaches the throw.
		/// </summary>
		public static ShipSize byPersistId(int persistId)
		{
			if (persistId == SMALL.persistId) {
				return SMALL;
			}
							
			if (persistId == MEDIUM.persistId) {
				return MEDIUM;
			}
							
			if (persistId == LARGE.persistId) {
				return LARGE;
			}
							
			
			throw new System.ArgumentException("No ShipSize value found for persistId " + persistId);
		}

		public static ShipSize byXMLName(String XMLName)
		{
			// Comparison is case-sensitive: "medium" gives MEDIUM, but "MEDIUM" throws. A null
			// argument fails here with NullReferenceException.
			if (XMLName.Equals(ShipSize.SMALL.XMLName)) {
				return ShipSize.SMALL;
			}
							
			if (XMLName.Equals(ShipSize.MEDIUM.XMLName)) {
				return ShipSize.MEDIUM;
			}
							
			if (XMLName.Equals(ShipSize.LARGE.XMLName)) {
				return ShipSize.LARGE;
			}
							
			
			throw new System.ArgumentException("No ShipSize value found for XMLName " + XMLName);
		}
		
		
		private static flash.Vector<ShipSize> makeEnumValues()
		{
			flash.Vector<ShipSize> enumValues = new flash.Vector<ShipSize>(3);

			enumValues[0] = SMALL;
			enumValues[1] = MEDIUM;
			enumValues[2] = LARGE;
			
			return enumValues;
		}

		public static flash.Vector<ShipSize> values()
		{
			// Returns the shared vector itself, so callers must not change its entries.
			return sEnumValues;
		}

		//
		// object code
		//
		public override String toString()
		{
			return this.name;
		}

		//
		// property access
		//

		public String name { get { return _name; } }
		
		public int ordinal { get { return _ordinal; } }
		
		public int persistId { get { return this.__persistId; } }
		
		public String XMLName { get { return this.__xMLName; } }
		

		public Type serializationType()
		{
			return typeof(ShipSize);
		}

		/// <summary>
		/// Returns itself because each size is a shared singleton.
		/// </summary>
		public VODynamicType duplicate()
	    {
		    return this;
	    }

		public bool isDuplicated() { return false; }

		public void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
		
			
		}

		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			
		}		
	}
}
