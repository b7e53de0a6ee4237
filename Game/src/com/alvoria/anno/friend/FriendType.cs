/*
 * Enum-like class with four friend categories, each holding a name, an ordinal and a persistId.
 * There are three lookups, by ordinal, by name and by persistId, and each throws ArgumentException
 * when nothing matches. For all four constants persistId equals ordinal, so GUILD is 2 under both.
 * values() returns one shared vector in ordinal order. The serialization methods move no data, and
 * duplicate returns the instance itself.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.friend {
	public class FriendType :  flash.Object, IExternalizable, Duplicable, VODynamicType	{

		private readonly string _name;
		private readonly int _ordinal;
		/// <summary>
		/// Kept apart from the ordinal and matched only by byPersistId.
		/// </summary>
		private readonly int __persistId;
		
		private FriendType(string name, int ordinal, int persistId) 
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
	
		public static readonly FriendType UNDEFINED = new FriendType("UNDEFINED", 0, 0);
		public static readonly FriendType FRIEND = new FriendType("FRIEND", 1, 1);
		public static readonly FriendType GUILD = new FriendType("GUILD", 2, 2);
		public static readonly FriendType NPC = new FriendType("NPC", 3, 3);



		/// <summary>
		/// Must stay after the four constants so that makeEnumValues sees them already set.
		/// </summary>
		private static readonly flash.Vector<FriendType> sEnumValues = makeEnumValues();

		public static FriendType byOrdinal(int ordinal) 
		{
			if(ordinal == UNDEFINED.ordinal) return UNDEFINED;
			if(ordinal == FRIEND.ordinal) return FRIEND;
			if(ordinal == GUILD.ordinal) return GUILD;
			if(ordinal == NPC.ordinal) return NPC;
			throw new System.ArgumentException("No FriendType value found for ordinal " + ordinal);
	
		}

		/// <summary>
		/// A null name throws NullReferenceException, because Equals is called on the argument.
		/// </summary>
		public static FriendType byName(string name) 
		{
			if(name.Equals(UNDEFINED.name)) return UNDEFINED;
			if(name.Equals(FRIEND.name)) return FRIEND;
			if(name.Equals(GUILD.name)) return GUILD;
			if(name.Equals(NPC.name)) return NPC;
			throw new System.ArgumentException("No FriendType value found for name " + name);
	
		}

		/// <summary>
		/// Compares only with persistId. BaseFriendVO stores and restores the ordinal, not this
		/// value.
		/// </summary>
		public static FriendType byPersistId(int persistId) 
		{
			if(persistId == UNDEFINED.persistId) return UNDEFINED;
			if(persistId == FRIEND.persistId) return FRIEND;
			if(persistId == GUILD.persistId) return GUILD;
			if(persistId == NPC.persistId) return NPC;
			throw new System.ArgumentException("No FriendType value found for persistId " + persistId);
	
		}

		/// <summary>
		/// Each index equals that constant's ordinal, for example values()[3] is NPC.
		/// </summary>
		private static flash.Vector<FriendType> makeEnumValues() 
		{
			flash.Vector<FriendType> values = new flash.Vector<FriendType>(4);
			values[0] = UNDEFINED;
			values[1] = FRIEND;
			values[2] = GUILD;
			values[3] = NPC;
			return values;
		}

		public static flash.Vector<FriendType> values() 
		{
			return sEnumValues;
		}


		public override string toString() { return name; }

	public string name { 
		get { return _name; }
	}

	public int ordinal { 
		get { return _ordinal; }
	}

	public int persistId { 
		get { return __persistId; }
	}

	public System.Type serializationType() {
		return typeof(FriendType);
	}
	
	/// <summary>
	/// Returns the same instance, so the set of constants is never copied.
	/// </summary>
	public VODynamicType duplicate() {
		return this;
	}
	
	public bool isDuplicated() {
		return false;
	}
	
	public void writeExternal(IDataOutput output) {
	}

	public void readExternal(IDataInput input) {
	}

	}
}
