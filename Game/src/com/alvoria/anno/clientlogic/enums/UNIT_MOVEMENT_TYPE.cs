namespace com.alvoria.anno.clientlogic.enums
{
	/// <summary>
	/// How a map unit moves (MapUnit.setMovementType). Numbered by assignment order; UNSET, like
	/// any unknown value, makes the unit stand still.
	/// </summary>
	public sealed class UNIT_MOVEMENT_TYPE
	{
		private static int nr;
		public static readonly int UNSET;
		public static readonly int IDLE;
		public static readonly int WALK_ON_PATH_RETURN;
		public static readonly int WALK_ON_PATH_ONE_WAY;
		public static readonly int WALK_FROM_FIELD_TO_FIELD;
		public static readonly int WALK_ON_STREETS;

		static UNIT_MOVEMENT_TYPE()
		{
			UNSET = nr++;
			IDLE = nr++;
			WALK_ON_PATH_RETURN = nr++;
			WALK_ON_PATH_ONE_WAY = nr++;
			WALK_FROM_FIELD_TO_FIELD = nr++;
			WALK_ON_STREETS = nr++;
		}
	}
}
