/*
 * Three fixed instances, STOP, SOFTSTOP and CONTINUE, with ordinals 0 to 2 and lower-case XML
 * names, form a closed set that can be resolved by ordinal, name or XML name. Each lookup checks
 * the instances in order and throws ArgumentException when nothing matches. The cached values
 * vector is built from the instances during type initialization, and duplicate returns the
 * instance itself.
 */
namespace com.alvoria.anno.quest {
    using FluorineFx.AMF3;
	using flash;
    using System;

	public class OnEventEnd : flash.Object, IExternalizable ,Duplicable, VODynamicType
    {
            private readonly string _name;
            private readonly int _ordinal;
            private readonly string __xMLName;
            private OnEventEnd(string name, int ordinal, string XMLName)
            {
              this._name = name;
              this._ordinal = ordinal;
              this.__xMLName = XMLName;
            }

            public static readonly OnEventEnd STOP = new OnEventEnd("STOP", 0, "stop");
            public static readonly OnEventEnd SOFTSTOP = new OnEventEnd("SOFTSTOP", 1, "softstop");
            public static readonly OnEventEnd CONTINUE = new OnEventEnd("CONTINUE", 2, "continue");
            /// <summary>
            /// Must stay below the three instances, because static initializers run in textual
            /// order and the vector would otherwise hold nulls.
            /// </summary>
            private static readonly Vector<OnEventEnd> sEnumValues = makeEnumValues();

            /// <summary>
            /// Example: 1 gives SOFTSTOP, while 3 throws.
            /// </summary>
            public static OnEventEnd byOrdinal(int ordinal)
            {
                if (ordinal == STOP.ordinal) return STOP;
				if (ordinal == SOFTSTOP.ordinal) return SOFTSTOP;
				if (ordinal == CONTINUE.ordinal) return CONTINUE;
                throw new ArgumentException("No OnEventEnd value found for ordinal " + ordinal);
            }

            public static OnEventEnd byName(string name)
            {
                if (name.Equals(STOP.name)) return STOP;
				if (name.Equals(SOFTSTOP.name)) return SOFTSTOP;
				if (name.Equals(CONTINUE.name)) return CONTINUE;
                throw new ArgumentException("No OnEventEnd value found for name " + name);
            }

            /// <summary>
            /// Matches the lower-case XML names such as "softstop", and case must match exactly. A
            /// null argument throws NullReferenceException.
            /// </summary>
            public static OnEventEnd byXMLName(string XMLName)
            {
                if (XMLName.Equals(STOP.XMLName)) return STOP;
				if (XMLName.Equals(SOFTSTOP.XMLName)) return SOFTSTOP;
				if (XMLName.Equals(CONTINUE.XMLName)) return CONTINUE;
                throw new ArgumentException("No OnEventEnd value found for XMLName " + XMLName);
            }


            /// <summary>
            /// Slot i holds the instance whose ordinal is i.
            /// </summary>
            private static Vector<OnEventEnd> makeEnumValues()
            {
                Vector<OnEventEnd> values = new Vector<OnEventEnd>(3);
                values[0] = STOP;
                values[1] = SOFTSTOP;
                values[2] = CONTINUE;
                return values;
            }

            /// <summary>
            /// Every caller receives the same shared vector.
            /// </summary>
            public static Vector<OnEventEnd> values()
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
                return typeof(OnEventEnd);
            }
            /// <summary>
            /// Each value is a singleton, so a copy is the instance itself.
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
            /// Both serialization methods are empty, so no bytes are written or read for this value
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
