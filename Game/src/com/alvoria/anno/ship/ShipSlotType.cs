/*
 * Defines a closed set of nine ship slot kinds as shared instances. Each carries a name, an
 * ordinal that matches its index in values(), and a numeric persistId. byOrdinal, byName and
 * byPersistId map a key back to its instance by checking each constant in declaration order, and
 * they throw ArgumentException when nothing matches. Equals compares ordinals, duplicate returns
 * the same instance and externalization writes and reads nothing, so the constants behave as
 * identity-stable enum values.
 */
using System;
using System.Linq;
	
namespace com.alvoria.anno.ship
{
	public class ShipSlotType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType, IEquatable<ShipSlotType>
	{  
	
		/// <summary>
		/// Each persistId here is the ordinal plus one, e.g. REPAIR_SLOT has ordinal 5 and
		/// persistId 6. Keep both unique, since the lookups return the first match.
		/// </summary>
		public static readonly ShipSlotType PARKING_SLOT = new ShipSlotType("PARKING_SLOT", 0, 1);
		public static readonly ShipSlotType LOADING_SLOT = new ShipSlotType("LOADING_SLOT", 1, 2);
		public static readonly ShipSlotType LOADING_SLOT_QUEUE = new ShipSlotType("LOADING_SLOT_QUEUE", 2, 3);
		public static readonly ShipSlotType TRADING_SLOT = new ShipSlotType("TRADING_SLOT", 3, 4);
		public static readonly ShipSlotType UNCATEGORIZED_PIER_SLOT = new ShipSlotType("UNCATEGORIZED_PIER_SLOT", 4, 5);
		public static readonly ShipSlotType REPAIR_SLOT = new ShipSlotType("REPAIR_SLOT", 5, 6);
		public static readonly ShipSlotType CLAIMING_SLOT = new ShipSlotType("CLAIMING_SLOT", 6, 7);
		public static readonly ShipSlotType QUEST_SLOT = new ShipSlotType("QUEST_SLOT", 7, 8);
		public static readonly ShipSlotType TEMP_SLOT = new ShipSlotType("TEMP_SLOT", 8, 9);
		
		private readonly String _name;
		private readonly Int32 _ordinal;
		
		private readonly Int32 _persistId;
		
		/// <summary>
		/// Must stay below the constants: static field initializers run in text order, so moving it
		/// up would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<ShipSlotType> sEnumValues = makeEnumValues();
		
		
		/// <summary>
		/// Ordinal comparison only; null is not equal.
		/// </summary>
		public bool Equals(ShipSlotType other)
		{
			// Matches on ordinal alone, so two references to one constant compare equal, and null
			// yields false.
			return other != null && ordinal == other.ordinal;
		}
	
		/// <summary>
		/// For example byOrdinal(3) returns TRADING_SLOT, while 9 or -1 fall through to the
		/// exception.
		/// </summary>
		public static ShipSlotType byOrdinal(int ordinal)
		{
			if (ordinal == PARKING_SLOT.ordinal) {
				return ShipSlotType.PARKING_SLOT;
			}

			if (ordinal == LOADING_SLOT.ordinal) {
				return ShipSlotType.LOADING_SLOT;
			}

			if (ordinal == LOADING_SLOT_QUEUE.ordinal) {
				return ShipSlotType.LOADING_SLOT_QUEUE;
			}

			if (ordinal == TRADING_SLOT.ordinal) {
				return ShipSlotType.TRADING_SLOT;
			}

			if (ordinal == UNCATEGORIZED_PIER_SLOT.ordinal) {
				return ShipSlotType.UNCATEGORIZED_PIER_SLOT;
			}

			if (ordinal == REPAIR_SLOT.ordinal) {
				return ShipSlotType.REPAIR_SLOT;
			}

			if (ordinal == CLAIMING_SLOT.ordinal) {
				return ShipSlotType.CLAIMING_SLOT;
			}

			if (ordinal == QUEST_SLOT.ordinal) {
				return ShipSlotType.QUEST_SLOT;
			}

			if (ordinal == TEMP_SLOT.ordinal) {
				return ShipSlotType.TEMP_SLOT;
			}

			throw new System.ArgumentException("No ShipSlotType value found for ordinal " + ordinal);
		}
	
		/// <summary>
		/// Needs an exact, case-sensitive match against the declared names; a null name throws
		/// NullReferenceException from the Equals call.
		/// </summary>
		public static ShipSlotType byName(string name)
		{
			if(name.Equals(PARKING_SLOT.name))
			{
				return ShipSlotType.PARKING_SLOT;
			}

			if(name.Equals(LOADING_SLOT.name))
			{
				return ShipSlotType.LOADING_SLOT;
			}

			if(name.Equals(LOADING_SLOT_QUEUE.name))
			{
				return ShipSlotType.LOADING_SLOT_QUEUE;
			}

			if(name.Equals(TRADING_SLOT.name))
			{
				return ShipSlotType.TRADING_SLOT;
			}

			if(name.Equals(UNCATEGORIZED_PIER_SLOT.name))
			{
				return ShipSlotType.UNCATEGORIZED_PIER_SLOT;
			}

			if(name.Equals(REPAIR_SLOT.name))
			{
				return ShipSlotType.REPAIR_SLOT;
			}

			if(name.Equals(CLAIMING_SLOT.name))
			{
				return ShipSlotType.CLAIMING_SLOT;
			}

			if(name.Equals(QUEST_SLOT.name))
			{
				return ShipSlotType.QUEST_SLOT;
			}

			if(name.Equals(TEMP_SLOT.name))
			{
				return ShipSlotType.TEMP_SLOT;
			}

			throw new System.ArgumentException("No ShipSlotType value found for name " + name);
		}
	
