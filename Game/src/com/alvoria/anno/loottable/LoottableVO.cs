/*
 * Gives the base loot table type a public parameterless constructor and nothing more.
 */
using FluorineFx;
using FluorineFx.AMF3;



namespace com.alvoria.anno.loottable
{
	public class LoottableVO : BaseLoottableVO
	{
		
		public LoottableVO() : base()
		{
			
		}
	}
}
