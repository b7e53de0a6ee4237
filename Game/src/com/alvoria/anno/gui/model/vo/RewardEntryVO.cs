/*
 * Holds one reward line (name, resource, amount, type) with flags that mark it as an item or as
 * unknown; both flags default to false. toString delegates to ToString, so both spellings produce
 * the same text.
 */
using flash;
using mx.collections;
using RalroTix;
namespace com.alvoria.anno.gui.model.vo
{
    /// RewardEntryVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class RewardEntryVO
    {
        public string name;

        public string resource;

        public double amount;

        public int type;

        public bool item;

        public bool unknown;

        public RewardEntryVO(string name, string resource, double amount, int type, bool item = false, bool unknown = false)
        {
            this.name = name;
            this.resource = resource;
            this.amount = amount;
            this.type = type;
            this.item = item;
            this.unknown = unknown;
        }

        public override string ToString()
        {
            // item is printed but unknown is not part of the text.
            return string.Format("(RewardEntryVO: type={0}, name={1}, res={2}, amount={3}, item={4})", type.toString(), name, resource, amount.toString(), item.toString());
        }

        public string toString()
        {
            return ToString();
        }
    }
}
