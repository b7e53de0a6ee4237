/*
 * Says where an advisor pointer appears (a grid cell, a screen position or a GUI element) and
 * which building or street placements and ghosts it limits to given grids.
 */
using com.alvoria.anno.enums;
using com.alvoria.anno.nlib;

namespace com.alvoria.anno.advisor
{


	public class AdvisorPositionDefinition : flash.Object
	{
		public AdvisorPositionDefinition()
		{
		}

		public int positionGrid;
		public PosInt positionScreen;
		public string positionGuiElement;
		public string restrictPlacingBuilding;
		public string restrictPlacingStreet;
		public string restrictGhostBuilding;
		public int restrictGhostBuildingGrid;
		public string restrictGhostStreet;
		public int restrictGhostStreetStartGrid;
		public int restrictGhostStreetEndGrid;
		public flash.Vector<flash.Object> restrictPlacingGrid;
		/// <summary>
		/// Arrow visual and alignment default to enum constants, and each instance gets its own new
		/// PosInt offset.
		/// </summary>
		public int visual = com.alvoria.anno.enums.ADVISOR_ARROW_VISUAL.ARROW_VISUAL_NOF;
		public int align = com.alvoria.anno.enums.ADVISOR_ALIGN.LEFT_TOP;
		public PosInt offset = new PosInt();
		public bool ignoreGoto = false;

	}

}
