/*
 * Defines a closed set of thirty server-to-client notification kinds as shared static instances,
 * each holding a name, an ordinal and a clusterDistributed flag. Callers turn wire data back into
 * an instance through byOrdinal, byName or byClusterDistributed. Each of these scans the static
 * fields in declaration order and throws ArgumentException when nothing matches. values() hands
 * out one vector built when the type is initialized, and that vector lines up index with ordinal.
 * Because each kind exists exactly once, duplication returns the same object and externalization
 * moves no bytes, so identity and ordinal comparison agree for every value.
 */
using System;
using FluorineFx.AMF3;

using com.alvoria.anno.nlib;
using com.alvoria.anno;

namespace com.alvoria.anno.notification
{	
	/// <summary>
	/// Enum-style class of server-to-client message kinds. Each value has a unique name and ordinal
	/// and a clusterDistributed flag of 0 or 1. The private constructor limits the set to the
	/// static fields below.
	/// </summary>
	public class ServerToClientNotification : flash.Object , IExternalizable , Duplicable , VODynamicType , IEquatable<ServerToClientNotification>
	{		
		/// <summary>
		/// Returned unchanged by both toString and name. byName matches against this exact string,
		/// so a value's name always turns back into the same instance.
		/// </summary>
		private readonly string _name;
		/// <summary>
		/// Serves as the identity of a value. Equals compares only this, and the ordinal is also
		/// the index of the value inside the vector returned by values().
		/// </summary>
		private readonly int    _ordinal;
		/// <summary>
		/// Holds 0 or 1 for each declared value. Eight of the thirty carry 1 and the other
		/// twenty-two carry 0. It is read only through the clusterDistributed property.
		/// </summary>
		private readonly int	__clusterDistributed;
		/// <summary>
		/// Nothing here checks for a repeated name or ordinal. Keeping them unique depends entirely
		/// on the field declarations below.
		/// </summary>
		private ServerToClientNotification(string name , int ordinal , int clusterDistributed)
		{
			// The field is readonly, so the name fixed here cannot change after construction.
			_name   = name;
			_ordinal = ordinal;
			
			// The flag is stored as given, and no range check holds it to 0 or 1.
			__clusterDistributed = clusterDistributed;
		}
		
		/// <summary>
		/// Equality is by ordinal alone, so two values are equal exactly when their ordinals match.
		/// </summary>
		public bool Equals(ServerToClientNotification other)
		{
			// A null argument yields false rather than throwing. For example,
			// byOrdinal(5).Equals(NEW_TRADE_LIST) is true because both have ordinal 5.
			return other != null && (this.ordinal == other.ordinal);
		}
		
