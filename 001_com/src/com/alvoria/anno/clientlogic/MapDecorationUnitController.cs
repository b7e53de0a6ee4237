namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// The decoration units (passers-by) of an island that is not the player's: how many would walk
	/// there follows the island's population, which is set here. None is drawn, so the amount is
	/// not kept.
	/// </summary>
	public class MapDecorationUnitController : flash.Object
	{
		public virtual void setPopulationAmount(int _populationAmount)
		{
		}
	}
}
