/*
 * Defines a fixed set of seven weekday values as a class-based enum, each carrying a code name, a
 * zero-based ordinal, an XML name and a numeric Java value. Lookups by any of these four keys test
 * the instances in Sunday-to-Saturday order and throw ArgumentException when none matches. The
 * values vector is built once from the static fields. Duplication hands back the same instance,
 * and the AMF3 read and write methods move no data.
 */
using System;

namespace com.alvoria.anno.quest
{

	using IDataInput = FluorineFx.AMF3.IDataInput;
	using IDataOutput = FluorineFx.AMF3.IDataOutput;
	using IExternalizable = FluorineFx.AMF3.IExternalizable;
	
	
	public class TriggerWeekdayEnum:global::flash.Object, IExternalizable, Duplicable, VODynamicType
	{

		private readonly string _name;

		private readonly int _ordinal;

		private readonly string __xMLName;

		private readonly int __javaValue;
		
		/// <summary>
		/// The constructor is private, so the seven static fields below are the only instances and
		/// reference equality identifies a day.
		/// </summary>
		private TriggerWeekdayEnum(string name, int ordinal, string XMLName, int javaValue):base()
		{
			_name = name;
			_ordinal = ordinal;
			__xMLName = XMLName;
			__javaValue = javaValue;
		}

		/// <summary>
		/// Java values run one above the ordinal, e.g. Sunday 0 to 1 and Saturday 6 to 7; Sunday's
		/// code name is mixed case while the other days use uppercase.
		/// </summary>
		public static readonly TriggerWeekdayEnum Sunday = new TriggerWeekdayEnum("Sunday", 0, "Sunday", 1);

		public static readonly TriggerWeekdayEnum MONDAY = new TriggerWeekdayEnum("MONDAY", 1, "Monday", 2);

		public static readonly TriggerWeekdayEnum TUESDAY = new TriggerWeekdayEnum("TUESDAY", 2, "Tuesday", 3);

		public static readonly TriggerWeekdayEnum WEDNESDAY = new TriggerWeekdayEnum("WEDNESDAY", 3, "Wednesday", 4);

		public static readonly TriggerWeekdayEnum THURSDAY = new TriggerWeekdayEnum("THURSDAY", 4, "Thursday", 5);

		public static readonly TriggerWeekdayEnum FRIDAY = new TriggerWeekdayEnum("FRIDAY", 5, "Friday", 6);

		public static readonly TriggerWeekdayEnum SATURDAY = new TriggerWeekdayEnum("SATURDAY", 6, "Saturday", 7);
    
		/// <summary>
		/// Static initializers run in textual order, so this must stay below the seven day fields
		/// or makeEnumValues would store nulls.
		/// </summary>
		private static readonly flash.Vector<TriggerWeekdayEnum> sEnumValues = makeEnumValues();

		/// <summary>
		/// Each branch compares against a day's ordinal, e.g. 3 returns WEDNESDAY while 7 or -1
		/// reach the throw.
		/// </summary>
		public static TriggerWeekdayEnum byOrdinal(int ordinal)
		{
			if (ordinal == Sunday.ordinal)
			{
				return Sunday;
			}
			else if (ordinal == MONDAY.ordinal)
			{
				return MONDAY;
			}
			else if (ordinal == TUESDAY.ordinal)
			{
				return TUESDAY;
			}
			else if (ordinal == WEDNESDAY.ordinal)
			{
				return WEDNESDAY;
			}
			else if (ordinal == THURSDAY.ordinal)
			{
				return THURSDAY;
			}
			else if (ordinal == FRIDAY.ordinal)
			{
				return FRIDAY;
			}
			else if (ordinal == SATURDAY.ordinal)
			{
				return SATURDAY;
			}
			else
			{
				throw new System.ArgumentException("No TriggerWeekdayEnum value found for ordinal " + ordinal);
			}
		}

		public static TriggerWeekdayEnum byName(string name)
		{
			// string.Equals is case-sensitive, so "MONDAY" matches but "Monday" throws; a null
			// name fails on the Equals call itself.
			if (name.Equals(Sunday.name))
			{
				return Sunday;
			}
			else if (name.Equals(MONDAY.name))
			{
				return MONDAY;
			}
			else if (name.Equals(TUESDAY.name))
			{
				return TUESDAY;
			}
			else if (name.Equals(WEDNESDAY.name))
			{
				return WEDNESDAY;
			}
			else if (name.Equals(THURSDAY.name))
			{
				return THURSDAY;
			}
			else if (name.Equals(FRIDAY.name))
			{
				return FRIDAY;
			}
			else if (name.Equals(SATURDAY.name))
			{
				return SATURDAY;
			}
			else
			{
				throw new System.ArgumentException("No TriggerWeekdayEnum value found for name " + name);
			}
		}

