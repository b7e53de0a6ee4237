/*
 * Three fixed OnPretriggerFail instances, WAIT, SKIP and IGNORE, with ordinals 0 to 2 and
 * lower-case XML names, form a closed set. It can be resolved by ordinal, name or XML name, and
 * each lookup throws ArgumentException when nothing matches. The shared values vector is filled
 * from the instances at type initialization, and duplicate returns the instance itself, since each
 * value is a singleton.
 */
namespace com.alvoria.anno.quest {
    using FluorineFx.AMF3;
	using flash;
    using System;

	public class OnPretriggerFail : flash.Object, IExternalizable ,Duplicable, VODynamicType
    {
            private readonly string _name;
            private readonly int _ordinal;
            private readonly string __xMLName;
            private OnPretriggerFail(string name, int ordinal, string XMLName)
            {
              this._name = name;
              this._ordinal = ordinal;
              this.__xMLName = XMLName;
            }

            public static readonly OnPretriggerFail WAIT = new OnPretriggerFail("WAIT", 0, "wait");
            public static readonly OnPretriggerFail SKIP = new OnPretriggerFail("SKIP", 1, "skip");
            public static readonly OnPretriggerFail IGNORE = new OnPretriggerFail("IGNORE", 2, "ignore");
            /// <summary>
            /// Must stay below the three instances, because static initializers run in textual
            /// order and the vector would otherwise hold nulls.
            /// </summary>
            private static readonly Vector<OnPretriggerFail> sEnumValues = makeEnumValues();

            /// <summary>
            /// Example: 2 gives IGNORE, while 3 or -1 throws.
            /// </summary>
            public static OnPretriggerFail byOrdinal(int ordinal)
            {
                if (ordinal == WAIT.ordinal) return WAIT;
				if (ordinal == SKIP.ordinal) return SKIP;
				if (ordinal == IGNORE.ordinal) return IGNORE;
                throw new ArgumentException("No OnPretriggerFail value found for ordinal " + ordinal);
            }

            /// <summary>
            /// A case-sensitive match on the upper-case name. A null argument throws
            /// NullReferenceException.
            /// </summary>
            public static OnPretriggerFail byName(string name)
            {
                if (name.Equals(WAIT.name)) return WAIT;
				if (name.Equals(SKIP.name)) return SKIP;
				if (name.Equals(IGNORE.name)) return IGNORE;
                throw new ArgumentException("No OnPretriggerFail value found for name " + name);
            }

            /// <summary>
            /// Matches the lower-case XML names such as "skip", and "SKIP" fails here.
            /// </summary>
            public static OnPretriggerFail byXMLName(string XMLName)
            {
                if (XMLName.Equals(WAIT.XMLName)) return WAIT;
				if (XMLName.Equals(SKIP.XMLName)) return SKIP;
				if (XMLName.Equals(IGNORE.XMLName)) return IGNORE;
                throw new ArgumentException("No OnPretriggerFail value found for XMLName " + XMLName);
            }


            /// <summary>
            /// Slot i holds the instance whose ordinal is i, so indexing values() agrees with
            /// byOrdinal.
            /// </summary>
            private static Vector<OnPretriggerFail> makeEnumValues()
            {
                Vector<OnPretriggerFail> values = new Vector<OnPretriggerFail>(3);
                values[0] = WAIT;
                values[1] = SKIP;
                values[2] = IGNORE;
                return values;
            }

            /// <summary>
            /// Every caller receives the same shared vector.
            /// </summary>
            public static Vector<OnPretriggerFail> values()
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
                return typeof(OnPretriggerFail);
            }
            /// <summary>
            /// Singletons need no copy, so isDuplicated stays false.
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
            /// Both serialization methods are empty, so the value is not carried in these bytes.
            /// </summary>
            public void writeExternal(IDataOutput output)
            {
            }

            public void readExternal(IDataInput input)
            {
            }


	}
}
