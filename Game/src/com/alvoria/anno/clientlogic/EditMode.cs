/*
 * Hands out a distinct int per edit mode by counting nr up in the static constructor, in the order
 * of its lines.
 */
namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// What a click on the map does (the cursor's edit mode). Numbered by assignment order;
	/// UNDEFINED is the "no mode" value.
	/// </summary>
	public sealed class EditMode
	{
		private static int nr;
		/// <summary>
		/// Static readonly rather than const, so these cannot serve as switch case labels.
		/// </summary>
		public static readonly int UNDEFINED;
		public static readonly int ANNO_SELECT_BUILDING;
		public static readonly int ANNO_SET_BUILDING;
		public static readonly int ANNO_SET_BUILDING_FROM_ITEM;
		public static readonly int ANNO_SET_PRODUCTION_FIELD;
		public static readonly int ANNO_SET_STREET_BEGIN;
		public static readonly int ANNO_SET_STREET_END;
		public static readonly int ANNO_ERASE_STREET;
		public static readonly int ANNO_ERASE_STREET_DRAG;
		public static readonly int ANNO_SET_ERASEMODE;
		public static readonly int ERASE_BUILDING;
		public static readonly int MOVE_BUILDING;
		public static readonly int MOVE_BUILDING_CHOOSE;
		public static readonly int MOVE_BUILDING_IN_PROGRESS;
		public static readonly int ANNO_APPLY_ITEM;
		public static readonly int SET_BUILDING_IN_EDITOR;

		static EditMode()
		{
			// The values run from 0 to 15: UNDEFINED 0, ANNO_SELECT_BUILDING 1, up to
			// SET_BUILDING_IN_EDITOR 15. Inserting or moving a line renumbers every mode after it,
			// so stored or sent numbers would then mean another mode.
			UNDEFINED = nr++;
			ANNO_SELECT_BUILDING = nr++;
			ANNO_SET_BUILDING = nr++;
			ANNO_SET_BUILDING_FROM_ITEM = nr++;
			ANNO_SET_PRODUCTION_FIELD = nr++;
			ANNO_SET_STREET_BEGIN = nr++;
			ANNO_SET_STREET_END = nr++;
			ANNO_ERASE_STREET = nr++;
			ANNO_ERASE_STREET_DRAG = nr++;
			ANNO_SET_ERASEMODE = nr++;
			ERASE_BUILDING = nr++;
			MOVE_BUILDING = nr++;
			MOVE_BUILDING_CHOOSE = nr++;
			MOVE_BUILDING_IN_PROGRESS = nr++;
			ANNO_APPLY_ITEM = nr++;
			SET_BUILDING_IN_EDITOR = nr++;
		}
	}
}
