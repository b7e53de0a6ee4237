/*
 * Defines the two fixed validity instances PERMANENT and LOGOUT, each holding a constant name,
 * ordinal and XML name. byOrdinal, byName and byXMLName test the argument against each instance in
 * turn and throw ArgumentException if none matches. values() returns both in ordinal order from a
 * vector built once at class load.
 */
namespace com.alvoria.anno.usernotification
{
	using com.alvoria.anno.serialization;

	using VODynamicType = com.alvoria.anno.VODynamicType;
	using InstantiationUtil = com.alvoria.anno.serialization.InstantiationUtil;

	using FluorineFx.AMF3;

	public class UserNotificationValidity : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;

		private UserNotificationValidity(string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		/// <summary>
		/// These must precede sEnumValues because static fields initialize in text order and
		/// makeEnumValues reads both of them.
		/// </summary>
		public static readonly UserNotificationValidity PERMANENT = new UserNotificationValidity("PERMANENT", 0, "permanent");
		public static readonly UserNotificationValidity LOGOUT = new UserNotificationValidity("LOGOUT", 1, "logout");

		private static readonly flash.Vector<UserNotificationValidity> sEnumValues = makeEnumValues();

		/// <summary>
		/// byOrdinal(0) returns PERMANENT, and any value other than 0 or 1, such as -1, throws
		/// ArgumentException.
		/// </summary>
		public static UserNotificationValidity byOrdinal(int ordinal)
		{
			if (ordinal == PERMANENT.ordinal)
			{
				return PERMANENT;
			}
			if (ordinal == LOGOUT.ordinal)
			{
				return LOGOUT;
			}

			throw new System.ArgumentException("No UserNotificationValidity value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Compares against the uppercase constant name, so byName("LOGOUT") succeeds while
		/// byName("logout") throws; the lowercase form is matched by byXMLName.
		/// </summary>
		public static UserNotificationValidity byName(string name)
		{
			if (name.Equals(PERMANENT.name))
			{
				return PERMANENT;
			}
			if (name.Equals(LOGOUT.name))
			{
				return LOGOUT;
			}

			throw new System.ArgumentException("No UserNotificationValidity value found for name " + name);
		}

		public static UserNotificationValidity byXMLName(string XMLName)
		{
			if (XMLName.Equals(PERMANENT.XMLName))
			{
				return PERMANENT;
			}
			if (XMLName.Equals(LOGOUT.XMLName))
			{
				return LOGOUT;
			}

			throw new System.ArgumentException("No UserNotificationValidity value found for XMLName " + XMLName);
		}

		/// <summary>
		/// Slot order must follow the ordinals so that values()[i].ordinal equals i.
		/// </summary>
		private static flash.Vector<UserNotificationValidity> makeEnumValues()
		{
			flash.Vector<UserNotificationValidity> result = new flash.Vector<UserNotificationValidity>(2);
			result[0] = PERMANENT;
			result[1] = LOGOUT;
			return result;
		}

		public static flash.Vector<UserNotificationValidity> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		public string name
		{
			get
			{
				return _name;
			}
		}

		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}

		public string XMLName
		{
			get
			{
				return __xMLName;
			}
		}

		/// <summary>
		/// Reports this exact class as the type to serialize under.
		/// </summary>
		public System.Type serializationType()
		{
			return typeof(UserNotificationValidity);
		}

		/// <summary>
		/// No state changes after construction, so returning the same instance serves as the
		/// duplicate.
		/// </summary>
		public com.alvoria.anno.VODynamicType duplicate()
		{
			return this;
		}

		public bool isDuplicated()
		{
			return false;
		}

		public void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
		}

		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
		}
	}

}
