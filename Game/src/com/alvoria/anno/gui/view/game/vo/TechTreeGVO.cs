namespace com.alvoria.anno.gui.view.game.vo {
	using mx.collections;

	/// <summary>
	/// One tech tree as the views show it: its id and its items (TechItemGVO).
	/// </summary>
	public class TechTreeGVO : flash.Object {
		public int id;
		public ArrayCollection items = new ArrayCollection(null);

		public TechTreeGVO(int id) {
			this.id = id;
		}
	}
}
