/*
 * Defines a closed set of six location actions as fixed singleton instances, each carrying a name,
 * an ordinal and an XML name. Lookups by ordinal, name or XML name check the instances in
 * declaration order and throw ArgumentException when nothing matches. values() hands out one
 * shared vector built during type initialization. The serialization members write and read
 * nothing, and duplicate returns the same instance, so the instance's identity is what carries the
 * value.
 */
namespace com.alvoria.anno.quest {
    using FluorineFx.AMF3;
	using flash;
    using System;

	public class LocationAction : flash.Object, IExternalizable ,Duplicable, VODynamicType
    {
            private readonly string _name;
            private readonly int _ordinal;
            private readonly string __xMLName;
            /// <summary>
            /// The constructor is private, so no instances exist beyond the static fields below.
            /// </summary>
            private LocationAction(string name, int ordinal, string XMLName)
            {
              this._name = name;
              this._ordinal = ordinal;
              this.__xMLName = XMLName;
            }

            public static readonly LocationAction NONE = new LocationAction("NONE", 0, "none");
            public static readonly LocationAction ACCEPT = new LocationAction("ACCEPT", 1, "accept");
            public static readonly LocationAction PROCESS = new LocationAction("PROCESS", 2, "process");
            public static readonly LocationAction SOLVED = new LocationAction("SOLVED", 3, "solved");
            public static readonly LocationAction FINISH = new LocationAction("FINISH", 4, "finish");
            public static readonly LocationAction ALL = new LocationAction("ALL", 5, "all");
            /// <summary>
            /// Must stay after the six instances. Static initializers run in textual order, so
            /// moving this line above them would fill the vector with nulls.
            /// </summary>
            private static readonly Vector<LocationAction> sEnumValues = makeEnumValues();

            /// <summary>
            /// Example: 3 returns SOLVED, while 6 or -1 throws.
            /// </summary>
            public static LocationAction byOrdinal(int ordinal)
            {
                if (ordinal == NONE.ordinal) return NONE;
				if (ordinal == ACCEPT.ordinal) return ACCEPT;
				if (ordinal == PROCESS.ordinal) return PROCESS;
				if (ordinal == SOLVED.ordinal) return SOLVED;
				if (ordinal == FINISH.ordinal) return FINISH;
				if (ordinal == ALL.ordinal) return ALL;
                throw new ArgumentException("No LocationAction value found for ordinal " + ordinal);
            }

            /// <summary>
            /// The match is case-sensitive on the upper-case name, so "accept" fails here but works
            /// in byXMLName. A null argument throws NullReferenceException from the Equals call.
            /// </summary>
            public static LocationAction byName(string name)
            {
                if (name.Equals(NONE.name)) return NONE;
				if (name.Equals(ACCEPT.name)) return ACCEPT;
				if (name.Equals(PROCESS.name)) return PROCESS;
				if (name.Equals(SOLVED.name)) return SOLVED;
				if (name.Equals(FINISH.name)) return FINISH;
				if (name.Equals(ALL.name)) return ALL;
                throw new ArgumentException("No LocationAction value found for name " + name);
            }

            public static LocationAction byXMLName(string XMLName)
            {
                if (XMLName.Equals(NONE.XMLName)) return NONE;
				if (XMLName.Equals(ACCEPT.XMLName)) return ACCEPT;
				if (XMLName.Equals(PROCESS.XMLName)) return PROCESS;
				if (XMLName.Equals(SOLVED.XMLName)) return SOLVED;
				if (XMLName.Equals(FINISH.XMLName)) return FINISH;
				if (XMLName.Equals(ALL.XMLName)) return ALL;
                throw new ArgumentException("No LocationAction value found for XMLName " + XMLName);
            }


            /// <summary>
            /// Slot i holds the instance whose ordinal is i, so values()[ordinal] agrees with
            /// byOrdinal.
            /// </summary>
            private static Vector<LocationAction> makeEnumValues()
            {
                Vector<LocationAction> values = new Vector<LocationAction>(6);
                values[0] = NONE;
                values[1] = ACCEPT;
                values[2] = PROCESS;
                values[3] = SOLVED;
                values[4] = FINISH;
                values[5] = ALL;
                return values;
            }

            /// <summary>
            /// Returns the same vector on every call, so writing into it changes what every later
            /// caller sees.
            /// </summary>
            public static Vector<LocationAction> values()
            {
                return sEnumValues;
            }

            public override string toString()
            {
                return name;
            }

            public string name
            {
                get { return _name; }
            }

            public int ordinal
            {
                get { return _ordinal; }
            }

            public string XMLName
            {
                get { return __xMLName; }
            }


            public System.Type serializationType()
            {
                return typeof(LocationAction);
            }
            /// <summary>
            /// Instances are singletons, so the copy is the instance itself, and isDuplicated stays
            /// false.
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
            /// Both methods are empty: the value is neither written to nor read from the stream
            /// here.
            /// </summary>
            public void writeExternal(IDataOutput output)
            {
            }

            public void readExternal(IDataInput input)
            {
            }


	}
}