		/// <summary>
		/// Accepts 1 to 9: byPersistId(1) returns PARKING_SLOT and byPersistId(0) throws.
		/// </summary>
		public static ShipSlotType byPersistId(int persistId)
		{
			if(persistId == PARKING_SLOT.persistId)
			{
				return ShipSlotType.PARKING_SLOT;
			}

			if(persistId == LOADING_SLOT.persistId)
			{
				return ShipSlotType.LOADING_SLOT;
			}

			if(persistId == LOADING_SLOT_QUEUE.persistId)
			{
				return ShipSlotType.LOADING_SLOT_QUEUE;
			}

			if(persistId == TRADING_SLOT.persistId)
			{
				return ShipSlotType.TRADING_SLOT;
			}

			if(persistId == UNCATEGORIZED_PIER_SLOT.persistId)
			{
				return ShipSlotType.UNCATEGORIZED_PIER_SLOT;
			}

			if(persistId == REPAIR_SLOT.persistId)
			{
				return ShipSlotType.REPAIR_SLOT;
			}

			if(persistId == CLAIMING_SLOT.persistId)
			{
				return ShipSlotType.CLAIMING_SLOT;
			}

			if(persistId == QUEST_SLOT.persistId)
			{
				return ShipSlotType.QUEST_SLOT;
			}

			if(persistId == TEMP_SLOT.persistId)
			{
				return ShipSlotType.TEMP_SLOT;
			}

			throw new System.ArgumentException("No ShipSlotType value found for persistId " + persistId);
		}
	
		private static flash.Vector<ShipSlotType> makeEnumValues() {
			// Size and indexes must match the ordinals, so that values()[k].ordinal equals k.
			flash.Vector<ShipSlotType> enumValues = new flash.Vector<ShipSlotType>(9);
			enumValues[0] = PARKING_SLOT;
			enumValues[1] = LOADING_SLOT;
			enumValues[2] = LOADING_SLOT_QUEUE;
			enumValues[3] = TRADING_SLOT;
			enumValues[4] = UNCATEGORIZED_PIER_SLOT;
			enumValues[5] = REPAIR_SLOT;
			enumValues[6] = CLAIMING_SLOT;
			enumValues[7] = QUEST_SLOT;
			enumValues[8] = TEMP_SLOT;
			return enumValues;
		}

		/// <summary>
		/// Returns the cached vector itself rather than a copy, so writing into it changes what
		/// every caller sees.
		/// </summary>
		public static flash.Vector<ShipSlotType> values() {
			return sEnumValues;
		}
	
		/// <summary>
		/// Private, so the nine static fields are the only instances.
		/// </summary>
		private ShipSlotType(  string name, int ordinal, int persistId)
		{
			this._name = name;
			this._ordinal = ordinal;
			this._persistId = persistId;
		}
	
		/// <summary>
		/// Returns the declared name, so byName(x.toString()) yields x again.
		/// </summary>
		public override string toString() {
			return this.name;
		}
		
	
		/**
		 * Returns the name of this type declaration constant, exactly as declared in its enum declaration.<br/>
		 * <br/>
		 * <b>Most programmers should use the <tt>toString</tt> method rather than this method, as the <tt>toString</tt> method may return a more user-friendly name.</b><br/>
		 * This method is designed primarily for use in specialized situations where correctness depends on getting the exact name, which will not vary from release to release. 
		 *
		 * @return the name of this type declaration constant
		 * @tiptext
		 */
		public string name {
			get {return _name;}
		}
		
	
		/**
		 * Returns the ordinal of the type declaration constant.
		 *
		 * @return the ordinal of the type declaration constant
		 * @tiptext
		 */
		public int ordinal {
			get {return _ordinal;}
		}
		
	
		/**
		 * Returns the appropriate persistId of this enum constant.
		 *
		 * @return the persistId of this type declaration constant
		 * @tiptext
		 */
		public int persistId {
			get {return _persistId;}
		}
		
		//--------------------
		// Externalizable interface implementation
		//--------------------
		 
		 public Type serializationType(){ return typeof(ShipSlotType); }
        
        /// <summary>
        /// Instances are shared constants, so duplicating hands back the same object.
        /// </summary>
        public VODynamicType duplicate(){
            return this;
        }
        
        public bool isDuplicated(){
            return false;
        }
        
		/// <summary>
		/// Both externalization methods are empty, so no state is written or read here.
		/// </summary>
		public void writeExternal( FluorineFx.AMF3.IDataOutput output ){}
		
		public void readExternal( FluorineFx.AMF3.IDataInput input ){}
	
	}
}
