using com.alvoria.anno.map;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// The decoration units (passers-by) of an island that is not the player's: how many walk
	/// there follows the island's population, which is set here.
	/// </summary>
	public class MapDecorationUnitController : flash.Object
	{
		private GeneralInterface mGeneralInterface;
		private int mPopulationAmount;

		public MapDecorationUnitController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void setPopulationAmount(int _populationAmount)
		{
			mPopulationAmount = System.Math.Max(0, _populationAmount);
		}
	}
}
