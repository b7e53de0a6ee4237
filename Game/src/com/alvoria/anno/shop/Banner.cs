namespace com.alvoria.anno.shop {
	/// <summary>
	/// A shop banner as the shop screen shows it: the sprite (source), where a click leads
	/// (linkType and target, or the item id) and its slot.
	/// </summary>
	public class Banner : flash.Object {
		public int id;
		public string linkType;
		public int slot;
		public string source;
		public string target;
	}
}