		/// <summary>
		/// Ordinals must stay 0..29 with no gaps, because makeEnumValues stores each value at the
		/// index equal to its ordinal.
		/// </summary>
		public static readonly ServerToClientNotification SEND_TRANSPORTER           = new ServerToClientNotification("SEND_TRANSPORTER", 0 , 1);
		/// <summary>
		/// ALERT_MSG is the first value in declaration order with flag 0, so
		/// byClusterDistributed(0) stops here.
		/// </summary>
		public static readonly ServerToClientNotification ALERT_MSG                      = new ServerToClientNotification("ALERT_MSG", 1 , 0);
		public static readonly ServerToClientNotification ONSCREEN_MSG                 = new ServerToClientNotification("ONSCREEN_MSG", 2 , 0);
		public static readonly ServerToClientNotification AVATAR_CHANGE                  = new ServerToClientNotification("AVATAR_CHANGE", 3 , 0);
		public static readonly ServerToClientNotification DOMCONSOLE_OUTPUT      = new ServerToClientNotification("DOMCONSOLE_OUTPUT", 4 , 0);
		public static readonly ServerToClientNotification NEW_TRADE_LIST               = new ServerToClientNotification("NEW_TRADE_LIST", 5 , 0);
		public static readonly ServerToClientNotification NEW_OWN_TRADE_LIST         = new ServerToClientNotification("NEW_OWN_TRADE_LIST", 6 , 0);
		public static readonly ServerToClientNotification MAIL_LOADED_MAILBOX    = new ServerToClientNotification("MAIL_LOADED_MAILBOX", 7 , 0);
		/// <summary>
		/// DELTA_GOODS_UPDATE is the second value with flag 1. byClusterDistributed(1) never
		/// returns it, because SEND_TRANSPORTER matches first.
		/// </summary>
		public static readonly ServerToClientNotification DELTA_GOODS_UPDATE      = new ServerToClientNotification("DELTA_GOODS_UPDATE", 8 , 1);
		public static readonly ServerToClientNotification UPDATE_GOODS_CONTAINER_FOR_ISLAND = new ServerToClientNotification("UPDATE_GOODS_CONTAINER_FOR_ISLAND", 9 , 1);
		public static readonly ServerToClientNotification ITEM_APPLIED_ON_NPC_BUILDING = new ServerToClientNotification("ITEM_APPLIED_ON_NPC_BUILDING", 10 , 0);
		public static readonly ServerToClientNotification DYNAMICADVISOR_TRIGGER_SOLVED = new ServerToClientNotification("DYNAMICADVISOR_TRIGGER_SOLVED", 11 , 0);
		public static readonly ServerToClientNotification UPDATE_BLOCKING_GRID   = new ServerToClientNotification("UPDATE_BLOCKING_GRID", 12 , 1);
		public static readonly ServerToClientNotification ZONE_LAYOUT            = new ServerToClientNotification("ZONE_LAYOUT", 13 , 0);
		public static readonly ServerToClientNotification BUILD_BUILDING_RESULT  = new ServerToClientNotification("BUILD_BUILDING_RESULT", 14 , 1);
		public static readonly ServerToClientNotification PLAYER_GUILD           = new ServerToClientNotification("PLAYER_GUILD", 15 , 0);
		public static readonly ServerToClientNotification PLAYER_GUILD_MEMBER    = new ServerToClientNotification("PLAYER_GUILD_MEMBER", 16 , 0);
		public static readonly ServerToClientNotification ISLAND_INVALID         = new ServerToClientNotification("ISLAND_INVALID", 17 , 1);
		public static readonly ServerToClientNotification NOT_ENOUGH_SHIP_POINT  = new ServerToClientNotification("NOT_ENOUGH_SHIP_POINT", 18 , 0);
		public static readonly ServerToClientNotification CHANGE_ISLAND          = new ServerToClientNotification("CHANGE_ISLAND", 19 , 1);
		public static readonly ServerToClientNotification VISITED_ZONE_IDLE      = new ServerToClientNotification("VISITED_ZONE_IDLE", 20 , 0);
		public static readonly ServerToClientNotification HAUNTED_HOUSE_ANIMATION = new ServerToClientNotification("HAUNTED_HOUSE_ANIMATION", 21 , 1);
		public static readonly ServerToClientNotification GOODS_FLYOUT           = new ServerToClientNotification("GOODS_FLYOUT", 22 , 0);
		public static readonly ServerToClientNotification GOODS_FLY_UP           = new ServerToClientNotification("GOODS_FLY_UP", 23 , 0);
		public static readonly ServerToClientNotification STORAGE_FULL           = new ServerToClientNotification("STORAGE_FULL", 24 , 0);
		public static readonly ServerToClientNotification SHOW_ON_SCREEN_CHAPTER_TEXT = new ServerToClientNotification("SHOW_ON_SCREEN_CHAPTER_TEXT", 25 , 0);
		public static readonly ServerToClientNotification SHIP_CREATED           = new ServerToClientNotification("SHIP_CREATED", 26 , 0);
		public static readonly ServerToClientNotification QUEST_FLYOUT           = new ServerToClientNotification("QUEST_FLYOUT", 27 , 0);
		public static readonly ServerToClientNotification ICON_STREAM_ORDER      = new ServerToClientNotification("ICON_STREAM_ORDER", 28 , 0);
		/// <summary>
		/// The lookup methods and makeEnumValues do not derive anything from these fields. A new
		/// value therefore needs ordinal 30, a branch in byOrdinal, byName and
		/// byClusterDistributed, a slot in makeEnumValues, and a vector size of 31.
		/// </summary>
		public static readonly ServerToClientNotification PLAYER_VISIT_ERROR     = new ServerToClientNotification("PLAYER_VISIT_ERROR", 29 , 0);

