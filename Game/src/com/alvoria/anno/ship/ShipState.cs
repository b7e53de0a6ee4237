/*
 * Defines fourteen ship movement states as shared instances. Each has a name, an ordinal equal to
 * its index in values(), and a persistId. The three static lookups check each constant in
 * declaration order and return the first match or throw ArgumentException. Equality is by ordinal,
 * duplicate returns the same object and externalization reads and writes nothing, so code can
 * treat the fields as fixed enum constants. persistId mostly runs ordinal plus one, with
 * RESET_POSITION as the one exception.
 */
using System;
using System.Linq;
	
namespace com.alvoria.anno.ship
{
	public class ShipState : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType, IEquatable<ShipState>
	{  
	
		/// <summary>
		/// persistIds 1 to 13 follow ordinal plus one, e.g. ON_VOYAGE has ordinal 4 and persistId
		/// 5.
		/// </summary>
		public static readonly ShipState WAITING_AT_HOME_PORT = new ShipState("WAITING_AT_HOME_PORT", 0, 1);
		public static readonly ShipState LEAVING_ISLAND_DIRECTLY = new ShipState("LEAVING_ISLAND_DIRECTLY", 1, 2);
		public static readonly ShipState ENTERING_ISLAND = new ShipState("ENTERING_ISLAND", 2, 3);
		public static readonly ShipState LOADING_GOODS = new ShipState("LOADING_GOODS", 3, 4);
		public static readonly ShipState ON_VOYAGE = new ShipState("ON_VOYAGE", 4, 5);
		public static readonly ShipState TURN_AROUND = new ShipState("TURN_AROUND", 5, 6);
		public static readonly ShipState LEAVING_LOADING_SLOT_PART_1 = new ShipState("LEAVING_LOADING_SLOT_PART_1", 6, 7);
		public static readonly ShipState LEAVING_LOADING_SLOT_PART_2 = new ShipState("LEAVING_LOADING_SLOT_PART_2", 7, 8);
		public static readonly ShipState WAITING_IN_LOADING_QUEUE = new ShipState("WAITING_IN_LOADING_QUEUE", 8, 9);
		public static readonly ShipState ENTER_LOADING_QUEUE = new ShipState("ENTER_LOADING_QUEUE", 9, 10);
		public static readonly ShipState APPROACHING_HABOUR = new ShipState("APPROACHING_HABOUR", 10, 11);
		public static readonly ShipState LEAVING_GARAGE = new ShipState("LEAVING_GARAGE", 11, 12);
		public static readonly ShipState ENTERING_GARAGE = new ShipState("ENTERING_GARAGE", 12, 13);
		/// <summary>
		/// Breaks the pattern with persistId 99, so byPersistId(14) throws while byPersistId(99)
		/// returns this state.
		/// </summary>
		public static readonly ShipState RESET_POSITION = new ShipState("RESET_POSITION", 13, 99);
		
		private readonly String _name;
		private readonly Int32 _ordinal;
		
		/// <summary>
		/// Kept apart from the ordinal because the two differ for RESET_POSITION; do not derive one
		/// from the other.
		/// </summary>
		private readonly Int32 _persistId;
		
		/// <summary>
		/// Has to follow the constants, since static initializers run top to bottom and
		/// makeEnumValues reads them.
		/// </summary>
		private static readonly flash.Vector<ShipState> sEnumValues = makeEnumValues();
		
		
		/// <summary>
		/// Compares ordinals only; since every instance is one of the shared constants, this agrees
		/// with reference identity.
		/// </summary>
		public bool Equals(ShipState other)
		{
			return ordinal == other.ordinal;
		}
	
