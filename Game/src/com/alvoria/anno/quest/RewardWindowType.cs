/*
 * Defines a fixed set of seven reward window kinds as shared singleton instances of a class, which
 * gives enum-like behaviour on the flash.Object base. Each instance carries four keys: an
 * upper-case name, an ordinal, a persistId and a lower-case XMLName. There is one lookup method
 * per key; each tests the constants in declaration order and throws ArgumentException when nothing
 * matches. The values vector is built once during static initialization and holds the constants
 * indexed by ordinal. Duplication returns the same instance, so a copied object still points at
 * the original constant.
 */
using FluorineFx.AMF3;
using flash;
using System;

namespace com.alvoria.anno.quest
{
    public class RewardWindowType : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// The four keys are readonly and set only by the private constructor, so no constant's
        /// keys change after static initialization.
        /// </summary>
        private readonly string _name;
        private readonly int _ordinal;
        private readonly int __persistId;
        private readonly string __xMLName;

        /// <summary>
        /// For every constant here ordinal and persistId are equal (NO is 0 and 0, POPUP is 6 and
        /// 6), and XMLName is name in lower case, such as "player_level_up" for PLAYER_LEVEL_UP.
        /// </summary>
        public static readonly RewardWindowType NO = new RewardWindowType("NO", 0, 0, "no");
        public static readonly RewardWindowType QUESTBOOK = new RewardWindowType("QUESTBOOK", 1, 1, "questbook");
        public static readonly RewardWindowType PLAYER_LEVEL_UP = new RewardWindowType("PLAYER_LEVEL_UP", 2, 2, "player_level_up");
        public static readonly RewardWindowType CITY_LEVEL_UP = new RewardWindowType("CITY_LEVEL_UP", 3, 3, "city_level_up");
        public static readonly RewardWindowType CHAPTER_UP = new RewardWindowType("CHAPTER_UP", 4, 4, "chapter_up");
        public static readonly RewardWindowType SHOW_EVENT = new RewardWindowType("SHOW_EVENT", 5, 5, "show_event");
        public static readonly RewardWindowType POPUP = new RewardWindowType("POPUP", 6, 6, "popup");

        /// <summary>
        /// Must stay after the constants. Static field initializers run in textual order, so
        /// makeEnumValues sees the constants already built here; placed earlier, it would store
        /// nulls.
        /// </summary>
        private static readonly Vector<RewardWindowType> sEnumValues = makeEnumValues();

        /// <summary>
        /// Being private, the constructor stops other code from creating instances, so the seven
        /// constants are the only values of this type.
        /// </summary>
        private RewardWindowType(string name, int ordinal, int persistId, string XMLName)
        {
            _name = name;
            _ordinal = ordinal;
            __persistId = persistId;
            __xMLName = XMLName;
        }

        /// <summary>
        /// Compares against each constant's ordinal in turn and returns the first match; a value
        /// outside 0 to 6, such as 7 or -1, reaches the throw.
        /// </summary>
        public static RewardWindowType byOrdinal(int ordinal)
        {
            if (ordinal == NO.ordinal)
            {
                return NO;
            }
            if (ordinal == QUESTBOOK.ordinal)
            {
                return QUESTBOOK;
            }
            if (ordinal == PLAYER_LEVEL_UP.ordinal)
            {
                return PLAYER_LEVEL_UP;
            }
            if (ordinal == CITY_LEVEL_UP.ordinal)
            {
                return CITY_LEVEL_UP;
            }
            if (ordinal == CHAPTER_UP.ordinal)
            {
                return CHAPTER_UP;
            }
            if (ordinal == SHOW_EVENT.ordinal)
            {
                return SHOW_EVENT;
            }
            if (ordinal == POPUP.ordinal)
            {
                return POPUP;
            }

            throw new System.ArgumentException("No RewardWindowType value found for ordinal " + ordinal);
        }