		/// <summary>
		/// This runs after all the value fields above it, because static initializers run in
		/// textual order. Moving it above them would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<ServerToClientNotification> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// Inverse of ordinal. Any value outside 0..29 throws ArgumentException instead of
		/// returning null.
		/// </summary>
		public static ServerToClientNotification byOrdinal(int ordinal)
		{
			// The ordinals are checked one by one in declaration order. For example, byOrdinal(29)
			// makes thirty comparisons before it returns PLAYER_VISIT_ERROR.
			if((ordinal == SEND_TRANSPORTER.ordinal))
			{
				return SEND_TRANSPORTER;
			}
			if((ordinal == ALERT_MSG.ordinal))
			{
				return ALERT_MSG;
			}
			if((ordinal == ONSCREEN_MSG.ordinal))
			{
				return ONSCREEN_MSG;
			}
			if((ordinal == AVATAR_CHANGE.ordinal))
			{
				return AVATAR_CHANGE;
			}
			if((ordinal == DOMCONSOLE_OUTPUT.ordinal))
			{
				return DOMCONSOLE_OUTPUT;
			}
			if((ordinal == NEW_TRADE_LIST.ordinal))
			{
				return NEW_TRADE_LIST;
			}
			if((ordinal == NEW_OWN_TRADE_LIST.ordinal))
			{
				return NEW_OWN_TRADE_LIST;
			}
			if((ordinal == MAIL_LOADED_MAILBOX.ordinal))
			{
				return MAIL_LOADED_MAILBOX;
			}
			if((ordinal == DELTA_GOODS_UPDATE.ordinal))
			{
				return DELTA_GOODS_UPDATE;
			}
			if((ordinal == UPDATE_GOODS_CONTAINER_FOR_ISLAND.ordinal))
			{
				return UPDATE_GOODS_CONTAINER_FOR_ISLAND;
			}
			if((ordinal == ITEM_APPLIED_ON_NPC_BUILDING.ordinal))
			{
				return ITEM_APPLIED_ON_NPC_BUILDING;
			}
			if((ordinal == DYNAMICADVISOR_TRIGGER_SOLVED.ordinal))
			{
				return DYNAMICADVISOR_TRIGGER_SOLVED;
			}
			if((ordinal == UPDATE_BLOCKING_GRID.ordinal))
			{
				return UPDATE_BLOCKING_GRID;
			}
			if((ordinal == ZONE_LAYOUT.ordinal))
			{
				return ZONE_LAYOUT;
			}
			if((ordinal == BUILD_BUILDING_RESULT.ordinal))
			{
				return BUILD_BUILDING_RESULT;
			}
			if((ordinal == PLAYER_GUILD.ordinal))
			{
				return PLAYER_GUILD;
			}
			if((ordinal == PLAYER_GUILD_MEMBER.ordinal))
			{
				return PLAYER_GUILD_MEMBER;
			}
			if((ordinal == ISLAND_INVALID.ordinal))
			{
				return ISLAND_INVALID;
			}
			if((ordinal == NOT_ENOUGH_SHIP_POINT.ordinal))
			{
				return NOT_ENOUGH_SHIP_POINT;
			}
			if((ordinal == CHANGE_ISLAND.ordinal))
			{
				return CHANGE_ISLAND;
			}
			if((ordinal == VISITED_ZONE_IDLE.ordinal))
			{
				return VISITED_ZONE_IDLE;
			}
			if((ordinal == HAUNTED_HOUSE_ANIMATION.ordinal))
			{
				return HAUNTED_HOUSE_ANIMATION;
			}
			if((ordinal == GOODS_FLYOUT.ordinal))
			{
				return GOODS_FLYOUT;
			}
			if((ordinal == GOODS_FLY_UP.ordinal))
			{
				return GOODS_FLY_UP;
			}
			if((ordinal == STORAGE_FULL.ordinal))
			{
				return STORAGE_FULL;
			}
			if((ordinal == SHOW_ON_SCREEN_CHAPTER_TEXT.ordinal))
			{
				return SHOW_ON_SCREEN_CHAPTER_TEXT;
			}
			if((ordinal == SHIP_CREATED.ordinal))
			{
				return SHIP_CREATED;
			}
			if((ordinal == QUEST_FLYOUT.ordinal))
			{
				return QUEST_FLYOUT;
			}
			if((ordinal == ICON_STREAM_ORDER.ordinal))
			{
				return ICON_STREAM_ORDER;
			}
			if((ordinal == PLAYER_VISIT_ERROR.ordinal))
			{
				return PLAYER_VISIT_ERROR;
			}

			
			// Reached for any ordinal that no field carries, such as 30 or -1. The rejected number
			// is included in the message.
			throw new ArgumentException("No ServerToClientNotification value found for ordinal " + ordinal);
		}		
		
