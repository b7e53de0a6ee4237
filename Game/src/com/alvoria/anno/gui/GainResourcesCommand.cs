/*
 * String names for resource gains by source. Each value is the constant name prefixed with
 * GAIN_RESOURCES_, so QUEST is "GAIN_RESOURCES_QUEST".
 */
namespace com.alvoria.anno.gui
{
    public class GainResourcesCommand
    {
        public const string QUEST = "GAIN_RESOURCES_QUEST";
        public const string INVENTORY = "GAIN_RESOURCES_INVENTORY";
        public const string SHOP = "GAIN_RESOURCES_SHOP";
        public const string LEVELUP = "GAIN_RESOURCES_LEVELUP";
        public const string TO_BUILDING = "GAIN_RESOURCES_TO_BUILDING";
        public const string FROM_BUILDING = "GAIN_RESOURCES_FROM_BUILDING";
        public const string FROM_ITEM_PRODUCER = "GAIN_RESOURCES_FROM_ITEM_PRODUCER";

        public GainResourcesCommand()
        {
        }
    }
}