		/// <summary>
		/// Ordinals run 0 to 13 with no gaps: byOrdinal(13) gives RESET_POSITION and byOrdinal(14)
		/// throws.
		/// </summary>
		public static ShipState byOrdinal(int ordinal)
		{
			if (ordinal == WAITING_AT_HOME_PORT.ordinal) {
				return ShipState.WAITING_AT_HOME_PORT;
			}

			if (ordinal == LEAVING_ISLAND_DIRECTLY.ordinal) {
				return ShipState.LEAVING_ISLAND_DIRECTLY;
			}

			if (ordinal == ENTERING_ISLAND.ordinal) {
				return ShipState.ENTERING_ISLAND;
			}

			if (ordinal == LOADING_GOODS.ordinal) {
				return ShipState.LOADING_GOODS;
			}

			if (ordinal == ON_VOYAGE.ordinal) {
				return ShipState.ON_VOYAGE;
			}

			if (ordinal == TURN_AROUND.ordinal) {
				return ShipState.TURN_AROUND;
			}

			if (ordinal == LEAVING_LOADING_SLOT_PART_1.ordinal) {
				return ShipState.LEAVING_LOADING_SLOT_PART_1;
			}

			if (ordinal == LEAVING_LOADING_SLOT_PART_2.ordinal) {
				return ShipState.LEAVING_LOADING_SLOT_PART_2;
			}

			if (ordinal == WAITING_IN_LOADING_QUEUE.ordinal) {
				return ShipState.WAITING_IN_LOADING_QUEUE;
			}

			if (ordinal == ENTER_LOADING_QUEUE.ordinal) {
				return ShipState.ENTER_LOADING_QUEUE;
			}

			if (ordinal == APPROACHING_HABOUR.ordinal) {
				return ShipState.APPROACHING_HABOUR;
			}

			if (ordinal == LEAVING_GARAGE.ordinal) {
				return ShipState.LEAVING_GARAGE;
			}

			if (ordinal == ENTERING_GARAGE.ordinal) {
				return ShipState.ENTERING_GARAGE;
			}

			if (ordinal == RESET_POSITION.ordinal) {
				return ShipState.RESET_POSITION;
			}

			throw new System.ArgumentException("No ShipState value found for ordinal " + ordinal);
		}
	
		/// <summary>
		/// Needs the exact, case-sensitive declared name. For example "on_voyage" throws
		/// ArgumentException, and a null name throws NullReferenceException.
		/// </summary>
		public static ShipState byName(string name)
		{
			if(name.Equals(WAITING_AT_HOME_PORT.name))
			{
				return ShipState.WAITING_AT_HOME_PORT;
			}

			if(name.Equals(LEAVING_ISLAND_DIRECTLY.name))
			{
				return ShipState.LEAVING_ISLAND_DIRECTLY;
			}

			if(name.Equals(ENTERING_ISLAND.name))
			{
				return ShipState.ENTERING_ISLAND;
			}

			if(name.Equals(LOADING_GOODS.name))
			{
				return ShipState.LOADING_GOODS;
			}

			if(name.Equals(ON_VOYAGE.name))
			{
				return ShipState.ON_VOYAGE;
			}

			if(name.Equals(TURN_AROUND.name))
			{
				return ShipState.TURN_AROUND;
			}

			if(name.Equals(LEAVING_LOADING_SLOT_PART_1.name))
			{
				return ShipState.LEAVING_LOADING_SLOT_PART_1;
			}

			if(name.Equals(LEAVING_LOADING_SLOT_PART_2.name))
			{
				return ShipState.LEAVING_LOADING_SLOT_PART_2;
			}

			if(name.Equals(WAITING_IN_LOADING_QUEUE.name))
			{
				return ShipState.WAITING_IN_LOADING_QUEUE;
			}

			if(name.Equals(ENTER_LOADING_QUEUE.name))
			{
				return ShipState.ENTER_LOADING_QUEUE;
			}

			if(name.Equals(APPROACHING_HABOUR.name))
			{
				return ShipState.APPROACHING_HABOUR;
			}

			if(name.Equals(LEAVING_GARAGE.name))
			{
				return ShipState.LEAVING_GARAGE;
			}

			if(name.Equals(ENTERING_GARAGE.name))
			{
				return ShipState.ENTERING_GARAGE;
			}

			if(name.Equals(RESET_POSITION.name))
			{
				return ShipState.RESET_POSITION;
			}

			throw new System.ArgumentException("No ShipState value found for name " + name);
		}
	