		/// <summary>
		/// Matches name exactly and is case-sensitive. An unknown name throws ArgumentException.
		/// </summary>
		public static ServerToClientNotification byName(string name)
		{
			// name.Equals is called on the argument itself. A null name therefore throws
			// NullReferenceException at this first check instead of reaching the ArgumentException
			// below.
			if((name.Equals(SEND_TRANSPORTER.name)))
			{
				return SEND_TRANSPORTER;
			}
			if((name.Equals(ALERT_MSG.name)))
			{
				return ALERT_MSG;
			}
			if((name.Equals(ONSCREEN_MSG.name)))
			{
				return ONSCREEN_MSG;
			}
			if((name.Equals(AVATAR_CHANGE.name)))
			{
				return AVATAR_CHANGE;
			}
			if((name.Equals(DOMCONSOLE_OUTPUT.name)))
			{
				return DOMCONSOLE_OUTPUT;
			}
			if((name.Equals(NEW_TRADE_LIST.name)))
			{
				return NEW_TRADE_LIST;
			}
			if((name.Equals(NEW_OWN_TRADE_LIST.name)))
			{
				return NEW_OWN_TRADE_LIST;
			}
			if((name.Equals(MAIL_LOADED_MAILBOX.name)))
			{
				return MAIL_LOADED_MAILBOX;
			}
			if((name.Equals(DELTA_GOODS_UPDATE.name)))
			{
				return DELTA_GOODS_UPDATE;
			}
			if((name.Equals(UPDATE_GOODS_CONTAINER_FOR_ISLAND.name)))
			{
				return UPDATE_GOODS_CONTAINER_FOR_ISLAND;
			}
			if((name.Equals(ITEM_APPLIED_ON_NPC_BUILDING.name)))
			{
				return ITEM_APPLIED_ON_NPC_BUILDING;
			}
			if((name.Equals(DYNAMICADVISOR_TRIGGER_SOLVED.name)))
			{
				return DYNAMICADVISOR_TRIGGER_SOLVED;
			}
			if((name.Equals(UPDATE_BLOCKING_GRID.name)))
			{
				return UPDATE_BLOCKING_GRID;
			}
			if((name.Equals(ZONE_LAYOUT.name)))
			{
				return ZONE_LAYOUT;
			}
			if((name.Equals(BUILD_BUILDING_RESULT.name)))
			{
				return BUILD_BUILDING_RESULT;
			}
			if((name.Equals(PLAYER_GUILD.name)))
			{
				return PLAYER_GUILD;
			}
			if((name.Equals(PLAYER_GUILD_MEMBER.name)))
			{
				return PLAYER_GUILD_MEMBER;
			}
			if((name.Equals(ISLAND_INVALID.name)))
			{
				return ISLAND_INVALID;
			}
			if((name.Equals(NOT_ENOUGH_SHIP_POINT.name)))
			{
				return NOT_ENOUGH_SHIP_POINT;
			}
			if((name.Equals(CHANGE_ISLAND.name)))
			{
				return CHANGE_ISLAND;
			}
			if((name.Equals(VISITED_ZONE_IDLE.name)))
			{
				return VISITED_ZONE_IDLE;
			}
			if((name.Equals(HAUNTED_HOUSE_ANIMATION.name)))
			{
				return HAUNTED_HOUSE_ANIMATION;
			}
			if((name.Equals(GOODS_FLYOUT.name)))
			{
				return GOODS_FLYOUT;
			}
			if((name.Equals(GOODS_FLY_UP.name)))
			{
				return GOODS_FLY_UP;
			}
			if((name.Equals(STORAGE_FULL.name)))
			{
				return STORAGE_FULL;
			}
			if((name.Equals(SHOW_ON_SCREEN_CHAPTER_TEXT.name)))
			{
				return SHOW_ON_SCREEN_CHAPTER_TEXT;
			}
			if((name.Equals(SHIP_CREATED.name)))
			{
				return SHIP_CREATED;
			}
			if((name.Equals(QUEST_FLYOUT.name)))
			{
				return QUEST_FLYOUT;
			}
			if((name.Equals(ICON_STREAM_ORDER.name)))
			{
				return ICON_STREAM_ORDER;
			}
			if((name.Equals(PLAYER_VISIT_ERROR.name)))
			{
				return PLAYER_VISIT_ERROR;
			}

			
			// Reached for names that differ in case or spacing, such as "zone_layout" for
			// ZONE_LAYOUT, because String.Equals is ordinal and case-sensitive.
			throw new ArgumentException("No ServerToClientNotification value found for name " + name);
		}		
		
