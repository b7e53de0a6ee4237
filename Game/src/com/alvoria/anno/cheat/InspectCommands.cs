/*
 * Defines sixteen inspect commands as shared singleton instances, each holding only a name and a
 * zero-based ordinal that matches its slot in values(). byOrdinal and byName map a key back to its
 * instance by testing each constant in declaration order. Both throw ArgumentException when
 * nothing matches. duplicate returns the same object and the externalize methods carry no data, so
 * a duplicated command is still one of these sixteen instances and can be compared by identity.
 */
namespace com.alvoria.anno.cheat {
	
	using System;
	using FluorineFx.AMF3;
	using com.alvoria.anno.serialization;
	
	public class InspectCommands : flash.Object, IExternalizable, Duplicable, VODynamicType {
		private readonly string _name;
		private readonly int _ordinal;
		/// <summary>
		/// Private, so only the static constants below exist. Ordinals must stay unique and run 0
		/// to 15 without gaps, because makeEnumValues puts each constant at the index equal to its
		/// ordinal.
		/// </summary>
		private InspectCommands(String name, int ordinal) {
			_name = name;
			_ordinal = ordinal;
		}
		
		public static readonly InspectCommands NOTHING_TO_DO = new InspectCommands("NOTHING_TO_DO", 0);
		public static readonly InspectCommands SEND_TEXT_MSG = new InspectCommands("SEND_TEXT_MSG", 1);
		public static readonly InspectCommands PERSIST_AND_RELOAD_ZONE = new InspectCommands("PERSIST_AND_RELOAD_ZONE", 2);
		public static readonly InspectCommands INTERSERVER_LIST_VOS = new InspectCommands("INTERSERVER_LIST_VOS", 3);
		public static readonly InspectCommands LIST_TRADES_WITH_FILTERSTRING = new InspectCommands("LIST_TRADES_WITH_FILTERSTRING", 4);
		public static readonly InspectCommands GET_LOGISTIC_INFO = new InspectCommands("GET_LOGISTIC_INFO", 5);
		public static readonly InspectCommands WEAK_CRASH_ZONE = new InspectCommands("WEAK_CRASH_ZONE", 6);
		public static readonly InspectCommands HARD_CRASH_ZONE = new InspectCommands("HARD_CRASH_ZONE", 7);
		public static readonly InspectCommands PLAYER_INFO = new InspectCommands("PLAYER_INFO", 8);
		public static readonly InspectCommands GET_LAYOUT = new InspectCommands("GET_LAYOUT", 9);
		public static readonly InspectCommands SERVER_INFO = new InspectCommands("SERVER_INFO", 10);
		public static readonly InspectCommands EVENT_INFO = new InspectCommands("EVENT_INFO", 11);
		public static readonly InspectCommands ISLAND_INFO = new InspectCommands("ISLAND_INFO", 12);
		public static readonly InspectCommands VISIT_PLAYER = new InspectCommands("VISIT_PLAYER", 13);
		public static readonly InspectCommands ROLL_LOOTTABLE = new InspectCommands("ROLL_LOOTTABLE", 14);
		public static readonly InspectCommands DEBUG_QUEST = new InspectCommands("DEBUG_QUEST", 15);
		/// <summary>
		/// Must come after every constant: static field initializers run top to bottom, so moving
		/// this line up would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<InspectCommands> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// Tests each constant in turn; any value outside 0 to 15, such as 16 or -1, reaches the
		/// ArgumentException at the end.
		/// </summary>
		public static InspectCommands byOrdinal(int ordinal) {
			if (ordinal == NOTHING_TO_DO.ordinal) {
				return InspectCommands.NOTHING_TO_DO;
			}
			if (ordinal == SEND_TEXT_MSG.ordinal) {
				return InspectCommands.SEND_TEXT_MSG;
			}
			if (ordinal == PERSIST_AND_RELOAD_ZONE.ordinal) {
				return InspectCommands.PERSIST_AND_RELOAD_ZONE;
			}
			if (ordinal == INTERSERVER_LIST_VOS.ordinal) {
				return InspectCommands.INTERSERVER_LIST_VOS;
			}
			if (ordinal == LIST_TRADES_WITH_FILTERSTRING.ordinal) {
				return InspectCommands.LIST_TRADES_WITH_FILTERSTRING;
			}
			if (ordinal == GET_LOGISTIC_INFO.ordinal) {
				return InspectCommands.GET_LOGISTIC_INFO;
			}
			if (ordinal == WEAK_CRASH_ZONE.ordinal) {
				return InspectCommands.WEAK_CRASH_ZONE;
			}
			if (ordinal == HARD_CRASH_ZONE.ordinal) {
				return InspectCommands.HARD_CRASH_ZONE;
			}
			if (ordinal == PLAYER_INFO.ordinal) {
				return InspectCommands.PLAYER_INFO;
			}
			if (ordinal == GET_LAYOUT.ordinal) {
				return InspectCommands.GET_LAYOUT;
			}
			if (ordinal == SERVER_INFO.ordinal) {
				return InspectCommands.SERVER_INFO;
			}
			if (ordinal == EVENT_INFO.ordinal) {
				return InspectCommands.EVENT_INFO;
			}
			if (ordinal == ISLAND_INFO.ordinal) {
				return InspectCommands.ISLAND_INFO;
			}
			if (ordinal == VISIT_PLAYER.ordinal) {
				return InspectCommands.VISIT_PLAYER;
			}
			if (ordinal == ROLL_LOOTTABLE.ordinal) {
				return InspectCommands.ROLL_LOOTTABLE;
			}
			if (ordinal == DEBUG_QUEST.ordinal) {
				return InspectCommands.DEBUG_QUEST;
			}
			throw new ArgumentException("No InspectCommands value found for ordinal " + ordinal);
		}
		/// <summary>
		/// Matching uses string.Equals, so it is exact and case-sensitive: "SERVER_INFO" resolves
		/// while "server_info" throws. A null name fails on the first Equals call with
		/// NullReferenceException instead of the ArgumentException.
		/// </summary>
		public static InspectCommands byName(string name) {
			if (name.Equals(InspectCommands.NOTHING_TO_DO.name)) {
				return InspectCommands.NOTHING_TO_DO;
			}
			if (name.Equals(InspectCommands.SEND_TEXT_MSG.name)) {
				return InspectCommands.SEND_TEXT_MSG;
			}
			if (name.Equals(InspectCommands.PERSIST_AND_RELOAD_ZONE.name)) {
				return InspectCommands.PERSIST_AND_RELOAD_ZONE;
			}
			if (name.Equals(InspectCommands.INTERSERVER_LIST_VOS.name)) {
				return InspectCommands.INTERSERVER_LIST_VOS;
			}
			if (name.Equals(InspectCommands.LIST_TRADES_WITH_FILTERSTRING.name)) {
				return InspectCommands.LIST_TRADES_WITH_FILTERSTRING;
			}
			if (name.Equals(InspectCommands.GET_LOGISTIC_INFO.name)) {
				return InspectCommands.GET_LOGISTIC_INFO;
			}
			if (name.Equals(InspectCommands.WEAK_CRASH_ZONE.name)) {
				return InspectCommands.WEAK_CRASH_ZONE;
			}
			if (name.Equals(InspectCommands.HARD_CRASH_ZONE.name)) {
				return InspectCommands.HARD_CRASH_ZONE;
			}
			if (name.Equals(InspectCommands.PLAYER_INFO.name)) {
				return InspectCommands.PLAYER_INFO;
			}
			if (name.Equals(InspectCommands.GET_LAYOUT.name)) {
				return InspectCommands.GET_LAYOUT;
			}
			if (name.Equals(InspectCommands.SERVER_INFO.name)) {
				return InspectCommands.SERVER_INFO;
			}
			if (name.Equals(InspectCommands.EVENT_INFO.name)) {
				return InspectCommands.EVENT_INFO;
			}
			if (name.Equals(InspectCommands.ISLAND_INFO.name)) {
				return InspectCommands.ISLAND_INFO;
			}
			if (name.Equals(InspectCommands.VISIT_PLAYER.name)) {
				return InspectCommands.VISIT_PLAYER;
			}
			if (name.Equals(InspectCommands.ROLL_LOOTTABLE.name)) {
				return InspectCommands.ROLL_LOOTTABLE;
			}
			if (name.Equals(InspectCommands.DEBUG_QUEST.name)) {
				return InspectCommands.DEBUG_QUEST;
			}
			throw new ArgumentException("No InspectCommands value found for name " + name);
		}
		
