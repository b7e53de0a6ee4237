/*
 * Models the seven weekdays as a class-based enumeration of shared static instances. Each day
 * carries four fixed keys: a constant name, an ordinal from 0 to 6, a title-case XML name and a
 * javaValue from 1 to 7. Four static lookups each map one of these keys back to its instance,
 * scanning from Sunday to Saturday and throwing ArgumentException when nothing matches. duplicate
 * returns the same instance, and externalization writes and reads nothing.
 */
namespace com.alvoria.anno.trigger
{
	using FluorineFx;
	using FluorineFx.AMF3;
	using flash;


	public class TriggerWeekdayEnum : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;
		/// <summary>
		/// For every day javaValue is ordinal + 1; for example, WEDNESDAY has ordinal 3 and
		/// javaValue 4. This means byOrdinal and byJavaValue take different numbers for the same
		/// day.
		/// </summary>
		private readonly int __javaValue;
		
		private TriggerWeekdayEnum(string name, int ordinal, string XMLName, int javaValue)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
			this.__javaValue = javaValue;
		}
		
		/// <summary>
		/// Sunday's name is stored as "Sunday" while the other six names are upper case. As a
		/// result byName("SUNDAY") throws while byName("MONDAY") succeeds. XMLName is title case
		/// for all seven days.
		/// </summary>
		public static readonly TriggerWeekdayEnum Sunday = new TriggerWeekdayEnum("Sunday", 0, "Sunday", 1);
		public static readonly TriggerWeekdayEnum MONDAY = new TriggerWeekdayEnum("MONDAY", 1, "Monday", 2);
		public static readonly TriggerWeekdayEnum TUESDAY = new TriggerWeekdayEnum("TUESDAY", 2, "Tuesday", 3);
		public static readonly TriggerWeekdayEnum WEDNESDAY = new TriggerWeekdayEnum("WEDNESDAY", 3, "Wednesday", 4);
		public static readonly TriggerWeekdayEnum THURSDAY = new TriggerWeekdayEnum("THURSDAY", 4, "Thursday", 5);
		public static readonly TriggerWeekdayEnum FRIDAY = new TriggerWeekdayEnum("FRIDAY", 5, "Friday", 6);
		public static readonly TriggerWeekdayEnum SATURDAY = new TriggerWeekdayEnum("SATURDAY", 6, "Saturday", 7);
		
		/// <summary>
		/// Declared after the seven constants because static initializers run in textual order; if
		/// placed earlier, the vector would be filled with nulls.
		/// </summary>
		private static readonly Vector<TriggerWeekdayEnum> sEnumValues = makeEnumValues();

		/// <summary>
		/// Any value outside 0 to 6, such as 7, falls through all seven tests and throws
		/// ArgumentException.
		/// </summary>
		public static TriggerWeekdayEnum byOrdinal(int ordinal)
		{
			if (ordinal == Sunday.ordinal) return Sunday;
			if (ordinal == MONDAY.ordinal) return MONDAY;
			if (ordinal == TUESDAY.ordinal) return TUESDAY;
			if (ordinal == WEDNESDAY.ordinal) return WEDNESDAY;
			if (ordinal == THURSDAY.ordinal) return THURSDAY;
			if (ordinal == FRIDAY.ordinal) return FRIDAY;
			if (ordinal == SATURDAY.ordinal) return SATURDAY;			
			throw new System.ArgumentException("No TriggerWeekdayEnum value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Matching is ordinal and case-sensitive, and a null name throws NullReferenceException at
		/// the first Equals.
		/// </summary>
		public static TriggerWeekdayEnum byName(string name)
		{
			if (name.Equals(Sunday.name)) return Sunday;
			if (name.Equals(MONDAY.name)) return MONDAY;
			if (name.Equals(TUESDAY.name)) return TUESDAY;
			if (name.Equals(WEDNESDAY.name)) return WEDNESDAY;
			if (name.Equals(THURSDAY.name)) return THURSDAY;
			if (name.Equals(FRIDAY.name)) return FRIDAY;
			if (name.Equals(SATURDAY.name)) return SATURDAY;			
			throw new System.ArgumentException("No TriggerWeekdayEnum value found for name " + name);
		}
		
		/// <summary>
		/// Matches the title-case XML names exactly, so "Friday" returns FRIDAY and "FRIDAY"
		/// throws. A null argument throws NullReferenceException.
		/// </summary>
		public static TriggerWeekdayEnum byXMLName(string XMLName)
		{
			if (XMLName.Equals(Sunday.XMLName)) return Sunday;
			if (XMLName.Equals(MONDAY.XMLName)) return MONDAY;
			if (XMLName.Equals(TUESDAY.XMLName)) return TUESDAY;
			if (XMLName.Equals(WEDNESDAY.XMLName)) return WEDNESDAY;
			if (XMLName.Equals(THURSDAY.XMLName)) return THURSDAY;
			if (XMLName.Equals(FRIDAY.XMLName)) return FRIDAY;
			if (XMLName.Equals(SATURDAY.XMLName)) return SATURDAY;			
			throw new System.ArgumentException("No TriggerWeekdayEnum value found for XMLName " + XMLName);
		}
		
		/// <summary>
		/// Accepts 1 to 7: 1 returns Sunday and 7 returns SATURDAY. A value of 0 throws here,
		/// although byOrdinal(0) returns Sunday.
		/// </summary>
		public static TriggerWeekdayEnum byJavaValue(int javaValue)
		{
			if (javaValue == Sunday.javaValue) return Sunday;
			if (javaValue == MONDAY.javaValue) return MONDAY;
			if (javaValue == TUESDAY.javaValue) return TUESDAY;
			if (javaValue == WEDNESDAY.javaValue) return WEDNESDAY;
			if (javaValue == THURSDAY.javaValue) return THURSDAY;
			if (javaValue == FRIDAY.javaValue) return FRIDAY;
			if (javaValue == SATURDAY.javaValue) return SATURDAY;			
			throw new System.ArgumentException("No TriggerWeekdayEnum value found for javaValue " + javaValue);
		}

		/// <summary>
		/// Stores each day at the index equal to its ordinal, from Sunday at 0 to SATURDAY at 6.
		/// </summary>
		private static Vector<TriggerWeekdayEnum> makeEnumValues()
		{
			Vector<TriggerWeekdayEnum> result = new Vector<TriggerWeekdayEnum>(7);
			result[0] = Sunday;
			result[1] = MONDAY;
			result[2] = TUESDAY;
			result[3] = WEDNESDAY;
			result[4] = THURSDAY;
			result[5] = FRIDAY;
			result[6] = SATURDAY;			
			return result;
		}

		/// <summary>
		/// Returns the shared ordinal-indexed collection without copying it.
		/// </summary>
		public static Vector<TriggerWeekdayEnum> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return this.name;			
		}
	
		public string name
		{
			get
			{
				return this._name;
			}
		}
	
		public int ordinal
		{
			get
			{
				return this._ordinal;
			}
		}

		public string XMLName
		{
			get
			{
				return this.__xMLName;
			}
		}

		public int javaValue
		{
			get
			{
				return this.__javaValue;
			}
		}
		
		// Externalizable and DynamicType.
		
		public System.Type serializationType()
		{
			return typeof(TriggerWeekdayEnum);
		}
		
		/// <summary>
		/// Returns itself, so each day stays a single shared object.
		/// </summary>
		public VODynamicType duplicate()
		{
			// Total abuse!!!
			return this;
		}
		
		public bool isDuplicated()
		{
			return false;
		}
		
		/// <summary>
		/// Writes nothing; the day puts no fields into the stream.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}
		
		public void readExternal(IDataInput input)
		{
		}
	}
}