		/// <summary>
		/// Example: byPersistId(5) returns ON_VOYAGE; 0 and 14 to 98 match nothing and throw.
		/// </summary>
		public static ShipState byPersistId(int persistId)
		{
			if(persistId == WAITING_AT_HOME_PORT.persistId)
			{
				return ShipState.WAITING_AT_HOME_PORT;
			}

			if(persistId == LEAVING_ISLAND_DIRECTLY.persistId)
			{
				return ShipState.LEAVING_ISLAND_DIRECTLY;
			}

			if(persistId == ENTERING_ISLAND.persistId)
			{
				return ShipState.ENTERING_ISLAND;
			}

			if(persistId == LOADING_GOODS.persistId)
			{
				return ShipState.LOADING_GOODS;
			}

			if(persistId == ON_VOYAGE.persistId)
			{
				return ShipState.ON_VOYAGE;
			}

			if(persistId == TURN_AROUND.persistId)
			{
				return ShipState.TURN_AROUND;
			}

			if(persistId == LEAVING_LOADING_SLOT_PART_1.persistId)
			{
				return ShipState.LEAVING_LOADING_SLOT_PART_1;
			}

			if(persistId == LEAVING_LOADING_SLOT_PART_2.persistId)
			{
				return ShipState.LEAVING_LOADING_SLOT_PART_2;
			}

			if(persistId == WAITING_IN_LOADING_QUEUE.persistId)
			{
				return ShipState.WAITING_IN_LOADING_QUEUE;
			}

			if(persistId == ENTER_LOADING_QUEUE.persistId)
			{
				return ShipState.ENTER_LOADING_QUEUE;
			}

			if(persistId == APPROACHING_HABOUR.persistId)
			{
				return ShipState.APPROACHING_HABOUR;
			}

			if(persistId == LEAVING_GARAGE.persistId)
			{
				return ShipState.LEAVING_GARAGE;
			}

			if(persistId == ENTERING_GARAGE.persistId)
			{
				return ShipState.ENTERING_GARAGE;
			}

			if(persistId == RESET_POSITION.persistId)
			{
				return ShipState.RESET_POSITION;
			}

			throw new System.ArgumentException("No ShipState value found for persistId " + persistId);
		}
	
		private static flash.Vector<ShipState> makeEnumValues() {
			// Length 14, with each constant at its ordinal. Adding a state means updating this
			// size, the lookups and the vector together.
			flash.Vector<ShipState> enumValues = new flash.Vector<ShipState>(14);
			enumValues[0] = WAITING_AT_HOME_PORT;
			enumValues[1] = LEAVING_ISLAND_DIRECTLY;
			enumValues[2] = ENTERING_ISLAND;
			enumValues[3] = LOADING_GOODS;
			enumValues[4] = ON_VOYAGE;
			enumValues[5] = TURN_AROUND;
			enumValues[6] = LEAVING_LOADING_SLOT_PART_1;
			enumValues[7] = LEAVING_LOADING_SLOT_PART_2;
			enumValues[8] = WAITING_IN_LOADING_QUEUE;
			enumValues[9] = ENTER_LOADING_QUEUE;
			enumValues[10] = APPROACHING_HABOUR;
			enumValues[11] = LEAVING_GARAGE;
			enumValues[12] = ENTERING_GARAGE;
			enumValues[13] = RESET_POSITION;
			return enumValues;
		}

		/// <summary>
		/// Gives out the cached vector, not a copy; changes made through it are seen by every
		/// caller.
		/// </summary>
		public static flash.Vector<ShipState> values() {
			return sEnumValues;
		}
	
		/// <summary>
		/// Private, so only the fourteen fields above ever exist.
		/// </summary>
		private ShipState(  string name, int ordinal, int persistId)
		{
			this._name = name;
			this._ordinal = ordinal;
			this._persistId = persistId;
		}
	
		/// <summary>
		/// Returns the declared name, which byName maps back to this instance.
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
		 
		 public Type serializationType(){ return typeof(ShipState); }
        
        /// <summary>
        /// Shared constants need no copy, so duplicate returns this and isDuplicated reports false.
        /// </summary>
        public VODynamicType duplicate(){
            return this;
        }
        
        public bool isDuplicated(){
            return false;
        }
        
		/// <summary>
		/// Empty on both sides: no fields are written or read during AMF externalization here.
		/// </summary>
		public void writeExternal( FluorineFx.AMF3.IDataOutput output ){}
		
		public void readExternal( FluorineFx.AMF3.IDataInput input ){}
	
	}
}