		/// <summary>
		/// The flag is 0 or 1 on every value, so this returns the first value in declaration order
		/// with that flag. 1 gives SEND_TRANSPORTER and 0 gives ALERT_MSG. Any other number throws
		/// ArgumentException.
		/// </summary>
		public static ServerToClientNotification byClusterDistributed(int clusterDistributed)
		{
			// This finds one representative per flag value. To collect every value with a given
			// flag, iterate values() and read clusterDistributed. For flag 1 that yields eight
			// values.
			if((clusterDistributed == SEND_TRANSPORTER.clusterDistributed))
			{
				return SEND_TRANSPORTER;
			}
			if((clusterDistributed == ALERT_MSG.clusterDistributed))
			{
				return ALERT_MSG;
			}
			if((clusterDistributed == ONSCREEN_MSG.clusterDistributed))
			{
				return ONSCREEN_MSG;
			}
			if((clusterDistributed == AVATAR_CHANGE.clusterDistributed))
			{
				return AVATAR_CHANGE;
			}
			if((clusterDistributed == DOMCONSOLE_OUTPUT.clusterDistributed))
			{
				return DOMCONSOLE_OUTPUT;
			}
			if((clusterDistributed == NEW_TRADE_LIST.clusterDistributed))
			{
				return NEW_TRADE_LIST;
			}
			if((clusterDistributed == NEW_OWN_TRADE_LIST.clusterDistributed))
			{
				return NEW_OWN_TRADE_LIST;
			}
			if((clusterDistributed == MAIL_LOADED_MAILBOX.clusterDistributed))
			{
				return MAIL_LOADED_MAILBOX;
			}
			if((clusterDistributed == DELTA_GOODS_UPDATE.clusterDistributed))
			{
				return DELTA_GOODS_UPDATE;
			}
			if((clusterDistributed == UPDATE_GOODS_CONTAINER_FOR_ISLAND.clusterDistributed))
			{
				return UPDATE_GOODS_CONTAINER_FOR_ISLAND;
			}
			if((clusterDistributed == ITEM_APPLIED_ON_NPC_BUILDING.clusterDistributed))
			{
				return ITEM_APPLIED_ON_NPC_BUILDING;
			}
			if((clusterDistributed == DYNAMICADVISOR_TRIGGER_SOLVED.clusterDistributed))
			{
				return DYNAMICADVISOR_TRIGGER_SOLVED;
			}
			if((clusterDistributed == UPDATE_BLOCKING_GRID.clusterDistributed))
			{
				return UPDATE_BLOCKING_GRID;
			}
			if((clusterDistributed == ZONE_LAYOUT.clusterDistributed))
			{
				return ZONE_LAYOUT;
			}
			if((clusterDistributed == BUILD_BUILDING_RESULT.clusterDistributed))
			{
				return BUILD_BUILDING_RESULT;
			}
			if((clusterDistributed == PLAYER_GUILD.clusterDistributed))
			{
				return PLAYER_GUILD;
			}
			if((clusterDistributed == PLAYER_GUILD_MEMBER.clusterDistributed))
			{
				return PLAYER_GUILD_MEMBER;
			}
			if((clusterDistributed == ISLAND_INVALID.clusterDistributed))
			{
				return ISLAND_INVALID;
			}
			if((clusterDistributed == NOT_ENOUGH_SHIP_POINT.clusterDistributed))
			{
				return NOT_ENOUGH_SHIP_POINT;
			}
			if((clusterDistributed == CHANGE_ISLAND.clusterDistributed))
			{
				return CHANGE_ISLAND;
			}
			if((clusterDistributed == VISITED_ZONE_IDLE.clusterDistributed))
			{
				return VISITED_ZONE_IDLE;
			}
			if((clusterDistributed == HAUNTED_HOUSE_ANIMATION.clusterDistributed))
			{
				return HAUNTED_HOUSE_ANIMATION;
			}
			if((clusterDistributed == GOODS_FLYOUT.clusterDistributed))
			{
				return GOODS_FLYOUT;
			}
			if((clusterDistributed == GOODS_FLY_UP.clusterDistributed))
			{
				return GOODS_FLY_UP;
			}
			if((clusterDistributed == STORAGE_FULL.clusterDistributed))
			{
				return STORAGE_FULL;
			}
			if((clusterDistributed == SHOW_ON_SCREEN_CHAPTER_TEXT.clusterDistributed))
			{
				return SHOW_ON_SCREEN_CHAPTER_TEXT;
			}
			if((clusterDistributed == SHIP_CREATED.clusterDistributed))
			{
				return SHIP_CREATED;
			}
			if((clusterDistributed == QUEST_FLYOUT.clusterDistributed))
			{
				return QUEST_FLYOUT;
			}
			if((clusterDistributed == ICON_STREAM_ORDER.clusterDistributed))
			{
				return ICON_STREAM_ORDER;
			}
			if((clusterDistributed == PLAYER_VISIT_ERROR.clusterDistributed))
			{
				return PLAYER_VISIT_ERROR;
			}

			
			// Reached for any flag other than 0 or 1, such as 2 or -1, since no declared value
			// carries another number.
			throw new ArgumentException("No ServerToClientNotification value found for clusterDistributed " + clusterDistributed);
		}		
		
