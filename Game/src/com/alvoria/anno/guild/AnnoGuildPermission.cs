using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.guild
{
	/// <summary>
	/// Specifies the permission for an guild member to make some specific actions.
	/// </summary>
	public class AnnoGuildPermission : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Ordinal and persistId are both 0 to 7 here; a new permission needs a unique persistId,
		/// and existing ids must not change if stored values depend on them.
		/// </summary>
		public static readonly AnnoGuildPermission UNDEFINED = new AnnoGuildPermission("UNDEFINED", 0, 0);
		public static readonly AnnoGuildPermission DELETE_GUILD = new AnnoGuildPermission("DELETE_GUILD", 1, 1);
		public static readonly AnnoGuildPermission CHANGE_GUILD_NAME = new AnnoGuildPermission("CHANGE_GUILD_NAME", 2, 2);
		public static readonly AnnoGuildPermission CHANGE_GUILD_TAG = new AnnoGuildPermission("CHANGE_GUILD_TAG", 3, 3);
		public static readonly AnnoGuildPermission CHANGE_GUILD_DESCRIPTION = new AnnoGuildPermission("CHANGE_GUILD_DESCRIPTION", 4, 4);
		public static readonly AnnoGuildPermission INVITE_MEMBER = new AnnoGuildPermission("INVITE_MEMBER", 5, 5);
		public static readonly AnnoGuildPermission KICK_MEMBER = new AnnoGuildPermission("KICK_MEMBER", 6, 6);
		public static readonly AnnoGuildPermission CHANGE_MEMBER_RANK = new AnnoGuildPermission("CHANGE_MEMBER_RANK", 7, 7);

		private readonly string _name;
		private readonly int _ordinal;

		private readonly int __persistId;
		
		private AnnoGuildPermission(string name, int ordinal, int persistId) : base()
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}

		
		/// <summary>
		/// Must follow the eight constants so it captures them instead of nulls.
		/// </summary>
		private static readonly flash.Vector<AnnoGuildPermission> sEnumValues = makeEnumValues();

		/// <summary>
		/// Finds a constant value by its runtime ordinal number.
		/// @param ordinal ordinal number to search for
		/// @return constant value for the given ordinal number
		/// @throws ArgumentError if there is no constant with the given ordinal
		/// </summary>
		public static AnnoGuildPermission byOrdinal(int ordinal)
		{
			if (ordinal == UNDEFINED.ordinal) {
				return UNDEFINED;
			}
			if (ordinal == DELETE_GUILD.ordinal) {
				return DELETE_GUILD;
			}
			if (ordinal == CHANGE_GUILD_NAME.ordinal) {
				return CHANGE_GUILD_NAME;
			}
			if (ordinal == CHANGE_GUILD_TAG.ordinal) {
				return CHANGE_GUILD_TAG;
			}
			if (ordinal == CHANGE_GUILD_DESCRIPTION.ordinal) {
				return CHANGE_GUILD_DESCRIPTION;
			}
			if (ordinal == INVITE_MEMBER.ordinal) {
				return INVITE_MEMBER;
			}
			if (ordinal == KICK_MEMBER.ordinal) {
				return KICK_MEMBER;
			}
			if (ordinal == CHANGE_MEMBER_RANK.ordinal) {
				return CHANGE_MEMBER_RANK;
			}
			throw new System.ArgumentException("No AnnoGuildPermission value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Finds a constant value by its name.
		/// @param name name to search for
		/// @return constant value for the given name
		/// @throws ArgumentError if there is no constant with the given name
		/// </summary>
		public static AnnoGuildPermission byName(string name)
		{
			if (name.Equals(UNDEFINED.name)) {
				return UNDEFINED;
			}
			if (name.Equals(DELETE_GUILD.name)) {
				return DELETE_GUILD;
			}
			if (name.Equals(CHANGE_GUILD_NAME.name)) {
				return CHANGE_GUILD_NAME;
			}
			if (name.Equals(CHANGE_GUILD_TAG.name)) {
				return CHANGE_GUILD_TAG;
			}
			if (name.Equals(CHANGE_GUILD_DESCRIPTION.name)) {
				return CHANGE_GUILD_DESCRIPTION;
			}
			if (name.Equals(INVITE_MEMBER.name)) {
				return INVITE_MEMBER;
			}
			if (name.Equals(KICK_MEMBER.name)) {
				return KICK_MEMBER;
			}
			if (name.Equals(CHANGE_MEMBER_RANK.name)) {
				return CHANGE_MEMBER_RANK;
			}
			throw new System.ArgumentException("No AnnoGuildPermission value found for name " + name);
		}

		/// <summary>
		/// Finds a constant value by its persist id.
		/// @param persistId persist id to search for
		/// @return constant value for the given persist id
		/// @throws ArgumentError if there is no constant with the given persist id
		/// </summary>
		public static AnnoGuildPermission byPersistId(int persistId)
		{
			// A linear search over all eight constants; an id not among them throws.
			if (persistId == UNDEFINED.persistId) {
				return UNDEFINED;
			}
			if (persistId == DELETE_GUILD.persistId) {
				return DELETE_GUILD;
			}
			if (persistId == CHANGE_GUILD_NAME.persistId) {
				return CHANGE_GUILD_NAME;
			}
			if (persistId == CHANGE_GUILD_TAG.persistId) {
				return CHANGE_GUILD_TAG;
			}
			if (persistId == CHANGE_GUILD_DESCRIPTION.persistId) {
				return CHANGE_GUILD_DESCRIPTION;
			}
			if (persistId == INVITE_MEMBER.persistId) {
				return INVITE_MEMBER;
			}
			if (persistId == KICK_MEMBER.persistId) {
				return KICK_MEMBER;
			}
			if (persistId == CHANGE_MEMBER_RANK.persistId) {
				return CHANGE_MEMBER_RANK;
			}
			throw new System.ArgumentException("No AnnoGuildPermission value found for persistId " + persistId);
		}		

		/// <summary>
		/// @return a vector containing all the constant values.
		/// </summary>
		private static flash.Vector<AnnoGuildPermission> makeEnumValues()
		{
			// The size 8 and slots 0 to 7 must track the constant list, with each constant at its
			// ordinal.
			flash.Vector<AnnoGuildPermission> enumValues = new flash.Vector<AnnoGuildPermission>(8);
			enumValues[0] = UNDEFINED;
			enumValues[1] = DELETE_GUILD;
			enumValues[2] = CHANGE_GUILD_NAME;
			enumValues[3] = CHANGE_GUILD_TAG;
			enumValues[4] = CHANGE_GUILD_DESCRIPTION;
			enumValues[5] = INVITE_MEMBER;
			enumValues[6] = KICK_MEMBER;
			enumValues[7] = CHANGE_MEMBER_RANK;
			return enumValues; 
		}
		
		public static flash.Vector<AnnoGuildPermission> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		/// <summary>
		/// @return the name of the constant.
		/// </summary>
		public string name {
			get {
				return _name; 
			}
		}

		/// <summary>
		/// @return the ordinal of the constant.
		/// </summary>
		public int ordinal {
			get {
				return _ordinal; 
			}
		}

		public int persistId {
			get {
				return __persistId; 
			}
		}

		#region Duplicate Members
		
		public System.Type serializationType()
		{
			return typeof(AnnoGuildPermission);
		}

		/// <summary>
		/// Returns this, since permissions are singletons compared by reference.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
		
		public bool isDuplicated() 
		{
			return false;
		}
		#endregion
		
		
		#region IExternalizable Members
		
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
		
		#endregion
	}
}
