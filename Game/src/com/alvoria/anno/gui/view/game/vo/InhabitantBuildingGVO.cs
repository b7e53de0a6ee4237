namespace com.alvoria.anno.gui.view.game.vo {
	/// <summary>
	/// What a public building does for one resident class: the inhabitants its area adds to a
	/// residence, the inhabitants it adds in all, and how many residences it reaches.
	/// </summary>
	public class InhabitantBuildingGVO : flash.Object {
		public string _civLevelName;
		public int _deltaInhabitants;
		public int _inhabitants;
		public int _buildings;

		public InhabitantBuildingGVO(string civLevelName, int deltaInhabitants, int inhabitants, int buildings) {
			_civLevelName = civLevelName;
			_deltaInhabitants = deltaInhabitants;
			_inhabitants = inhabitants;
			_buildings = buildings;
		}
	}
}
