namespace com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo {
	/// <summary>
	/// The beautification building a residence request asks for.
	/// </summary>
	public class BeautificationGVO : flash.Object {
		public string buildingName;
	}
}
