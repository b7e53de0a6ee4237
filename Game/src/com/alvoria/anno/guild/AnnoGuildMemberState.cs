using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.guild
{
	/// <summary>
	/// Specifies the state of a player in a guild.
	/// </summary>
	public class AnnoGuildMemberState : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Ordinal and persist id are equal for every constant here, but they are separate values;
		/// keep persistId fixed when reordering, since ordinal follows position.
		/// </summary>
		public static readonly AnnoGuildMemberState UNDEFINED = new AnnoGuildMemberState("UNDEFINED", 0, 0);
		public static readonly AnnoGuildMemberState PENDING = new AnnoGuildMemberState("PENDING", 1, 1);
		public static readonly AnnoGuildMemberState FULL = new AnnoGuildMemberState("FULL", 2, 2);

		private readonly string _name;
		private readonly int _ordinal;

		/// <summary>
		/// A separate id from the ordinal so a stored value can stay stable even if the constant
		/// order changes.
		/// </summary>
		private readonly int __persistId;
		
		private AnnoGuildMemberState(string name, int ordinal, int persistId) : base()
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}

		
		/// <summary>
		/// Declared after the constants it lists; moved above them, the vector would hold nulls.
		/// </summary>
		private static readonly flash.Vector<AnnoGuildMemberState> sEnumValues = makeEnumValues();

		/// <summary>
		/// Finds a constant value by its runtime ordinal number.
		/// @param ordinal ordinal number to search for
		/// @return constant value for the given ordinal number
		/// @throws ArgumentError if there is no constant with the given ordinal
		/// </summary>
		public static AnnoGuildMemberState byOrdinal(int ordinal)
		{
			if (ordinal == UNDEFINED.ordinal) {
				return UNDEFINED;
			}
			if (ordinal == PENDING.ordinal) {
				return PENDING;
			}
			if (ordinal == FULL.ordinal) {
				return FULL;
			}
			throw new System.ArgumentException("No AnnoGuildMemberState value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Finds a constant value by its name.
		/// @param name name to search for
		/// @return constant value for the given name
		/// @throws ArgumentError if there is no constant with the given name
		/// </summary>
		public static AnnoGuildMemberState byName(string name)
		{
			if (name.Equals(UNDEFINED.name)) {
				return UNDEFINED;
			}
			if (name.Equals(PENDING.name)) {
				return PENDING;
			}
			if (name.Equals(FULL.name)) {
				return FULL;
			}
			throw new System.ArgumentException("No AnnoGuildMemberState value found for name " + name);
		}

		/// <summary>
		/// Finds a constant value by its persist id.
		/// @param persistId persist id to search for
		/// @return constant value for the given persist id
		/// @throws ArgumentError if there is no constant with the given persist id
		/// </summary>
		public static AnnoGuildMemberState byPersistId(int persistId)
		{
			// A lookup by stored id rather than position; unknown ids throw.
			if (persistId == UNDEFINED.persistId) {
				return UNDEFINED;
			}
			if (persistId == PENDING.persistId) {
				return PENDING;
			}
			if (persistId == FULL.persistId) {
				return FULL;
			}
			throw new System.ArgumentException("No AnnoGuildMemberState value found for persistId " + persistId);
		}		

		/// <summary>
		/// @return a vector containing all the constant values.
		/// </summary>
		private static flash.Vector<AnnoGuildMemberState> makeEnumValues()
		{
			flash.Vector<AnnoGuildMemberState> enumValues = new flash.Vector<AnnoGuildMemberState>(3);
			enumValues[0] = UNDEFINED;
			enumValues[1] = PENDING;
			enumValues[2] = FULL;
			return enumValues; 
		}
		
		public static flash.Vector<AnnoGuildMemberState> values()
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
			return typeof(AnnoGuildMemberState);
		}

		/// <summary>
		/// States are shared singletons, so a copy returns the same object.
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
		
		/// <summary>
		/// Writes nothing; the state is carried by its ordinal, name or persistId elsewhere.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
		
		#endregion
	}
}
