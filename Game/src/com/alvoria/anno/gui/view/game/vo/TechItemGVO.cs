namespace com.alvoria.anno.gui.view.game.vo {
	using com.alvoria.anno.item;
	using mx.collections;

	/// <summary>
	/// One leaf of a tech tree as the views show it; TechTreeProxy keeps its state up to date.
	/// </summary>
	public class TechItemGVO : flash.Object {
		/// <summary>
		/// The entity number of the leaf.
		/// </summary>
		public int id;
		/// <summary>
		/// The first cost amount of the next charge.
		/// </summary>
		public double cost;
		public string name;
		public flash.Vector<ItemDescriptionVO> effects;
		public ArrayList dependsOn;
		public int charges;
		public int maxCharges;
		public bool topLevel;
		public bool hasCharges;
		public bool hasChargesLeft;
		public bool isUnlockable;
		public bool isUnlocked;
		public string unlockAchievement;
		public bool isAchievementUnlocked;

		public TechItemGVO(int id, double cost, string name, flash.Vector<ItemDescriptionVO> effects) {
			this.id = id;
			this.cost = cost;
			this.name = name;
			this.effects = effects;
		}
	}
}
