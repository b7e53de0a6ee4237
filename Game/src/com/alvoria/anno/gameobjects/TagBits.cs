/*
 * Named single-bit flags for tagging game objects. Creating each static instance registers its
 * name and bit in the two TagBitsHashMap tables, so the tables are filled as soon as TagBits'
 * static fields initialise. getBitsFromCommaSeparatedStringList uses the name table to turn a
 * comma-separated tag list into one OR-ed int mask.
 */
namespace com.alvoria.anno.gameobjects
{
    using System;
    using System.Runtime.CompilerServices;

    public class TagBits : flash.Object
    {
        /// <summary>
        /// The single bit this tag owns. The tags are combined with bitwise OR into masks.
        /// </summary>
        public int mBit;
        public static readonly TagBits animation = new TagBits(1, "animation");
        public static readonly TagBits building = new TagBits(2, "building");
        public static readonly TagBits ground = new TagBits(4, "ground");
        public static readonly TagBits vegetation = new TagBits(8, "vegetation");
        public static readonly TagBits stone = new TagBits(0x10, "stone");
        public static readonly TagBits mountain = new TagBits(0x20, "mountain");
        public static readonly TagBits scenery = new TagBits(0x40, "scenery");
        public static readonly TagBits deposit = new TagBits(0x80, "deposit");
        public static readonly TagBits water = new TagBits(0x100, "water");
        public static readonly TagBits tree = new TagBits(0x200, "tree");
        public static readonly TagBits fish = new TagBits(0x400, "fish");
        /// <summary>
        /// The registered name "complex" differs from the field name, and string lists must use
        /// "complex".
        /// </summary>
        public static readonly TagBits streamImmediately = new TagBits(0x800, "complex");
        public static readonly TagBits singleton = new TagBits(0x1000, "singleton");
        public static readonly TagBits homezone = new TagBits(0x2000, "homezone");
        public static readonly TagBits shipanchor = new TagBits(0x4000, "shipanchor");
        public static readonly TagBits root = new TagBits(0x8000, "root");
        /// <summary>
        /// Bit values double with each tag. A tag's name is its lookup key in TagBitsHashMap, so
        /// adding a tag needs a bit that no other tag uses.
        /// </summary>
        public static readonly TagBits unmoveable = new TagBits(0x10000, "unmoveable");
        public static readonly TagBits forbidaddeffectitem = new TagBits(0x20000, "forbidaddeffectitem");
        /// <summary>
        /// Registered under the name "forest02".
        /// </summary>
        public static readonly TagBits forest02 = new TagBits(0x80000, "forest02");
        public static readonly TagBits residence = new TagBits(0x100000, "residence");
        public static readonly TagBits workyard = new TagBits(0x200000, "workyard");
        public static readonly TagBits pierBase = new TagBits(0x400000, "pierbase");
        public static readonly TagBits pierSlot = new TagBits(0x800000, "pierslot");
        /// <summary>
        /// Registered as "apples", not "cider"; text lists must use the registered name.
        /// </summary>
        public static readonly TagBits cider = new TagBits(0x1000000, "apples");
        public static readonly TagBits hemp = new TagBits(0x2000000, "hemp");
        public static readonly TagBits wheat = new TagBits(0x4000000, "wheat");
        public static readonly TagBits grapes = new TagBits(0x8000000, "grapes");
        public static readonly TagBits beeswax = new TagBits(0x10000000, "beeswax");
        public static readonly TagBits herb = new TagBits(0x20000000, "herb");
        public static readonly TagBits forest01 = new TagBits(0x40000000, "forest01");
        /// <summary>
        /// Static initializers run in textual order, and every tag read here is declared above, so
        /// all bits are set when the OR runs. The sum is
        /// 0x1000000+0x2000000+0x4000000+0x8000000+0x10000000+0x20000000+0x40000000 = 0x7F000000.
        /// Adding forest02's 0x80000 gives 0x7F080000. The field is not readonly.
        /// </summary>
        public static int allFertilityTagBits = (((((((cider.mBit | hemp.mBit) | wheat.mBit) | grapes.mBit) | beeswax.mBit) | herb.mBit) | forest01.mBit) | forest02.mBit);
        /// <summary>
        /// -2147483648 is int.MinValue, the sign bit 0x80000000, so any int mask that includes
        /// warehouse is negative.
        /// </summary>
        public static readonly TagBits warehouse = new TagBits(-2147483648, "warehouse");

        /// <summary>
        /// Registers the pair in both directions. A name or bit used twice overwrites the earlier
        /// entry in that table.
        /// </summary>
        public TagBits(int _bit, string _name)
        {
            this.mBit = _bit;
            TagBitsHashMap.mStringToBit[_name] = _bit;
            TagBitsHashMap.mBitToString[_bit] = _name;
        }

        /// <summary>
        /// Splits on "," and ORs the bit registered for each piece. For example, "building,water"
        /// gives 2 | 0x100 = 0x102. An empty list part or a repeated name adds nothing new.
        /// </summary>
        public static int getBitsFromCommaSeparatedStringList(string _stringCommaSeparated)
        {
            flash.Array names = flash.String.split(_stringCommaSeparated, ",");
            int bits = 0;
            int i = 0;
            while (i < names.Length)
            {
                // Pieces are used exactly as split, so a space after a comma stays part of the
                // lookup name.
                string name = flash.Object.@string(names[i]);
                int bit = flash.Object.@int(TagBitsHashMap.mStringToBit[name]);
                bits = (bits | bit);
                i++;
            }
            return bits;
        }
    }
}
