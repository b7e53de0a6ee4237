/*
 * Defines the two trade route loading directions, goods to ship and goods to island, each with a
 * name, an ordinal and a persistent id. Any of those keys resolves back to the shared constant.
 * The constants are static instances made by a private constructor. A static vector built after
 * them keeps them in ordinal order, and every lookup throws ArgumentException when nothing
 * matches.
 */
using System;
using flash;
using String = System.String;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;

namespace com.alvoria.anno.ship
{
	public class TradeRouteLoadingType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{		
		private readonly String _name;
		
		private readonly int _ordinal;

		/// <summary>
		/// Here the persistent id is the ordinal plus one: MOVE_GOODS_TO_SHIP is ordinal 0 with id
		/// 1, and MOVE_GOODS_TO_ISLAND is ordinal 1 with id 2.
		/// </summary>
		private readonly int __persistId;
		

		//
		// construtor
		//

		private TradeRouteLoadingType(String name, int ordinal, int persistId) : base()
		{
			_name = name;
			_ordinal = ordinal;

			this.__persistId = persistId;
		}

	    
	    //
		// static code
		//

		public static readonly TradeRouteLoadingType MOVE_GOODS_TO_SHIP = new TradeRouteLoadingType("MOVE_GOODS_TO_SHIP", 0, 1);
		public static readonly TradeRouteLoadingType MOVE_GOODS_TO_ISLAND = new TradeRouteLoadingType("MOVE_GOODS_TO_ISLAND", 1, 2);
		
		/// <summary>
		/// Must stay below both constants, because static initializers run in text order.
		/// </summary>
		private static readonly flash.Vector<TradeRouteLoadingType> sEnumValues = makeEnumValues();

		public static TradeRouteLoadingType byOrdinal(int ordinal)
		{
			if (ordinal == TradeRouteLoadingType.MOVE_GOODS_TO_SHIP.ordinal) {
				return TradeRouteLoadingType.MOVE_GOODS_TO_SHIP;
			}
						
			if (ordinal == TradeRouteLoadingType.MOVE_GOODS_TO_ISLAND.ordinal) {
				return TradeRouteLoadingType.MOVE_GOODS_TO_ISLAND;
			}
						

			throw new System.ArgumentException("No TradeRouteLoadingType value found for ordinal " + ordinal);
		}

		public static TradeRouteLoadingType byName(String name)
		{
			// Case-sensitive comparison; a null name throws NullReferenceException here instead of
			// reaching the ArgumentException below.
			if (name.Equals(TradeRouteLoadingType.MOVE_GOODS_TO_SHIP.name))
			{
				return TradeRouteLoadingType.MOVE_GOODS_TO_SHIP;
			}
							
			if (name.Equals(TradeRouteLoadingType.MOVE_GOODS_TO_ISLAND.name))
			{
				return TradeRouteLoadingType.MOVE_GOODS_TO_ISLAND;
			}
							

			throw new System.ArgumentException("No TradeRouteLoadingType value found for name " + name);
		}
		
		
		public static TradeRouteLoadingType byPersistId(int persistId)
		{
			if (persistId == MOVE_GOODS_TO_SHIP.persistId) {
				return MOVE_GOODS_TO_SHIP;
			}
							
			if (persistId == MOVE_GOODS_TO_ISLAND.persistId) {
				return MOVE_GOODS_TO_ISLAND;
			}
							
			
			// Reached for any id other than 1 or 2, for example 0 or 3.
			throw new System.ArgumentException("No TradeRouteLoadingType value found for persistId " + persistId);
		}

		
		private static flash.Vector<TradeRouteLoadingType> makeEnumValues()
		{
			flash.Vector<TradeRouteLoadingType> enumValues = new flash.Vector<TradeRouteLoadingType>(2);

			enumValues[0] = MOVE_GOODS_TO_SHIP;
			enumValues[1] = MOVE_GOODS_TO_ISLAND;
			
			return enumValues;
		}

		public static flash.Vector<TradeRouteLoadingType> values()
		{
			// Hands out the shared vector itself, so callers must not alter it.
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
			return typeof(TradeRouteLoadingType);
		}

		public VODynamicType duplicate()
	    {
		    // Returns itself, so the constants stay unique shared objects.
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
