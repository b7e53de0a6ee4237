/*
 * Wraps the enum AsEnum, which lists resource kinds with explicit integer values 0 to 37 in
 * declaration order.
 */
namespace AOT
{
    public class ResourceType
    {
        /// <summary>
        /// Because the values are explicit, reordering members keeps their numbers. Changing a
        /// number changes which member any stored integer maps to.
        /// </summary>
        public enum AsEnum
        {
            WOOD                = 0,
            STONE               = 1,
            TOOLS               = 2,
            GLASS               = 3,
            ALMONDS             = 4,
            ANIMAL_HIDES        = 5,
            BEER                = 6,
            BEESWAX             = 7,
            BRASS               = 8,
            BREAD               = 9,
            BRINE               = 10,
            BROCADE_ROBES       = 11,
            CANDLES             = 12,
            CANDLESTICKS        = 13,
            CARPETS             = 14,
            CATTLE              = 15,
            CLAY                = 16,
            COAL                = 17,
            COFFEE              = 18,
            COFFEE_BEANS        = 19,
            COPPER_ORE          = 20,
            FISH                = 21,
            FLOUR               = 22,
            FUR_COATS           = 23,
            GOLD                = 24,
            GOLD_ORE            = 25,
            GRAPES              = 26,
            HEMP                = 27,
            HERBS               = 28,
            INDIGO              = 29,
            IRON_ORE            = 30,
            MARZIPAN            = 31,
            MEAT                = 32,
            MILK                = 33,
            MOSAIC              = 34,
            QUARTZ              = 35,
            WHEAT               = 36,
            WINE                = 37,

            /// <summary>
            /// PLACEHOLDER has no explicit value, so it takes the next one, 38.
            /// </summary>
            PLACEHOLDER
        }
    }
}
