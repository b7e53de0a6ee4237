/*
 * Defines the two trade route kinds, ONCE and ENDLESS, each with a name, an ordinal and a
 * persistent id. Lookups resolve a shared constant from any of those keys and throw
 * ArgumentException when nothing matches.
 */
using System;
using flash;
using String = System.String;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;

namespace com.alvoria.anno.ship
{
	public class TradeRouteType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{		
		private readonly String _name;
		
		private readonly int _ordinal;

		/// <summary>
		/// ONCE has persistId 1 and ENDLESS has persistId 2. The same number therefore picks
		/// different constants depending on the key: byPersistId(1) gives ONCE, but byOrdinal(1)
		/// gives ENDLESS.
		/// </summary>
		private readonly int __persistId;
		

		//
		// construtor
		//

		private TradeRouteType(String name, int ordinal, int persistId) : base()
		{
			_name = name;
			_ordinal = ordinal;

			this.__persistId = persistId;
		}

	    
	    //
		// static code
		//

		public static readonly TradeRouteType ONCE = new TradeRouteType("ONCE", 0, 1);
		public static readonly TradeRouteType ENDLESS = new TradeRouteType("ENDLESS", 1, 2);
		
		/// <summary>
		/// Must stay below ONCE and ENDLESS, because static initializers run in text order.
		/// </summary>
		private static readonly flash.Vector<TradeRouteType> sEnumValues = makeEnumValues();

		public static TradeRouteType byOrdinal(int ordinal)
		{
			if (ordinal == TradeRouteType.ONCE.ordinal) {
				return TradeRouteType.ONCE;
			}
						
			if (ordinal == TradeRouteType.ENDLESS.ordinal) {
				return TradeRouteType.ENDLESS;
			}
						

			throw new System.ArgumentException("No TradeRouteType value found for ordinal " + ordinal);
		}

		public static TradeRouteType byName(String name)
		{
			// Case-sensitive: "ONCE" matches, but "once" throws.
			if (name.Equals(TradeRouteType.ONCE.name))
			{
				return TradeRouteType.ONCE;
			}
							
			if (name.Equals(TradeRouteType.ENDLESS.name))
			{
				return TradeRouteType.ENDLESS;
			}
							

			throw new System.ArgumentException("No TradeRouteType value found for name " + name);
		}
		
		
		public static TradeRouteType byPersistId(int persistId)
		{
			if (persistId == ONCE.persistId) {
				return ONCE;
			}
							
			if (persistId == ENDLESS.persistId) {
				return ENDLESS;
			}
							
			
			throw new System.ArgumentException("No TradeRouteType value found for persistId " + persistId);
		}

		
		private static flash.Vector<TradeRouteType> makeEnumValues()
		{
			flash.Vector<TradeRouteType> enumValues = new flash.Vector<TradeRouteType>(2);

			enumValues[0] = ONCE;
			enumValues[1] = ENDLESS;
			
			return enumValues;
		}

		public static flash.Vector<TradeRouteType> values()
		{
			// The shared vector is returned directly, so its contents must be left unchanged.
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
		

		public Type serializationType()
		{
			return typeof(TradeRouteType);
		}

		public VODynamicType duplicate()
	    {
		    // Returns itself, because each route kind is a shared singleton.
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