		public static TriggerWeekdayEnum byXMLName(string XMLName)
		{
			// XML names are capitalized, so "Monday" returns MONDAY and "MONDAY" throws.
			if (XMLName.Equals(Sunday.XMLName))
			{
				return Sunday;
			}
			else if (XMLName.Equals(MONDAY.XMLName))
			{
				return MONDAY;
			}
			else if (XMLName.Equals(TUESDAY.XMLName))
			{
				return TUESDAY;
			}
			else if (XMLName.Equals(WEDNESDAY.XMLName))
			{
				return WEDNESDAY;
			}
			else if (XMLName.Equals(THURSDAY.XMLName))
			{
				return THURSDAY;
			}
			else if (XMLName.Equals(FRIDAY.XMLName))
			{
				return FRIDAY;
			}
			else if (XMLName.Equals(SATURDAY.XMLName))
			{
				return SATURDAY;
			}
			else
			{
				throw new System.ArgumentException("No TriggerWeekdayEnum value found for XMLName " + XMLName);
			}
		}

		public static TriggerWeekdayEnum byJavaValue(int javaValue)
		{
			// Valid inputs are 1 to 7, e.g. 1 gives Sunday; 0 throws because no day has it.
			if (javaValue == Sunday.javaValue)
			{
				return Sunday;
			}
			else if (javaValue == MONDAY.javaValue)
			{
				return MONDAY;
			}
			else if (javaValue == TUESDAY.javaValue)
			{
				return TUESDAY;
			}
			else if (javaValue == WEDNESDAY.javaValue)
			{
				return WEDNESDAY;
			}
			else if (javaValue == THURSDAY.javaValue)
			{
				return THURSDAY;
			}
			else if (javaValue == FRIDAY.javaValue)
			{
				return FRIDAY;
			}
			else if (javaValue == SATURDAY.javaValue)
			{
				return SATURDAY;
			}
			else
			{
				throw new System.ArgumentException("No TriggerWeekdayEnum value found for javaValue " + javaValue);
			}
		}
    

		private static flash.Vector<TriggerWeekdayEnum> makeEnumValues()
		{
		    // Each index equals that day's ordinal, so values()[n] and byOrdinal(n) give the same
		    // day for n from 0 to 6.
		    flash.Vector<TriggerWeekdayEnum>	values	=	new flash.Vector<TriggerWeekdayEnum>(7);
		    values[0] = Sunday;	
		    values[1] = MONDAY;	
		    values[2] = TUESDAY;	
		    values[3] = WEDNESDAY;	
		    values[4] = THURSDAY;	
		    values[5] = FRIDAY;	
		    values[6] = SATURDAY;	
			return values;
		}
  
		public static flash.Vector<TriggerWeekdayEnum> values()
		{
			// Returns the vector built at class load rather than a new one on each call.
			return sEnumValues;
		}
    

		override public string toString()
		{
			// Yields the code name, e.g. "MONDAY", not the XML name "Monday".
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
    

		/// 
		/// <summary> * gets XML name for the enum </summary>
		/// 
		public string XMLName
		{
			get
			{
				return __xMLName;
			}
			
		}
    

		/// 
		/// <summary> * gets Java value for the enum </summary>
		/// 
		public int javaValue
		{
			get
			{
				return __javaValue;
			}
			
		}
    

			// generated by stg
		/// <summary> * @private </summary>

		public System.Type serializationType()
		{
			return typeof(TriggerWeekdayEnum);
		}
         
		public VODynamicType duplicate()
		{
			// Instances are shared singletons, so duplication returns this one and isDuplicated
			// reports false.
			return this;
		}
        
		public bool isDuplicated()
		{
			return false;
		}


		/// <summary>
		/// Neither externalization method touches the stream, so these methods carry no field of
		/// the day in AMF3 data.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}
        
		public void readExternal(IDataInput input)
		{
		}


    
	
	}

}
