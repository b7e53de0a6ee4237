/*
 * Describes how the advisor reacts to one user action: which kind of action it is, and optional
 * effects such as starting an advisor, stopping highlighting, resetting the cursor mode or
 * deactivating map elements.
 */
namespace com.alvoria.anno.advisor
{


	public class ActionAdvisorDefinition : flash.Object
	{
		public ActionAdvisorDefinition()
		{
		}

		public const int TYPE_STREET_START_POSITION_SET = 0;
		public const int TYPE_STREET_END_POSITION_SET = 1;
		public const int TYPE_STREET_PLACEMENT_CANCELED = 2;
		public const int TYPE_STREET_START_POSITION_CANCELED = 3;
		public const int TYPE_BUILDING_PLACED = 4;
		public const int TYPE_BUILDING_PLACEMENT_CANCELED = 5;
		public const int TYPE_ADVISOR_GOTO_BUTTON_CLICKED = 6;

		/// <summary>
		/// Meant to hold one of the TYPE_ constants, which run from 0 to 6; left unset it is 0,
		/// which equals TYPE_STREET_START_POSITION_SET.
		/// </summary>
		public int type;
		public flash.Vector<flash.Object> conditionBlocked;
		public string startAdvisor;
		public string stopHighlighting;
		public bool resetCursorMode;
		public string deactivateMapElements;
		public flash.Object allowToClickOnUIElement;
	}

}
