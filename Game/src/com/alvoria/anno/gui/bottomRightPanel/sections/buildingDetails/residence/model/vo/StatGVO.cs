namespace com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo {
	using com.alvoria.anno.gui.common.model.vo;

	/// <summary>
	/// One need or request of a residence as the residence panel shows it: what it is (a good, a
	/// building, a beautification or an attraction area, named by name), how far it is met, and
	/// the requests it is made of.
	/// </summary>
	public class StatGVO : flash.Object {
		public const int STAT_TYPE_GOOD = 0;
		public const int STAT_TYPE_BUILDING = 1;
		public const int STAT_TYPE_BEAUTIFICATION = 2;
		public const int STAT_TYPE_ATTRACTION = 3;

		public string name;
		public int type;
		public ProgressGVO progress;
		public flash.Vector<StatGVO> subStats = new flash.Vector<StatGVO>();
		/// <summary>
		/// Set for STAT_TYPE_BEAUTIFICATION only.
		/// </summary>
		public BeautificationGVO beautificationGVO;
	}
}
