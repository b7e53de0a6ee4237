namespace com.alvoria.anno.clientlogic {
	using flash;
	using mx.collections;

	/// <summary>
	/// A building as the build menu and production chain views show it, built by InitManager from
	/// the gui resources and completed with the costs of its definition.
	/// </summary>
	public class BuildingGVO : flash.Object {
		public string name;
		/// <summary>
		/// The resources the building consumes.
		/// </summary>
		public Vector<string> input = new Vector<string>();
		/// <summary>
		/// The resource the building produces, or null.
		/// </summary>
		public string output;
		/// <summary>
		/// The citizen level the building belongs to, or null.
		/// </summary>
		public string level;
		public int minimumFields;
		public string buildingIcon;
		public string type;
		public ArrayCollection buildCosts;
		public int upkeepCosts;
		public ArrayCollection upgradeCosts;
		public bool isUnlocked;
		public bool isAffordable;
		public float productionChainEfficiency;

		public BuildingGVO(string name) {
			this.name = name;
		}

		/// <summary>
		/// The icon name: the building icon from the gui resources, else the building's name.
		/// </summary>
		public string iconIdentifier {
			get { return buildingIcon ?? name; }
		}
	}
}