		/// <summary>
		/// The size of 30 and each index must match the ordinals, so that values()[n].ordinal == n.
		/// </summary>
		private static flash.Vector<ServerToClientNotification> makeEnumValues()
		{
			// The vector is sized to the number of declared values. That way each index from 0 to
			// 29 has a slot, and the slot is assigned in the lines that follow.
			flash.Vector<ServerToClientNotification> enumValues = new flash.Vector<ServerToClientNotification>(30);
			// Each index is written as a literal rather than read from the value's ordinal. The
			// rule that index equals ordinal is therefore kept by hand on every line here.
			enumValues[0] = SEND_TRANSPORTER;
			enumValues[1] = ALERT_MSG;
			enumValues[2] = ONSCREEN_MSG;
			enumValues[3] = AVATAR_CHANGE;
			enumValues[4] = DOMCONSOLE_OUTPUT;
			enumValues[5] = NEW_TRADE_LIST;
			enumValues[6] = NEW_OWN_TRADE_LIST;
			enumValues[7] = MAIL_LOADED_MAILBOX;
			enumValues[8] = DELTA_GOODS_UPDATE;
			enumValues[9] = UPDATE_GOODS_CONTAINER_FOR_ISLAND;
			enumValues[10] = ITEM_APPLIED_ON_NPC_BUILDING;
			enumValues[11] = DYNAMICADVISOR_TRIGGER_SOLVED;
			enumValues[12] = UPDATE_BLOCKING_GRID;
			enumValues[13] = ZONE_LAYOUT;
			// Index 14 holds BUILD_BUILDING_RESULT, whose ordinal is 14. So values()[14] and
			// byOrdinal(14) return the same instance.
			enumValues[14] = BUILD_BUILDING_RESULT;
			enumValues[15] = PLAYER_GUILD;
			enumValues[16] = PLAYER_GUILD_MEMBER;
			enumValues[17] = ISLAND_INVALID;
			enumValues[18] = NOT_ENOUGH_SHIP_POINT;
			enumValues[19] = CHANGE_ISLAND;
			enumValues[20] = VISITED_ZONE_IDLE;
			enumValues[21] = HAUNTED_HOUSE_ANIMATION;
			enumValues[22] = GOODS_FLYOUT;
			enumValues[23] = GOODS_FLY_UP;
			enumValues[24] = STORAGE_FULL;
			enumValues[25] = SHOW_ON_SCREEN_CHAPTER_TEXT;
			enumValues[26] = SHIP_CREATED;
			enumValues[27] = QUEST_FLYOUT;
			enumValues[28] = ICON_STREAM_ORDER;
			// The last slot is PLAYER_VISIT_ERROR at index 29. No index is left unassigned.
			enumValues[29] = PLAYER_VISIT_ERROR;
			// The built vector goes straight into sEnumValues. This method runs only during static
			// initialization.
			return enumValues;
		}
		
