/*
 * Optional building extras: direction defaults to -1, and the other fields default to zero or
 * null.
 */
namespace com.alvoria.anno.building
{

	public class AdditionalBuildingParameters : flash.Object
	{
		public AdditionalBuildingParameters()
		{
		}

		public int direction = -1;
		public int sortOffsetAmount;
		public string deleteAlertBoxTitle;
		public string deleteAlertBoxMessage;
	}
}
