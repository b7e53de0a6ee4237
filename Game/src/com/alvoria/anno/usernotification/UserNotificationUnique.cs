/*
 * Defines the two fixed instances NO and YES, each holding a constant name, ordinal and XML name.
 * byOrdinal, byName and byXMLName map each of those keys back to its instance and throw
 * ArgumentException when nothing matches. values() hands out a vector of both that is built once
 * when the class loads. The instances never change, so duplicate() returns the instance itself.
 */
namespace com.alvoria.anno.usernotification
{
	using com.alvoria.anno.serialization;

	using VODynamicType = com.alvoria.anno.VODynamicType;
	using InstantiationUtil = com.alvoria.anno.serialization.InstantiationUtil;

	using FluorineFx.AMF3;


	/// <summary>
	/// Defines whether a notification should be unique or not.
	/// </summary>
	/// <seealso cref= com.alvoria.anno.usernotification.UserNotificationDefinitionVO </seealso>
	public class UserNotificationUnique : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;

		private UserNotificationUnique(string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		/// <summary>
		/// These two must stay above sEnumValues because static fields initialize in text order;
		/// otherwise makeEnumValues would store nulls.
		/// </summary>
		public static readonly UserNotificationUnique NO = new UserNotificationUnique("NO", 0, "no");
		public static readonly UserNotificationUnique YES = new UserNotificationUnique("YES", 1, "yes");

		/// <summary>
		/// Built once, and values() returns this same vector on every call rather than a copy.
		/// </summary>
		private static readonly flash.Vector<UserNotificationUnique> sEnumValues = makeEnumValues();

		/// <summary>
		/// Ordinals match the vector index, so byOrdinal(1) returns YES and byOrdinal(2) throws.
		/// </summary>
		public static UserNotificationUnique byOrdinal(int ordinal)
		{
			if (ordinal == NO.ordinal)
			{
				return NO;
			}
			if (ordinal == YES.ordinal)
			{
				return YES;
			}

			throw new System.ArgumentException("No UserNotificationUnique value found for ordinal " + ordinal);
		}

		public static UserNotificationUnique byName(string name)
		{
			if (name.Equals(NO.name))
			{
				return NO;
			}
			if (name.Equals(YES.name))
			{
				return YES;
			}

			throw new System.ArgumentException("No UserNotificationUnique value found for name " + name);
		}

		/// <summary>
		/// Matching is exact and case-sensitive, so "yes" returns YES but "Yes" throws. A null
		/// argument fails inside Equals with NullReferenceException before the throw is reached.
		/// </summary>
		public static UserNotificationUnique byXMLName(string XMLName)
		{
			if (XMLName.Equals(NO.XMLName))
			{
				return NO;
			}
			if (XMLName.Equals(YES.XMLName))
			{
				return YES;
			}

			throw new System.ArgumentException("No UserNotificationUnique value found for XMLName " + XMLName);
		}

		private static flash.Vector<UserNotificationUnique> makeEnumValues()
		{
			flash.Vector<UserNotificationUnique> result = new flash.Vector<UserNotificationUnique>(2);
			result[0] = NO;
			result[1] = YES;
			return result;
		}

		public static flash.Vector<UserNotificationUnique> values()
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

		public System.Type serializationType()
		{
			return typeof(UserNotificationUnique);
		}

		/// <summary>
		/// Only readonly fields are held, so the same object serves as the copy, and isDuplicated
		/// reports false.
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
