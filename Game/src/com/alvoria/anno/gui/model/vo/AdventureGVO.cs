/*
 * Island view object for adventures that adds start and end times and marks itself as an
 * adventure.
 */
namespace com.alvoria.anno.gui.model.vo
{
	public class AdventureGVO : IslandGVO
	{
		public new const int TYPE_ADVENTURE = 6;
		public double startTime;
		public double endTime;

		/// <summary>
		/// Because this field is declared with new, code that reads isAdventure through an
		/// IslandGVO reference sees the base field.
		/// </summary>
		public new bool isAdventure = true;

		public AdventureGVO(int _id = -1, string _name = "") : base(_id, _name)
		{
		}
	}
}