		/// <summary>
		/// Returns the shared vector itself, so a caller who writes into it changes the lookup
		/// table for everyone.
		/// </summary>
		public static flash.Vector<ServerToClientNotification> values()
		{
			// Every call returns the same vector instance, not a new copy.
			return sEnumValues;
		}
		
		/// <summary>
		/// Used wherever the value is printed. The output is just the name, so logs show
		/// "ZONE_LAYOUT" and not the ordinal.
		/// </summary>
		public override string toString()
		{
			// The string returned here is the one byName accepts, so toString output converts back
			// to the same value.
			return _name;
		}
		
		// accessors for instance variable

		public string name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// This is the value that Equals compares and that values() uses as the index.
		/// </summary>
		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}

		/// <summary>
		/// Exposes the 0 or 1 flag given in each field declaration. byClusterDistributed compares
		/// its argument against this property on each value in turn.
		/// </summary>
		public int clusterDistributed
		{
			get
			{
				return __clusterDistributed;
			}
		}


		/// <summary>
		/// Reports this class as the type for serialization, matching the VODynamicType interface
		/// the class implements.
		/// </summary>
		public System.Type serializationType()
		{
			return typeof(ServerToClientNotification);
		}
		
		/// <summary>
		/// Values are singletons, so a duplicate is the same instance and is never marked as
		/// duplicated.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
		public bool isDuplicated()
		{
			return false;
		}
		/// <summary>
		/// Nothing is written or read here. The value carries no payload in this stream.
		/// </summary>
		public void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
		}
		/// <summary>
		/// This mirrors writeExternal by reading nothing. The fields of the instance it is called
		/// on are left exactly as they were.
		/// </summary>
		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
		}		
	}
}
