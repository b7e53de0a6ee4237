/*
 * Names the residence panel's tabs, sub-stat views and refresh key as strings, and defines two
 * quota thresholds and three mood levels as numbers.
 */
namespace com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence
{
	public class ResidencePanelConstants
	{
		public ResidencePanelConstants()
		{
		}

		public const string RESIDENCE_PANEL_POPULATION_TAB = "ResidencePanelPopulationTab";

		public const string RESIDENCE_PANEL_INCOME_TAB = "ResidencePanelIncomeTab";

		public const string ATTRACTION = "Attraction";

		public const string CONSUMPTION = "Consumption";

		/// <summary>
		/// The values 0.25 and 0.75 split the range 0 to 1 into three bands, with MIN_QUOTA below
		/// MED_QUOTA.
		/// </summary>
		public const double MIN_QUOTA = 0.25;

		public const double MED_QUOTA = 0.75;

		/// <summary>
		/// Moods run 1, 0, -1, so the sign of a mood separates happy from angry.
		/// </summary>
		public const int MOOD_HAPPY = 1;

		public const int MOOD_NEUTRALY = 0;

		public const int MOOD_ANGRY = -1;

		public const string WHEEL_SUB_STATS = "wheelStats";

		public const string GRID_SUB_STATS = "gridSubStats";

		public const string NO_ATTRACTIONS = "noAttractions";

		public const string NO_MARKETPLACE_CONNECTION = "noMarketplaceConnection";

		public const string REFRESH = "refreshResidencePanel";
	}
}
