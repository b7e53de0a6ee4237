namespace com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo {
	using com.alvoria.anno.gui.common.model.vo;

	/// <summary>
	/// The resident class of the selected residence and its inhabitants against the maximum.
	/// </summary>
	public class ResidenceInhabitantsGVO : flash.Object {
		public string civLevelName;
		public ProgressGVO inhabitantsProgres;
		/// <summary>
		/// The costs and state of the residents' next upgrade.
		/// </summary>
		public UpgradeGVO upgradeGVO;
	}
}
