/*
 * List of goods ids for a named tab; the constructor creates the list, and addGood appends ids,
 * duplicates included.
 */
namespace com.alvoria.anno.clientlogic
{

	public class GoodsGroupInfo : flash.Object
	{
		public int tabId;
		public string name;
		public flash.Vector<int> goods;

		public GoodsGroupInfo()
		{

			this.goods = new flash.Vector<int>();
		}

		public virtual void addGood(int goodId)
		{
			this.goods.push(goodId);
		}
	}
}