        /// <summary>
        /// Matching uses string.Equals, which is case-sensitive, so byName("QUESTBOOK") returns
        /// QUESTBOOK while byName("questbook") throws; a null name fails with
        /// NullReferenceException on the first Equals call.
        /// </summary>
        public static RewardWindowType byName(string name)
        {
            if (name.Equals(NO.name))
            {
                return NO;
            }
            if (name.Equals(QUESTBOOK.name))
            {
                return QUESTBOOK;
            }
            if (name.Equals(PLAYER_LEVEL_UP.name))
            {
                return PLAYER_LEVEL_UP;
            }
            if (name.Equals(CITY_LEVEL_UP.name))
            {
                return CITY_LEVEL_UP;
            }
            if (name.Equals(CHAPTER_UP.name))
            {
                return CHAPTER_UP;
            }
            if (name.Equals(SHOW_EVENT.name))
            {
                return SHOW_EVENT;
            }
            if (name.Equals(POPUP.name))
            {
                return POPUP;
            }

            throw new System.ArgumentException("No RewardWindowType value found for name " + name);
        }

        /// <summary>
        /// Same search keyed on persistId; since it equals the ordinal for every constant here,
        /// byPersistId(3) and byOrdinal(3) both give CITY_LEVEL_UP.
        /// </summary>
        public static RewardWindowType byPersistId(int persistId)
        {
            if (persistId == NO.persistId)
            {
                return NO;
            }
            if (persistId == QUESTBOOK.persistId)
            {
                return QUESTBOOK;
            }
            if (persistId == PLAYER_LEVEL_UP.persistId)
            {
                return PLAYER_LEVEL_UP;
            }
            if (persistId == CITY_LEVEL_UP.persistId)
            {
                return CITY_LEVEL_UP;
            }
            if (persistId == CHAPTER_UP.persistId)
            {
                return CHAPTER_UP;
            }
            if (persistId == SHOW_EVENT.persistId)
            {
                return SHOW_EVENT;
            }
            if (persistId == POPUP.persistId)
            {
                return POPUP;
            }

            throw new System.ArgumentException("No RewardWindowType value found for persistId " + persistId);
        }

        /// <summary>
        /// Takes the lower-case keys, as the counterpart of byName: byXMLName("chapter_up") returns
        /// CHAPTER_UP, whereas "CHAPTER_UP" matches nothing here and throws.
        /// </summary>
        public static RewardWindowType byXMLName(string XMLName)
        {
            if (XMLName.Equals(NO.XMLName))
            {
                return NO;
            }
            if (XMLName.Equals(QUESTBOOK.XMLName))
            {
                return QUESTBOOK;
            }
            if (XMLName.Equals(PLAYER_LEVEL_UP.XMLName))
            {
                return PLAYER_LEVEL_UP;
            }
            if (XMLName.Equals(CITY_LEVEL_UP.XMLName))
            {
                return CITY_LEVEL_UP;
            }
            if (XMLName.Equals(CHAPTER_UP.XMLName))
            {
                return CHAPTER_UP;
            }
            if (XMLName.Equals(SHOW_EVENT.XMLName))
            {
                return SHOW_EVENT;
            }
            if (XMLName.Equals(POPUP.XMLName))
            {
                return POPUP;
            }

            throw new System.ArgumentException("No RewardWindowType value found for XMLName " + XMLName);
        }

        /// <summary>
        /// Puts each constant at the index equal to its ordinal, so values()[n] and byOrdinal(n)
        /// agree. A new constant needs a larger size and its own slot here, as well as a branch in
        /// every lookup.
        /// </summary>
        private static Vector<RewardWindowType> makeEnumValues()
        {
            Vector<RewardWindowType> result = new Vector<RewardWindowType>(7);
            result[0] = NO;
            result[1] = QUESTBOOK;
            result[2] = PLAYER_LEVEL_UP;
            result[3] = CITY_LEVEL_UP;
            result[4] = CHAPTER_UP;
            result[5] = SHOW_EVENT;
            result[6] = POPUP;
            return result;
        }

        /// <summary>
        /// Returns the stored vector itself, so every caller shares the same instance.
        /// </summary>
        public static Vector<RewardWindowType> values()
        {
            return sEnumValues;
        }

        public override string toString()
        {
            return _name;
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

        public int persistId
        {
            get
            {
                return __persistId;
            }
        }

        public string XMLName
        {
            get
            {
                return __xMLName;
            }
        }

        public Type serializationType()
        {
            return typeof(RewardWindowType);
        }

        /// <summary>
        /// The constants never change, so duplicating returns this instead of a new object, and
        /// isDuplicated reports false because no copy is made.
        /// </summary>
        public VODynamicType duplicate()
        {
            return this;
        }

        public bool isDuplicated()
        {
            return false;
        }

        public void writeExternal(IDataOutput output)
        {
        }

        public void readExternal(IDataInput input)
        {
        }
    }
}
