/*
 * Lists 48 UI resource names; their numbers follow declaration order, which is not alphabetical,
 * since GoatMilk sits between Meat and Paper.
 */
namespace com.alvoria.anno.gui.model
{
	public enum UiResources
	{
		AnimalHides,
		Barrels,
		Beer,
		Beeswax,
		Books,
		Brass,
		Bread,
		Brine,
		BrocadeRobes,
		Candles,
		Candlesticks,
		Cattle,
		Cider,
		Coal,
		CopperOre,
		Fish,
		Flour,
		FurCoats,
		Furs,
		Glass,
		Glasses,
		Gold,
		GoldOre,
		Grapes,
		Hemp,
		Herbs,
		Indigo,
		Iron,
		IronOre,
		LeatherJerkins,
		LinenGarments,
		Meat,
		GoatMilk,
		Paper,
		Potash,
		Quartz,
		Salt,
		Silk,
		Spices,
		Stone,
		Tools,
		Wheat,
		Wine,
		Wood,
		Wool,
		WoolGarments,
		/// <summary>
		/// Apples is 46 and EasterEggs 47; inserting a name earlier would shift every later number.
		/// </summary>
		Apples,
		EasterEggs
	}
}