		/// <summary>
		/// The length of 16 matches the number of constants. A new command needs both a larger
		/// length and its own slot here before values() will list it.
		/// </summary>
		private static flash.Vector<InspectCommands> makeEnumValues() {
			flash.Vector<InspectCommands> enumValues = new flash.Vector<InspectCommands>(16);
			enumValues[0] = NOTHING_TO_DO;
			enumValues[1] = SEND_TEXT_MSG;
			enumValues[2] = PERSIST_AND_RELOAD_ZONE;
			enumValues[3] = INTERSERVER_LIST_VOS;
			enumValues[4] = LIST_TRADES_WITH_FILTERSTRING;
			enumValues[5] = GET_LOGISTIC_INFO;
			enumValues[6] = WEAK_CRASH_ZONE;
			enumValues[7] = HARD_CRASH_ZONE;
			enumValues[8] = PLAYER_INFO;
			enumValues[9] = GET_LAYOUT;
			enumValues[10] = SERVER_INFO;
			enumValues[11] = EVENT_INFO;
			enumValues[12] = ISLAND_INFO;
			enumValues[13] = VISIT_PLAYER;
			enumValues[14] = ROLL_LOOTTABLE;
			enumValues[15] = DEBUG_QUEST;
			return enumValues;
		}
		
		/// <summary>
		/// Returns the one shared vector, not a copy, so any write into it changes what every later
		/// caller gets.
		/// </summary>
		public static flash.Vector<InspectCommands> values() {
			return sEnumValues;
		}
		
		/// <summary>
		/// Returns the constant's name, which byName accepts, so toString output resolves back to
		/// the same instance.
		/// </summary>
		public override string toString() {
			return name;
		}
		
		public string name {
			get { return _name; }
		}
		
		public int ordinal {
			get { return _ordinal; }
		}
		
		public Type serializationType() {
			return typeof(InspectCommands);
		}
		
		/// <summary>
		/// Returns this because each command is a shared singleton; a separate copy would no longer
		/// compare identical to its constant.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		
		/// <summary>
		/// Always false, since duplicate never makes a new object.
		/// </summary>
		public bool isDuplicated() {
			return false;
		}
		
		public void writeExternal(IDataOutput output) {
			// nothing to do
		}
		
		public void readExternal(IDataInput input) {
			// nothing to do
		}
	}
}
