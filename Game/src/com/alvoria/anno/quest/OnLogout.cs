/*
 * Two fixed OnLogout instances, CONTINUE with ordinal 0 and STOP with ordinal 1, form a closed set
 * looked up by ordinal, name or XML name. Each lookup throws ArgumentException when nothing
 * matches. The ordinals run opposite to OnEventEnd, where STOP is 0, so an ordinal is only
 * meaningful together with its type.
 */
namespace com.alvoria.anno.quest {
    using FluorineFx.AMF3;
	using flash;
    using System;

	public class OnLogout : flash.Object, IExternalizable ,Duplicable, VODynamicType
    {
            private readonly string _name;
            private readonly int _ordinal;
            private readonly string __xMLName;
            private OnLogout(string name, int ordinal, string XMLName)
            {
              this._name = name;
              this._ordinal = ordinal;
              this.__xMLName = XMLName;
            }

            public static readonly OnLogout CONTINUE = new OnLogout("CONTINUE", 0, "continue");
            public static readonly OnLogout STOP = new OnLogout("STOP", 1, "stop");
            /// <summary>
            /// Must come after both instances, because static initializers run in textual order.
            /// </summary>
            private static readonly Vector<OnLogout> sEnumValues = makeEnumValues();

            /// <summary>
            /// Example: 0 gives CONTINUE, 1 gives STOP, and any other int throws.
            /// </summary>
            public static OnLogout byOrdinal(int ordinal)
            {
                if (ordinal == CONTINUE.ordinal) return CONTINUE;
				if (ordinal == STOP.ordinal) return STOP;
                throw new ArgumentException("No OnLogout value found for ordinal " + ordinal);
            }

            /// <summary>
            /// An exact, case-sensitive match on the upper-case name. A null argument throws
            /// NullReferenceException.
            /// </summary>
            public static OnLogout byName(string name)
            {
                if (name.Equals(CONTINUE.name)) return CONTINUE;
				if (name.Equals(STOP.name)) return STOP;
                throw new ArgumentException("No OnLogout value found for name " + name);
            }

            public static OnLogout byXMLName(string XMLName)
            {
                if (XMLName.Equals(CONTINUE.XMLName)) return CONTINUE;
				if (XMLName.Equals(STOP.XMLName)) return STOP;
                throw new ArgumentException("No OnLogout value found for XMLName " + XMLName);
            }


            /// <summary>
            /// Slot i holds the instance whose ordinal is i.
            /// </summary>
            private static Vector<OnLogout> makeEnumValues()
            {
                Vector<OnLogout> values = new Vector<OnLogout>(2);
                values[0] = CONTINUE;
                values[1] = STOP;
                return values;
            }

            /// <summary>
            /// Every call returns the same shared vector.
            /// </summary>
            public static Vector<OnLogout> values()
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
                return typeof(OnLogout);
            }
            /// <summary>
            /// Each value is a singleton, so the copy is the instance itself.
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
            /// Writes nothing to the stream.
            /// </summary>
            public void writeExternal(IDataOutput output)
            {
            }

            public void readExternal(IDataInput input)
            {
            }


	}
}
